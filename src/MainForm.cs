using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace LanleVex
{
    /// <summary>
    /// This is the program's main window. It fills GlobalLoginVO from the settings, since sign-in is
    /// not rebuilt, and opens the delivery panel at its saved place. The 배달관리 button shows the
    /// panel again after it was hidden.
    /// </summary>
    public class MainForm : Form
    {
        private DeliveryForm deliveryForm;

        private IContainer components = null;
        private Label storeLabel;
        private Button deliveryButton;

        public MainForm()
        {
            InitializeComponent();

            GlobalLoginVO.StoreSeqs = AppSettings.selectAppSettings("storeSeq");
            GlobalLoginVO.StoreNames = AppSettings.selectAppSettings("storeName");
            int.TryParse(AppSettings.selectAppSettings("customerCount"), out GlobalLoginVO.HeloFriendCounts);
            GlobalLoginVO.urlStrs = AppSettings.selectAppSettings("urlStrs");
            storeLabel.Text = GlobalLoginVO.StoreNames;

            // The panel opens where form_MouseMove last saved it.
            deliveryForm = new DeliveryForm();
            int left, top;
            if (int.TryParse(AppSettings.selectAppSettings("deliveryLeft"), out left) && int.TryParse(AppSettings.selectAppSettings("deliveryTop"), out top))
            {
                deliveryForm.Location = new Point(left, top);
            }
        }

        private void MainForm_Shown(object sender, EventArgs e)
        {
            deliveryForm.SetShowHide("Show");
        }

        private void deliveryButton_Click(object sender, EventArgs e)
        {
            deliveryForm.SetShowHide("Show");
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                deliveryForm.Dispose();
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.storeLabel = new Label();
            this.deliveryButton = new Button();
            this.SuspendLayout();
            // 
            // storeLabel
            // 
            this.storeLabel.BackColor = Color.FromArgb(245, 123, 123);
            this.storeLabel.Font = new Font("맑은 고딕", 15F, FontStyle.Regular, GraphicsUnit.Point, 129);
            this.storeLabel.ForeColor = Color.White;
            this.storeLabel.Location = new Point(0, 0);
            this.storeLabel.Name = "storeLabel";
            this.storeLabel.Size = new Size(240, 50);
            this.storeLabel.TabIndex = 0;
            this.storeLabel.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // deliveryButton
            // 
            this.deliveryButton.Font = new Font("맑은 고딕", 12F, FontStyle.Regular, GraphicsUnit.Point, 129);
            this.deliveryButton.Location = new Point(45, 66);
            this.deliveryButton.Name = "deliveryButton";
            this.deliveryButton.Size = new Size(150, 40);
            this.deliveryButton.TabIndex = 1;
            this.deliveryButton.Text = "배달관리";
            this.deliveryButton.Click += new EventHandler(this.deliveryButton_Click);
            // 
            // MainForm
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.BackColor = Color.White;
            this.ClientSize = new Size(240, 122);
            this.Controls.Add(this.storeLabel);
            this.Controls.Add(this.deliveryButton);
            this.Font = new Font("맑은 고딕", 9F, FontStyle.Regular, GraphicsUnit.Point, 129);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "MainForm";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "배달관리";
            this.Shown += new EventHandler(this.MainForm_Shown);
            this.ResumeLayout(false);
        }
    }
}
