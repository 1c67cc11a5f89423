/*
 * Prompts for a point amount in a modal dialog seeded by the caller. Typing is limited to digits
 * and Backspace. Enter and Escape act as 확인 and 취소 through AcceptButton and CancelButton. The
 * caller should read USEPOINT only after ShowDialog returns OK.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace LanleVex
{
    /// <summary>
    /// This modal dialog asks how many points to use. It is seeded with the panel's amount. 확인
    /// answers OK with USEPOINT, and 취소 answers Cancel.
    /// </summary>
    public class DeliveryPopup : Form
    {
        /// <summary>
        /// Stays "" until 확인 is pressed, and Cancel leaves it untouched.
        /// </summary>
        public string USEPOINT = "";

        private IContainer components = null;
        private Label titleLabel;
        private TextBox pointTextBox;
        private Button okButton;
        private Button cancelButton;

        public DeliveryPopup(string point)
        {
            InitializeComponent();

            pointTextBox.Text = point;
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            USEPOINT = pointTextBox.Text;
            // On a modal form, setting DialogResult closes it and becomes ShowDialog's return
            // value.
            this.DialogResult = DialogResult.OK;
        }

        private void cancelButton_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// Only digits and Backspace are taken, as in the panel's amount box.
        /// </summary>
        private void pointTextBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Keys.Back converts to char 8, so Backspace passes the filter and deleting still
            // works. For example, '5' is kept and 'a' is dropped.
            if (!(Char.IsDigit(e.KeyChar)) && (e.KeyChar != Convert.ToChar(Keys.Back)))
            {
                e.Handled = true;
            }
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
            this.pointTextBox = new TextBox();
            this.okButton = new Button();
            this.cancelButton = new Button();
            this.SuspendLayout();
            // 
            // titleLabel
            // 
            this.titleLabel.Font = new Font("맑은 고딕", 12F, FontStyle.Regular, GraphicsUnit.Point, 129);
            this.titleLabel.ForeColor = Color.FromArgb(80, 80, 80);
            this.titleLabel.Location = new Point(12, 12);
            this.titleLabel.Name = "titleLabel";
            this.titleLabel.Size = new Size(256, 28);
            this.titleLabel.TabIndex = 0;
            this.titleLabel.Text = "사용할 포인트를 입력해주세요.";
            this.titleLabel.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // pointTextBox
            // 
            this.pointTextBox.Font = new Font("맑은 고딕", 18F, FontStyle.Bold, GraphicsUnit.Point, 129);
            this.pointTextBox.ImeMode = ImeMode.Disable;
            this.pointTextBox.Location = new Point(60, 48);
            this.pointTextBox.MaxLength = 7;
            this.pointTextBox.Name = "pointTextBox";
            this.pointTextBox.Size = new Size(160, 39);
            this.pointTextBox.TabIndex = 1;
            this.pointTextBox.TextAlign = HorizontalAlignment.Center;
            this.pointTextBox.KeyPress += new KeyPressEventHandler(this.pointTextBox_KeyPress);
            // 
            // okButton
            // 
            this.okButton.Location = new Point(50, 100);
            this.okButton.Name = "okButton";
            this.okButton.Size = new Size(80, 30);
            this.okButton.TabIndex = 2;
            this.okButton.Text = "확인";
            this.okButton.Click += new EventHandler(this.okButton_Click);
            // 
            // cancelButton
            // 
            this.cancelButton.Location = new Point(150, 100);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new Size(80, 30);
            this.cancelButton.TabIndex = 3;
            this.cancelButton.Text = "취소";
            this.cancelButton.Click += new EventHandler(this.cancelButton_Click);
            // 
            // DeliveryPopup
            // 
            this.AcceptButton = this.okButton;
            this.AutoScaleMode = AutoScaleMode.None;
            this.BackColor = Color.White;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new Size(280, 142);
            this.Controls.Add(this.titleLabel);
            this.Controls.Add(this.pointTextBox);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.cancelButton);
            this.Font = new Font("맑은 고딕", 9F, FontStyle.Regular, GraphicsUnit.Point, 129);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DeliveryPopup";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "포인트 사용";
            this.TopMost = true;
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
