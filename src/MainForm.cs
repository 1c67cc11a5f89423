/*
 * Reads the store settings into GlobalLoginVO and builds the delivery panel. It then starts a
 * background thread that accepts loopback TCP connections, reads one JSON object per line and
 * hands each one to callReceived. callReceived writes new rings to the SQLite cache and drives the
 * panel. Dispose stops the listener, and that is what ends the thread.
 */
using Newtonsoft.Json.Linq;
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Windows.Forms;

namespace LanleVex
{
    /// <summary>
    /// This is the program's main window. It fills GlobalLoginVO from the settings, since sign-in is
    /// not rebuilt, opens the delivery panel at its saved place and passes the caller-ID device's
    /// call events to it. The 배달관리 button shows the panel again after it was hidden.
    /// </summary>
    public class MainForm : Form
    {
        private DeliveryForm deliveryForm;
        private SqLiteDao dao = new SqLiteDao();
        private TcpListener callListener;

        private IContainer components = null;
        private Label storeLabel;
        private Button deliveryButton;

        public MainForm()
        {
            InitializeComponent();

            GlobalLoginVO.StoreSeqs = AppSettings.selectAppSettings("storeSeq");
            GlobalLoginVO.StoreNames = AppSettings.selectAppSettings("storeName");
            // A missing or non-numeric count leaves HeloFriendCounts at 0, because TryParse writes
            // 0 on failure.
            int.TryParse(AppSettings.selectAppSettings("customerCount"), out GlobalLoginVO.HeloFriendCounts);
            GlobalLoginVO.urlStrs = AppSettings.selectAppSettings("urlStrs");
            storeLabel.Text = GlobalLoginVO.StoreNames;

            // The panel opens where form_MouseMove last saved it.
            deliveryForm = new DeliveryForm();
            int left, top;
            // Both values must parse, otherwise the panel's location is left as it was built.
            if (int.TryParse(AppSettings.selectAppSettings("deliveryLeft"), out left) && int.TryParse(AppSettings.selectAppSettings("deliveryTop"), out top))
            {
                deliveryForm.Location = new Point(left, top);
            }

            // Call events come from the caller-ID device on this machine, one JSON object a line.
            callListener = new TcpListener(IPAddress.Loopback, int.Parse(AppSettings.selectAppSettings("callPort")));
            callListener.Start();
            Thread callThread = new Thread(callListen);
            // A background thread doesn't keep the process alive after the main window closes.
            callThread.IsBackground = true;
            callThread.Start();
        }

        private void callListen()
        {
            while (true)
            {
                TcpClient client;
                try
                {
                    // Blocks until a client connects. Clients are served one at a time, so a
                    // second one waits until the first closes its stream.
                    client = callListener.AcceptTcpClient();
                }
                catch (SocketException)
                {
                    return; // 종료 시 리스너가 멈춤
                }
                try
                {
                    using (StreamReader reader = new StreamReader(client.GetStream(), Encoding.UTF8))
                    {
                        string line;
                        // ReadLine returns null when the sender closes the connection, which ends
                        // this client. A line that fails to parse throws, which drops the rest of
                        // that connection after logging.
                        while ((line = reader.ReadLine()) != null)
                        {
                            callReceived(JObject.Parse(line));
                        }
                    }
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex);
                    LogWrite.write(ex.Message);
                }
                client.Close();
            }
        }

        /// <summary>
        /// A ring ("I") is recorded, shown at the top of the list and loaded into the panel unless
        /// a number is being typed. "A", "S" and "E" update the call's row by seq.
        /// </summary>
        private void callReceived(JObject j)
        {
            // Any commander other than "I", including values besides A, S and E, takes the update
            // path.
            if (j["commander"].ToString() == "I")
            {
                dao.InsertNewCall((int)j["seq"], j["phone"].ToString(), j["date"].ToString(), (bool)j["flag"]);
                deliveryForm.SetShowHide("Show");
                deliveryForm.SetPhoneListView(j);
                // working is read on the listener thread. While it is true, the ring appears only
                // in the list and the number being typed is kept.
                if (!deliveryForm.working)
                {
                    deliveryForm.SetCustomerPhoneMaskedTextBox(j["phone"].ToString());
                }
            }
            else
            {
                deliveryForm.SetPhoneListViewUpdate(j);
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
                // Stopping the listener makes the blocked AcceptTcpClient throw SocketException,
                // which returns from callListen.
                callListener.Stop();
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
