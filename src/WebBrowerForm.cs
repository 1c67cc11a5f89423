/*
 * Edits an address in two boxes. Load splits ADDRESS at '|' into the boxes, and 확인 joins the
 * trimmed values back. The caller sets ADDRESS before showing the dialog and reads it after the
 * dialog returns.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace LanleVex
{
    /// <summary>
    /// This is the address dialog. The online address search it showed can't be had here and a
    /// WebBrowser doesn't run under Mono, so it is a plain dialog with 주소 and 상세주소 boxes, seeded
    /// from ADDRESS ("main|detail"). 확인 sets ADDRESS to "main|detail", or "main" alone when the
    /// detail is empty. 취소 leaves ADDRESS empty, so the panel changes nothing.
    /// </summary>
    public class WebBrowerForm : Form
    {
        public string ADDRESS = "";

        private IContainer components = null;
        private Label addressTitleLabel;
        private TextBox addressTextBox;
        private Label addressDetailTitleLabel;
        private TextBox addressDetailTextBox;
        private Button okButton;
        private Button cancelButton;

        public WebBrowerForm()
        {
            InitializeComponent();
        }

        private void WebBrowerForm_Load(object sender, EventArgs e)
        {
            // "A|B" fills both boxes. Text without '|' fills only the main box, and parts after a
            // second '|' are dropped.
            string[] tempStringArr = ADDRESS.Split('|');
            addressTextBox.Text = tempStringArr[0];
            addressDetailTextBox.Text = tempStringArr.Length > 1 ? tempStringArr[1] : "";
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            // The main part is kept even when empty, so 확인 with both boxes blank answers OK with
            // ADDRESS "".
            ADDRESS = addressTextBox.Text.Trim();
            if (addressDetailTextBox.Text.Trim() != "")
            {
                ADDRESS += "|" + addressDetailTextBox.Text.Trim();
            }
            this.DialogResult = DialogResult.OK;
        }

        private void cancelButton_Click(object sender, EventArgs e)
        {
            // Escape also lands here through CancelButton.
            ADDRESS = "";
            this.DialogResult = DialogResult.Cancel;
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
            this.addressTitleLabel = new Label();
            this.addressTextBox = new TextBox();
            this.addressDetailTitleLabel = new Label();
            this.addressDetailTextBox = new TextBox();
            this.okButton = new Button();
            this.cancelButton = new Button();
            this.SuspendLayout();
            // 
            // addressTitleLabel
            // 
            this.addressTitleLabel.Location = new Point(12, 15);
            this.addressTitleLabel.Name = "addressTitleLabel";
            this.addressTitleLabel.Size = new Size(70, 23);
            this.addressTitleLabel.TabIndex = 0;
            this.addressTitleLabel.Text = "주소";
            // 
            // addressTextBox
            // 
            this.addressTextBox.ImeMode = ImeMode.Hangul;
            this.addressTextBox.Location = new Point(88, 12);
            this.addressTextBox.Name = "addressTextBox";
            this.addressTextBox.Size = new Size(300, 23);
            this.addressTextBox.TabIndex = 1;
            // 
            // addressDetailTitleLabel
            // 
            this.addressDetailTitleLabel.Location = new Point(12, 48);
            this.addressDetailTitleLabel.Name = "addressDetailTitleLabel";
            this.addressDetailTitleLabel.Size = new Size(70, 23);
            this.addressDetailTitleLabel.TabIndex = 2;
            this.addressDetailTitleLabel.Text = "상세주소";
            // 
            // addressDetailTextBox
            // 
            this.addressDetailTextBox.ImeMode = ImeMode.Hangul;
            this.addressDetailTextBox.Location = new Point(88, 45);
            this.addressDetailTextBox.Name = "addressDetailTextBox";
            this.addressDetailTextBox.Size = new Size(300, 23);
            this.addressDetailTextBox.TabIndex = 3;
            // 
            // okButton
            // 
            this.okButton.Location = new Point(118, 84);
            this.okButton.Name = "okButton";
            this.okButton.Size = new Size(80, 30);
            this.okButton.TabIndex = 4;
            this.okButton.Text = "확인";
            this.okButton.Click += new EventHandler(this.okButton_Click);
            // 
            // cancelButton
            // 
            this.cancelButton.Location = new Point(208, 84);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new Size(80, 30);
            this.cancelButton.TabIndex = 5;
            this.cancelButton.Text = "취소";
            this.cancelButton.Click += new EventHandler(this.cancelButton_Click);
            // 
            // WebBrowerForm
            // 
            this.AcceptButton = this.okButton;
            this.AutoScaleMode = AutoScaleMode.None;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new Size(400, 126);
            this.Controls.Add(this.addressTitleLabel);
            this.Controls.Add(this.addressTextBox);
            this.Controls.Add(this.addressDetailTitleLabel);
            this.Controls.Add(this.addressDetailTextBox);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.cancelButton);
            this.Font = new Font("맑은 고딕", 9F, FontStyle.Regular, GraphicsUnit.Point, 129);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "WebBrowerForm";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "주소 입력";
            this.TopMost = true;
            this.Load += new EventHandler(this.WebBrowerForm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
