/*
 * Shows a modeless notice. Callers set its text with SetLable and then open it with SetShowHide.
 * SetShowHide can be called from any thread because it re-invokes itself on the form's thread. 확인
 * closes the form.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace LanleVex
{
    /// <summary>
    /// This is the program's notice window: a title, a message and a 확인 button that closes it.
    /// </summary>
    public class MessageBoxForm : Form
    {
        private IContainer components = null;
        private Label titleLabel;
        private Label messageLabel;
        private Button okButton;

        public MessageBoxForm()
        {
            InitializeComponent();
        }

        public void SetLable(string message, string title)
        {
            messageLabel.Text = message;
            // The title fills both the colored label and the window caption.
            titleLabel.Text = title;
            this.Text = title;
        }

        private delegate void formCallBack(string s);
        public void SetShowHide(string s)
        {
            // A call from another thread is passed to the UI thread with Invoke, which blocks
            // until Show or Hide has run.
            if (InvokeRequired)
            {
                formCallBack d = new formCallBack(SetShowHide);
                Invoke(d, new object[] { (s) });
            }
            else
            {
                // Any value other than "Show" hides the form.
                if (s == "Show")
                {
                    this.Show();
                }
                else
                {
                    this.Hide();
                }
            }
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            // Closing a form opened with Show disposes it, so the instance can't be shown again.
            this.Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.titleLabel = new Label();
            this.messageLabel = new Label();
            this.okButton = new Button();
            this.SuspendLayout();
            // 
            // titleLabel
            // 
            this.titleLabel.BackColor = Color.FromArgb(245, 123, 123);
            this.titleLabel.Font = new Font("맑은 고딕", 12F, FontStyle.Bold, GraphicsUnit.Point, 129);
            this.titleLabel.ForeColor = Color.White;
            this.titleLabel.Location = new Point(0, 0);
            this.titleLabel.Name = "titleLabel";
            this.titleLabel.Size = new Size(320, 36);
            this.titleLabel.TabIndex = 0;
            this.titleLabel.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // messageLabel
            // 
            this.messageLabel.Font = new Font("맑은 고딕", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 129);
            this.messageLabel.ForeColor = Color.FromArgb(80, 80, 80);
            this.messageLabel.Location = new Point(12, 44);
            this.messageLabel.Name = "messageLabel";
            this.messageLabel.Size = new Size(296, 70);
            this.messageLabel.TabIndex = 1;
            this.messageLabel.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // okButton
            // 
            this.okButton.Location = new Point(120, 122);
            this.okButton.Name = "okButton";
            this.okButton.Size = new Size(80, 30);
            this.okButton.TabIndex = 2;
            this.okButton.Text = "확인";
            this.okButton.Click += new EventHandler(this.okButton_Click);
            // 
            // MessageBoxForm
            // 
            this.AcceptButton = this.okButton;
            this.AutoScaleMode = AutoScaleMode.None;
            this.BackColor = Color.White;
            this.ClientSize = new Size(320, 164);
            this.Controls.Add(this.titleLabel);
            this.Controls.Add(this.messageLabel);
            this.Controls.Add(this.okButton);
            this.Font = new Font("맑은 고딕", 9F, FontStyle.Regular, GraphicsUnit.Point, 129);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MessageBoxForm";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.TopMost = true;
            this.ResumeLayout(false);
        }
    }
}
