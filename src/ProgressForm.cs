/*
 * Downloads the store's customer list and merges it into the SQLite cache while the bar advances.
 * Load starts a BackgroundWorker with the store seq. DoWork posts to selectCustomerList, walks the
 * list and reports a percentage after each row. ProgressChanged and RunWorkerCompleted run on the
 * UI thread, where they move the bar and set DialogResult. 취소 requests cancellation and closes at
 * once, and the worker stops at its next row check.
 */
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Drawing;
using System.Net;
using System.Text;
using System.Windows.Forms;

namespace LanleVex
{
    /// <summary>
    /// This modal dialog fills the local cache with the store's customers from the web service at
    /// the panel's first show. It answers OK when done, also after a failed request, which shows
    /// the connection notice and leaves the cache as it was. 취소 stops it and answers Cancel.
    /// </summary>
    public class ProgressForm : Form
    {
        private BackgroundWorker customerListWorker;
        private SqLiteDao dao = new SqLiteDao();

        private IContainer components = null;
        private Label messageLabel;
        private ProgressBar progressBar;
        private Button cancelButton;

        public ProgressForm()
        {
            InitializeComponent();
        }

        private void ProgressForm_Load(object sender, EventArgs e)
        {
            // Built at Load, so the download starts only when the dialog is being shown.
            customerListWorker = new BackgroundWorker();
            customerListWorker.WorkerReportsProgress = true;
            customerListWorker.WorkerSupportsCancellation = true;
            customerListWorker.DoWork += new DoWorkEventHandler(customerListWorker_DoWork);
            customerListWorker.ProgressChanged += new ProgressChangedEventHandler(customerListWorker_ProgressChanged);
            customerListWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(customerListWorker_RunWorkerCompleted);
            // The store seq is handed over as the argument and read back from e.Argument in
            // DoWork.
            customerListWorker.RunWorkerAsync(GlobalLoginVO.StoreSeqs);
        }

        /// <summary>
        /// A phone the cache lacks is inserted. One it has is overwritten but keeps its cached memo.
        /// A request that fails throws, which the completion handler sees as e.Error.
        /// </summary>
        private void customerListWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            NameValueCollection values = new NameValueCollection();
            values.Add("storeSeq", e.Argument.ToString());
            // UploadValues posts form-encoded fields and blocks this worker thread. A network
            // failure throws straight into e.Error.
            byte[] reply = new WebClient().UploadValues(GlobalLoginVO.urlStrs + "selectCustomerList", values);
            JObject obj = JObject.Parse(Encoding.UTF8.GetString(reply));
            // A reply whose result isn't "success" becomes an exception carrying that result, so
            // it takes the same path as a network error.
            if (obj["result"].ToString() != "success")
            {
                throw new WebException(obj["result"].ToString());
            }

            JArray list = (JArray)obj["list"];
            for (int i = 0; i < list.Count; i++)
            {
                // Cancellation is checked once per row, so a row already being written finishes
                // first.
                if (customerListWorker.CancellationPending)
                {
                    e.Cancel = true;
                    return;
                }
                JObject item = (JObject)list[i];
                string phone = item["userPhone"].ToString();
                string customerJson = dao.SelectCustomerInfo(phone);
                // SelectCustomerInfo answers "" when the phone isn't cached, which chooses insert
                // over update.
                if (customerJson == "")
                {
                    dao.InsertNewCustomer(item["userSeq"].ToString(), phone, item["userName"].ToString(), item["birth"].ToString(), item["gender"].ToString(), item["userAddress"].ToString(), item["pointScore"].ToString());
                }
                else
                {
                    // The cached memo is read back and passed through, because the update below
                    // sets every column.
                    string memo = JObject.Parse(customerJson)["memo"].ToString();
                    dao.UpdateNewCustomerSeq(item["userSeq"].ToString(), phone, item["userName"].ToString(), item["birth"].ToString(), item["gender"].ToString(), item["userAddress"].ToString(), item["pointScore"].ToString(), memo);
                }
                // Integer percent after each row: with 3 rows the bar reads 33, 66, then 100. An
                // empty list skips the loop, so there is no division by zero and the bar stays at
                // 0.
                customerListWorker.ReportProgress((i + 1) * 100 / list.Count);
            }
        }

        private void customerListWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            progressBar.Value = e.ProgressPercentage;
        }

        private void customerListWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // After 취소 the dialog has already answered Cancel.
            if (e.Cancelled || this.DialogResult == DialogResult.Cancel)
            {
                return;
            }
            if (e.Error != null)
            {
                Console.WriteLine(e.Error);
                // The notice is modeless, so it stays up while the OK below closes this dialog.
                MessageBoxForm msg = new MessageBoxForm();
                msg.SetLable("잠시 후 다시 시도해주세요\n같은 에러가 반복되면 고객센터(1600-0000)로\n연락바랍니다.", "인터넷 연결오류");
                msg.SetShowHide("Show");
            }
            this.DialogResult = DialogResult.OK;
        }

        private void cancelButton_Click(object sender, EventArgs e)
        {
            customerListWorker.CancelAsync();
            // Closes the dialog at once, while the worker may still be finishing a row.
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
            this.messageLabel = new Label();
            this.progressBar = new ProgressBar();
            this.cancelButton = new Button();
            this.SuspendLayout();
            // 
            // messageLabel
            // 
            this.messageLabel.Font = new Font("맑은 고딕", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 129);
            this.messageLabel.ForeColor = Color.FromArgb(80, 80, 80);
            this.messageLabel.Location = new Point(12, 12);
            this.messageLabel.Name = "messageLabel";
            this.messageLabel.Size = new Size(296, 24);
            this.messageLabel.TabIndex = 0;
            this.messageLabel.Text = "고객 정보를 불러오는 중입니다.";
            this.messageLabel.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // progressBar
            // 
            this.progressBar.Location = new Point(12, 44);
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new Size(296, 23);
            this.progressBar.TabIndex = 1;
            // 
            // cancelButton
            // 
            this.cancelButton.Location = new Point(120, 78);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new Size(80, 30);
            this.cancelButton.TabIndex = 2;
            this.cancelButton.Text = "취소";
            this.cancelButton.Click += new EventHandler(this.cancelButton_Click);
            // 
            // ProgressForm
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.BackColor = Color.White;
            this.ClientSize = new Size(320, 120);
            this.ControlBox = false;
            this.Controls.Add(this.messageLabel);
            this.Controls.Add(this.progressBar);
            this.Controls.Add(this.cancelButton);
            this.Font = new Font("맑은 고딕", 9F, FontStyle.Regular, GraphicsUnit.Point, 129);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.Name = "ProgressForm";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "고객 정보";
            this.TopMost = true;
            this.Load += new EventHandler(this.ProgressForm_Load);
            this.ResumeLayout(false);
        }
    }
}
