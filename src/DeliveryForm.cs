/*
 * Runs a borderless delivery window where staff look up a customer by phone number, see the name,
 * address, memo and point balance, and record points used or earned. Typing more than nine digits
 * looks the number up through dao: a known number fills the form and loads point history, and an
 * unknown one leads to an offer to register it, which posts the number to the server and then
 * completes the local row. Address edits are written through dao and posted to the server; memo
 * edits go only through dao. Point changes are posted first and reach local history and balance
 * only on success. Server calls run on BackgroundWorker threads, and the public Set methods move
 * calls from other threads onto the UI thread with Invoke, while fields such as userSeq,
 * newCustomer and newAddress carry state between handlers until init resets them.
 */
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.SQLite;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using System.Windows.Forms;

namespace LanleVex
{
    /// <summary>
    /// One customer is shown at a time, identified by userSeq, and everything shown for that
    /// customer is cleared whenever the phone number changes. The right-hand list holds call
    /// entries that are pushed in through SetPhoneListView.
    /// </summary>
    public class DeliveryForm : Form
    {
        /// <summary>
        /// Each worker field is replaced by a new BackgroundWorker for every operation, with its
        /// handlers attached at creation, so the field only refers to the latest run.
        /// </summary>
        private BackgroundWorker selectCustomerWorker;
        private BackgroundWorker updateAddressWorker;
        private BackgroundWorker updatePointWorker;

        /// <summary>
        /// Counts calls to SetShowHide("Show"); the progress dialog runs only on the call that
        /// brings it to 1.
        /// </summary>
        private int execCount = 0;
        private SqLiteDao dao = new SqLiteDao();
        /// <summary>
        /// True while the typed number has no local row, so leaving the phone box offers
        /// registration; the registration worker clears it once the server accepts the number.
        /// </summary>
        private bool newCustomer = false;
        /// <summary>
        /// Set just before the address dialog writes the labels, so
        /// customerAddressLabel_TextChanged syncs only addresses the user picked and not ones
        /// filled in by a lookup.
        /// </summary>
        private bool newAddress = false;
        private JArray phoneList = new JArray();
        /// <summary>
        /// Public flag that every phone text change sets to true and init sets back to false.
        /// </summary>
        public bool working = false;
        /// <summary>
        /// Sequence of the loaded customer, sent with address and point updates and used to read
        /// point history; it is empty when no known customer is loaded.
        /// </summary>
        private string userSeq = "";
        /// <summary>
        /// Phone number accepted by the last successful registration call; the completion handler
        /// uses it to complete the local row.
        /// </summary>
        private string userPhone = "";
        /// <summary>
        /// Cursor position inside the pressed control at mouse down, used as the anchor for
        /// dragging the borderless window.
        /// </summary>
        private Point mousePoint = new Point();

        private IContainer components = null;
        private CheckBox checkTopMost;
        private Button hideButton;
        private Label customerCountLabel;
        private Label storeLabel;
        private Label customerNameLabel;
        private Label customerAddressLabel;
        private Button locationButton;
        private TextBox pointTextBox;
        private Button plusButton;
        private Button minusButton;
        private Button useButton;
        private Button saveButton;
        private Label pointLabel;
        private ListView historyListView;
        private ColumnHeader columnHeader1;
        private ColumnHeader columnHeader2;
        private TextBox memoTextBox;
        private MaskedTextBox customerPhoneMaskedTextBox;
        private ListView phoneListView;
        private ColumnHeader columnHeader3;
        private ColumnHeader columnHeader4;
        private Label label1;
        private ColumnHeader columnHeader5;
        private Label customerAddressDetailLabel;

        /// <summary>
        /// The memo box's Enter and Leave handlers are attached here rather than in
        /// InitializeComponent. The top-most flag is applied here only when it is on, and a missing
        /// or empty setting counts as on.
        /// </summary>
        public DeliveryForm()
        {
            InitializeComponent();
            memoTextBox.Leave += new EventHandler(memoTextBox_Leave);
            memoTextBox.Enter += new EventHandler(memoTextBox_Enter);

            string topMostB = AppSettings.selectAppSettings("deliveryTopMost");
            if (topMostB == null || topMostB == "" || topMostB == "true") //새배포
            {
                checkTopMost.Checked = true;
                SetTopMost(true);
            }

            // Replaces the sample values that InitializeComponent puts in the controls with the
            // empty state.
            init();

            // The call list starts empty, and entries arrive only through SetPhoneListView.
            phoneListView.BeginUpdate();
            phoneListView.Items.Clear();
            phoneListView.EndUpdate();
        }

        /// <summary>
        /// Returns the form to its empty state: gray placeholders, a point step of 1, no history
        /// and both point buttons disabled. When setting the phone text changes it,
        /// customerPhoneMaskedTextBox_TextChanged runs synchronously, sets working to true and
        /// clears userSeq. The flag assignments at the end come after that call, so their values
        /// are the ones left in place.
        /// </summary>
        private void init()
        {
            customerNameLabel.Text = "";
            customerPhoneMaskedTextBox.Text = "010";
            customerAddressLabel.Text = "주소를 입력해주세요.";
            customerAddressLabel.ForeColor = SystemColors.GrayText;
            customerAddressDetailLabel.Text = "";
            customerAddressDetailLabel.ForeColor = SystemColors.GrayText;
            memoTextBox.Text = "메모를 입력해주세요.";
            memoTextBox.ForeColor = SystemColors.GrayText;
            pointTextBox.Text = "1";
            pointLabel.Text = "P";
            historyListView.BeginUpdate();
            historyListView.Items.Clear();
            historyListView.EndUpdate();
            useButton.Image = LanleVex.Properties.Resources.delivery_use_disabled;
            saveButton.Image = LanleVex.Properties.Resources.delivery_save_disabled;
            useButton.Enabled = false;
            saveButton.Enabled = false;

            newCustomer = false;
            newAddress = false;
            working = false;
        }

        private delegate void formCallBack(string s);
        /// <summary>
        /// Shows or hides the window from any thread. Off the UI thread it calls itself again
        /// through Invoke, which waits until the UI thread has run it. Any argument other than
        /// "Show" hides the window.
        /// </summary>
        public void SetShowHide(string s)
        {
            if (InvokeRequired)
            {
                formCallBack d = new formCallBack(SetShowHide);
                Invoke(d, new object[] { (s) });
            }
            else
            {
                if (s == "Show")
                {
                    this.Show();

                    // The header is refreshed from GlobalLoginVO on every show; {0:#,##0} prints 0
                    // as "0" and 12345 as "12,345".
                    customerCountLabel.Text = "고객 " + string.Format("{0:#,##0}", GlobalLoginVO.HeloFriendCounts) + " 명";
                    storeLabel.Text = GlobalLoginVO.StoreNames;

                    // Only the first show runs the modal ProgressForm, and cancelling it hides the
                    // window again without focusing the phone box.
                    execCount++;
                    if (execCount == 1)
                    {
                        ProgressForm progressForm = new ProgressForm();
                        if (progressForm.ShowDialog() == DialogResult.Cancel)
                        {
                            this.Hide();
                        }
                        else
                        {
                            customerPhoneMaskedTextBox.Focus();
                            // Position 4 is just after "010-", so typing continues in the second
                            // group of the mask 000-0000-0009.
                            customerPhoneMaskedTextBox.Select(4, 0);
                        }
                        progressForm.Dispose();
                    }
                    else
                    {
                        customerPhoneMaskedTextBox.Focus();
                        customerPhoneMaskedTextBox.Select(4, 0);
                    }

                    // Unlike the constructor, this also turns top-most off for any other stored
                    // value, so the saved setting is applied again on every show. Setting Checked
                    // also runs checkTopMost_CheckedChanged, which stores the same value again.
                    string topMostB = AppSettings.selectAppSettings("deliveryTopMost");
                    if (topMostB == null || topMostB == "" || topMostB == "true") //새배포
                    {
                        checkTopMost.Checked = true;
                        SetTopMost(true);
                    }
                    else
                    {
                        checkTopMost.Checked = false;
                        SetTopMost(false);
                    }
                }
                else
                {
                    this.Hide();
                }
            }
        }

        private delegate void formTopMostCallBack(bool b);
        /// <summary>
        /// Marshals to the UI thread like SetShowHide, because TopMost has to be set on the thread
        /// that owns the form.
        /// </summary>
        public void SetTopMost(bool b)
        {
            if (InvokeRequired)
            {
                formTopMostCallBack d = new formTopMostCallBack(SetTopMost);
                Invoke(d, new object[] { (b) });
            }
            else
            {
                TopMost = b;
            }
        }

        private delegate void formPhoneCallBack(string s);
        /// <summary>
        /// Fills the phone box from another thread or from the call list. Assigning the text runs
        /// the lookup in customerPhoneMaskedTextBox_TextChanged. Focusing the box and sending Tab
        /// then moves focus away, so the box's Leave handler offers registration if the number was
        /// unknown.
        /// </summary>
        public void SetCustomerPhoneMaskedTextBox(string s)
        {
            if (InvokeRequired)
            {
                formPhoneCallBack d = new formPhoneCallBack(SetCustomerPhoneMaskedTextBox);
                Invoke(d, new object[] { (s) });
            }
            else
            {
                customerPhoneMaskedTextBox.Text = s;
                customerPhoneMaskedTextBox.Focus();
                SendKeys.Send("{TAB}");
            }
        }

        private delegate void formPhoneCallSaveList(JObject j);
        /// <summary>
        /// Adds one call entry at the top of the list. It needs a JObject with date in yyyy-MM-dd
        /// HH:mm:ss (ParseExact throws on any other form), phone, flag and seq. A true flag gets
        /// one status text and false gets the other. seq goes into a fourth subitem that no column
        /// shows, and SetPhoneListViewUpdate and phoneListView_SelectedIndexChanged find rows by
        /// it.
        /// </summary>
        public void SetPhoneListView(JObject j)
        {
            if (InvokeRequired)
            {
                formPhoneCallSaveList d = new formPhoneCallSaveList(SetPhoneListView);
                Invoke(d, new object[] { (j) });
            }
            else
            {
                phoneListView.BeginUpdate();
                DateTime dtExistReg = DateTime.ParseExact(j["date"].ToString(), "yyyy-MM-dd HH:mm:ss", null);
                ListViewItem regItem = new ListViewItem(dtExistReg.ToString("MM/dd HH:mm:ss"));
                regItem.SubItems[0].Font = new Font("맑은 고딕", 9F, FontStyle.Regular);
                regItem.SubItems.Add(j["phone"].ToString());
                regItem.SubItems[1].Font = new Font("맑은 고딕", 9F, FontStyle.Regular);
                if ((Boolean)j["flag"] == true)
                {
                    regItem.SubItems.Add("미처리");
                }
                else
                {
                    regItem.SubItems.Add("처리");
                }
                regItem.SubItems[2].Font = new Font("맑은 고딕", 9F, FontStyle.Regular);
                regItem.SubItems.Add(j["seq"].ToString());
                phoneListView.Items.Insert(0, regItem);

                // The image list holds no images; it is set only so that detail rows are drawn
                // with the 15-pixel height of its images.
                ImageList imagelist = new ImageList();
                imagelist.ImageSize = new Size(1, 15);
                phoneListView.SmallImageList = imagelist;
                phoneListView.EndUpdate();
            }
        }
        private delegate void formPhoneCallUpdateList(JObject j);
        /// <summary>
        /// Changes the status text of every row whose hidden seq matches j["seq"], going by
        /// j["commander"]. "I" leaves the row unchanged, "A", "S" and "E" each write their own
        /// text, and any other code does nothing. The loop does not stop at the first match, so
        /// duplicate seqs all change, and "E" writes the same text as picking the row in the list.
        /// </summary>
        public void SetPhoneListViewUpdate(JObject j)
        {
            if (InvokeRequired)
            {
                formPhoneCallUpdateList d = new formPhoneCallUpdateList(SetPhoneListViewUpdate);
                Invoke(d, new object[] { (j) });
            }
            else
            {
                phoneListView.BeginUpdate();
                for (int i = 0; i < phoneListView.Items.Count; i++)
                {
                    if (phoneListView.Items[i].SubItems[3].Text == j["seq"].ToString())
                    {
                        switch (j["commander"].ToString())
                        {
                            case "I": break;
                            case "A":
                                phoneListView.Items[i].SubItems[2].Text = "미수신";
                                break;
                            case "S":
                                phoneListView.Items[i].SubItems[2].Text = "통화중";
                                break;
                            case "E":
                                phoneListView.Items[i].SubItems[2].Text = "완료";
                                break;
                        }
                    }
                }
                phoneListView.EndUpdate();
            }
        }

        private delegate void formHistoryListCallBack();
        /// <summary>
        /// The phone lookup starts this on a new Thread, and it immediately calls itself again on
        /// the UI thread. Both the history query and the list rebuild therefore run on the UI
        /// thread while the starting thread waits. Rows are read for the current userSeq, and a
        /// null or empty result leaves the list unchanged.
        /// </summary>
        public void SetHistoryListLoad()
        {
            if (InvokeRequired)
            {
                formHistoryListCallBack d = new formHistoryListCallBack(SetHistoryListLoad);
                Invoke(d, new object[] { });
            }
            else
            {
                string historyJson = dao.SelectPointHistory(userSeq);
                if (historyJson != null && historyJson != "")
                {
                    historyListView.BeginUpdate();
                    historyListView.Items.Clear();
                    JArray phJArr = JArray.Parse(historyJson);
                    for (int i = 0; i < phJArr.Count; i++)
                    {
                        JObject item = (JObject)phJArr[i];
                        // The pattern ends in a literal ".0", the same one
                        // updatePointWorker_RunWorkerCompleted uses when it writes history, so
                        // dates stored in any other form throw here.
                        DateTime dtExistReg = DateTime.ParseExact(item["pointRegDate"].ToString(), "yyyy-MM-dd HH:mm:ss.0", null);
                        ListViewItem regItem = new ListViewItem(dtExistReg.ToString("yy/MM/dd HH:mm"));
                        regItem.SubItems[0].Font = new Font("맑은 고딕", 12F, FontStyle.Regular);
                        // A variationFlag of "1" marks points earned and is shown plainly; any
                        // other flag counts as points used and is shown in red with a minus sign.
                        // For example, a variation of 1500 with flag "0" shows as "-1,500".
                        if (item["variationFlag"].ToString() != "1")
                        {
                            regItem.SubItems.Add("-" + string.Format("{0:#,###}", int.Parse(item["variation"].ToString())));
                            regItem.ForeColor = Color.FromArgb(245, 123, 123);
                        }
                        else
                        {
                            regItem.SubItems.Add(string.Format("{0:#,###}", int.Parse(item["variation"].ToString())));
                            regItem.ForeColor = Color.FromArgb(80, 80, 80);
                        }
                        regItem.SubItems[1].Font = new Font("맑은 고딕", 12F, FontStyle.Regular);
                        historyListView.Items.Add(regItem);
                    }

                    // Uses the same 15-pixel row height image list as the call list.
                    ImageList imagelist = new ImageList();
                    imagelist.ImageSize = new Size(1, 15);
                    historyListView.SmallImageList = imagelist;
                    historyListView.EndUpdate();
                }
            }
        }

        /// <summary>
        /// Stores the press position in the coordinates of the control that raised the event; the
        /// form, customerCountLabel and label1 all share this handler.
        /// </summary>
        private void form_MouseDown(object sender, MouseEventArgs e)
        {
            mousePoint = new Point(e.X, e.Y);
        }

        /// <summary>
        /// Moves the window by the cursor's offset from the press point. For example, pressed at
        /// (10,10) and now at (15,12), Left grows by 5 and Top by 2. This also works from the
        /// labels because they move with the window and keep the press point under the cursor. The
        /// new position is saved on every move event.
        /// </summary>
        private void form_MouseMove(object sender, MouseEventArgs e)
        {
            if ((e.Button & MouseButtons.Left) == MouseButtons.Left)
            {
                Location = new Point
                (
                    Left - (mousePoint.X - e.X),
                    Top - (mousePoint.Y - e.Y)
                );

                AppSettings.AddUpdateAppSettings("deliveryLeft", Location.X.ToString());
                AppSettings.AddUpdateAppSettings("deliveryTop", Location.Y.ToString());
            }
        }

        /// <summary>
        /// Clicking empty parts of the window or the header labels puts focus back on the phone
        /// box.
        /// </summary>
        private void DeliveryForm_Click(object sender, EventArgs e)
        {
            customerPhoneMaskedTextBox.Focus();
        }

        /// <summary>
        /// Runs on every change to the phone box, including text set by init and by
        /// SetCustomerPhoneMaskedTextBox. It clears everything shown for the previous customer,
        /// then looks the number up once more than nine digits are present.
        /// </summary>
        private void customerPhoneMaskedTextBox_TextChanged(object sender, EventArgs e)
        {
            customerNameLabel.Text = "";
            customerAddressLabel.Text = "주소를 입력해주세요.";
            customerAddressLabel.ForeColor = SystemColors.GrayText;
            customerAddressDetailLabel.Text = "";
            memoTextBox.Text = "메모를 입력해주세요.";
            memoTextBox.ForeColor = SystemColors.GrayText;
            pointTextBox.Text = "1";
            pointLabel.Text = "P";
            historyListView.BeginUpdate();
            historyListView.Items.Clear();
            historyListView.EndUpdate();
            useButton.Image = LanleVex.Properties.Resources.delivery_use_disabled;
            saveButton.Image = LanleVex.Properties.Resources.delivery_save_disabled;
            useButton.Enabled = false;
            saveButton.Enabled = false;
            newAddress = false;
            working = true;
            // An unknown number keeps no earlier customer's seq, which the address sync would send.
            this.userSeq = "";

            // The mask 000-0000-0009 allows 10 or 11 digits. With the dashes removed and trimmed,
            // "010-1234-5678" gives 11 digits and passes, while a partly typed number goes to the
            // final branch.
            if (customerPhoneMaskedTextBox.Text.Replace("-", "").Trim().Length > 9)
            {
                // The button images switch to their active look as soon as the number is complete,
                // but Enabled stays false unless a local customer is found below.
                useButton.Image = LanleVex.Properties.Resources.delivery_use;
                saveButton.Image = LanleVex.Properties.Resources.delivery_save;

                string customerJson = dao.SelectCustomerInfo(customerPhoneMaskedTextBox.Text.Replace("-", "").Trim());
                if (customerJson != null && customerJson != "")
                {
                    JObject obj = JObject.Parse(customerJson);
                    // userSeq must be present in the lookup result. The other fields fall back to
                    // empty text, or to a score of "0", when they are absent.
                    string userSeq = obj["userSeq"].ToString();
                    string userName = null != obj["userName"] ? obj["userName"].ToString() : "";
                    string address = null != obj["userAddress"] ? obj["userAddress"].ToString() : "";
                    string point = null != obj["pointScore"] ? obj["pointScore"].ToString() : "0";
                    string memo = null != obj["memo"] ? obj["memo"].ToString() : "";

                    this.userSeq = userSeq;
                    customerNameLabel.Text = userName;
                    // Addresses are stored as "main|detail". With a separator the two parts fill
                    // the two labels; otherwise the whole text goes to the main label and the
                    // detail label keeps the empty value set above.
                    if (address != null && address.Split('|').Length > 1)
                    {
                        customerAddressLabel.Text = address.Split('|')[0];
                        customerAddressLabel.ForeColor = SystemColors.WindowText;
                        customerAddressDetailLabel.Text = address.Split('|')[1];
                        customerAddressDetailLabel.ForeColor = SystemColors.WindowText;
                    }
                    else
                    {
                        customerAddressLabel.Text = address;
                        customerAddressLabel.ForeColor = SystemColors.WindowText;
                    }
                    // An empty memo keeps the gray placeholder.
                    if (memo.Length > 0)
                    {
                        memoTextBox.Text = memo;
                        memoTextBox.ForeColor = SystemColors.WindowText;
                    }
                    // The #,### format prints zero as an empty string, so 0 becomes "0" and 1234
                    // becomes "1,234"; a non-numeric score makes int.Parse throw.
                    string formattedPoint = string.Format("{0:#,###}", int.Parse(point)).Equals("") ? "0" : string.Format("{0:#,###}", int.Parse(point));
                    pointLabel.Text = "P " + formattedPoint;

                    newCustomer = false;
                    useButton.Enabled = true;
                    saveButton.Enabled = true;
                    // History loads through SetHistoryListLoad, which passes its work back to the
                    // UI thread.
                    Thread th = new Thread(SetHistoryListLoad);
                    th.Start();
                }
                else
                {
                    // With no local row, leaving the phone box will offer registration.
                    newCustomer = true;
                }
            }
            else
            {
                useButton.Image = LanleVex.Properties.Resources.delivery_use_disabled;
                saveButton.Image = LanleVex.Properties.Resources.delivery_save_disabled;
                newCustomer = false;
            }
        }

        /// <summary>
        /// Both address labels share this handler, so picking an address in the dialog can run it
        /// once for each label. It rebuilds "main|detail" from the labels and acts only when the
        /// dialog has set newAddress, the phone number is complete and the address is not the
        /// placeholder. For a known customer the address is written through dao and posted by the
        /// address worker; an unknown number goes to registration.
        /// </summary>
        private void customerAddressLabel_TextChanged(object sender, EventArgs e)
        {
            string customerAddress = customerAddressLabel.Text;
            if (customerAddressDetailLabel.Text != "")
            {
                customerAddress += "|" + customerAddressDetailLabel.Text;
            }

            string phoneA = customerPhoneMaskedTextBox.Text.Replace("-", "").Trim();
            if (customerAddress.Length > 0 && customerAddress != "주소를 입력해주세요." && phoneA.Length > 9 && newAddress)
            {
                string customerJson = dao.SelectCustomerInfo(phoneA);
                if (customerJson != null && customerJson != "")
                {
                    dao.UpdateCustomerAddress(phoneA, customerAddress);
                    updateCustomerAddress();
                }
                else
                {
                    // The other label's change must not offer registration a second time.
                    newAddress = false;
                    newCustomer = true;
                    insertNewCustomer();
                }
            }
        }

        /// <summary>
        /// Starts a new worker on every call. No completion handler is attached, so the result of
        /// the post never reaches the UI.
        /// </summary>
        private void updateCustomerAddress()
        {
            updateAddressWorker = new BackgroundWorker();
            updateAddressWorker.DoWork += updateAddressWorker_DoWork;
            updateAddressWorker.RunWorkerAsync();
        }

        /// <summary>
        /// Empty text brings back the placeholder. Otherwise, with a complete phone number, the
        /// memo is stored for a known customer, or registration is offered when the number has no
        /// local row. In that case the registration completion handler stores the memo text with
        /// the new row.
        /// </summary>
        private void memoTextBox_Leave(object sender, EventArgs e)
        {
            if (memoTextBox.Text.Length == 0)
            {
                memoTextBox.Text = "메모를 입력해주세요.";
                memoTextBox.ForeColor = SystemColors.GrayText;
            }
            else
            {
                string memo = memoTextBox.Text;

                string phoneA = customerPhoneMaskedTextBox.Text.Replace("-", "").Trim();
                if (memo.Length > 0 && memoTextBox.Text != "메모를 입력해주세요." && phoneA.Length > 9)
                {
                    string customerJson = dao.SelectCustomerInfo(phoneA);
                    if (customerJson != null && customerJson != "")
                    {
                        dao.UpdateCustomerMemo(phoneA, memo);
                    }
                    else
                    {
                        newCustomer = true;
                        insertNewCustomer();
                    }
                }
            }
        }

        /// <summary>
        /// Clears the placeholder on entry, so typing starts in an empty box with normal text
        /// color.
        /// </summary>
        private void memoTextBox_Enter(object sender, EventArgs e)
        {
            if (memoTextBox.Text == "메모를 입력해주세요.")
            {
                memoTextBox.Text = "";
                memoTextBox.ForeColor = SystemColors.WindowText;
            }
        }

        /// <summary>
        /// Also runs on clicks on either address label. It opens WebBrowerForm modally and passes
        /// in the current address as "main|detail" unless only the placeholder is shown. A
        /// non-empty ADDRESS afterwards is split on '|': one part fills the main label and clears
        /// the detail, two parts fill both, and more parts leave the labels as they were although
        /// newAddress is still set.
        /// </summary>
        private void locationButton_Click(object sender, EventArgs e)
        {
            WebBrowerForm webBrowerForm = new WebBrowerForm();
            if (customerAddressLabel.Text.Length > 0 && customerAddressLabel.Text != "주소를 입력해주세요.")
            {
                webBrowerForm.ADDRESS = customerAddressLabel.Text + "|" + customerAddressDetailLabel.Text;
            }
            webBrowerForm.ShowDialog();

            string[] tempStringArr = new string[] { };
            if (webBrowerForm.ADDRESS != null && webBrowerForm.ADDRESS != "")
            {
                // Set before the labels change, because their TextChanged handler only syncs when
                // this flag is true.
                newAddress = true;
                tempStringArr = webBrowerForm.ADDRESS.Split('|');
                if (tempStringArr != null && tempStringArr.Count() == 1)
                {
                    customerAddressLabel.Text = tempStringArr[0];
                    customerAddressDetailLabel.Text = "";
                }
                else if (tempStringArr != null && tempStringArr.Count() == 2)
                {
                    customerAddressLabel.Text = tempStringArr[0];
                    customerAddressDetailLabel.Text = tempStringArr[1];
                }
                // A known customer moves on to the memo. For an unregistered number the label
                // change has already offered registration, and focus stays where it is.
                if (!newCustomer)
                {
                    memoTextBox.Focus();
                }
            }
        }

        /// <summary>
        /// An unparsable step counts as 0, so plus gives 1; this button never takes the step above
        /// 9999.
        /// </summary>
        private void plusButton_Click(object sender, EventArgs e)
        {
            int.TryParse(pointTextBox.Text, out int point);
            if (point < 9999)
            {
                pointTextBox.Text = (point + 1).ToString();
            }
        }

        /// <summary>
        /// This button never takes the step below 0.
        /// </summary>
        private void minusButton_Click(object sender, EventArgs e)
        {
            int.TryParse(pointTextBox.Text, out int point);
            if (point > 0)
            {
                pointTextBox.Text = (point - 1).ToString();
            }
        }

        /// <summary>
        /// Asks DeliveryPopup for the amount to use, starting from the current step. The amount
        /// must not exceed the balance parsed from pointLabel. With "P 1,500" the balance is 1500,
        /// so 2000 is rejected and the step is reset to "0", while 1500 is sent to the server. The
        /// Use button is disabled while the request runs.
        /// </summary>
        private void useButton_Click(object sender, EventArgs e)
        {
            DeliveryPopup deliveryPopup = new DeliveryPopup(pointTextBox.Text);
            if (deliveryPopup.ShowDialog() == DialogResult.OK)
            {
                pointTextBox.Text = deliveryPopup.USEPOINT;
                if (int.Parse(pointTextBox.Text) <= int.Parse(pointLabel.Text.Replace("P ", "").Replace(",", "")))
                {
                    useButton.Image = LanleVex.Properties.Resources.delivery_use_disabled;
                    useButton.Enabled = false;

                    updatePointWorker = new BackgroundWorker();
                    updatePointWorker.DoWork += new DoWorkEventHandler(updatePointWorker_DoWork);
                    updatePointWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(updatePointWorker_RunWorkerCompleted);

                    // The worker argument is positional: seq, phone digits, amount, then "use" or
                    // "save". The worker adds the server result as a fifth item.
                    List<object> val = new List<object>();
                    val.Add(userSeq);
                    val.Add(customerPhoneMaskedTextBox.Text.Replace("-", "").Trim());
                    val.Add(pointTextBox.Text);
                    val.Add("use");

                    updatePointWorker.RunWorkerAsync(val);
                }
                else
                {
                    MessageBoxForm msg = new MessageBoxForm();
                    msg.SetLable("적립포인트보다 많은 포인트를 사용할 수 없습니다.\n사용포인트 : " + string.Format("{0:#,###}", int.Parse(pointTextBox.Text)), "포인트 입력 오류");
                    msg.SetShowHide("Show");
                    pointTextBox.Text = "0";
                }
            }
            deliveryPopup.Dispose();
        }

        /// <summary>
        /// After a Yes answer, adds the current step amount for the loaded customer, using the same
        /// positional argument as a use but ending in "save".
        /// </summary>
        private void saveButton_Click(object sender, EventArgs e)
        {
            if (DialogResult.Yes == MessageBox.Show("포인트 적립하시겠습니까?", "포인트 적립", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
            {
                saveButton.Image = LanleVex.Properties.Resources.delivery_save_disabled;
                saveButton.Enabled = false;

                updatePointWorker = new BackgroundWorker();
                updatePointWorker.DoWork += new DoWorkEventHandler(updatePointWorker_DoWork);
                updatePointWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(updatePointWorker_RunWorkerCompleted);

                List<object> val = new List<object>();
                val.Add(userSeq);
                val.Add(customerPhoneMaskedTextBox.Text.Replace("-", "").Trim());
                val.Add(pointTextBox.Text);
                val.Add("save");

                updatePointWorker.RunWorkerAsync(val);
            }
        }

        /// <summary>
        /// Applies and stores the choice, and SetShowHide applies the stored value again on the
        /// next show.
        /// </summary>
        private void checkTopMost_CheckedChanged(object sender, EventArgs e)
        {
            if (checkTopMost.Checked)
            {
                SetTopMost(true);
                AppSettings.AddUpdateAppSettings("deliveryTopMost", "true");
            }
            else
            {
                SetTopMost(false);
                AppSettings.AddUpdateAppSettings("deliveryTopMost", "false");
            }
        }

        /// <summary>
        /// Clears the customer before hiding, so the next show starts from an empty form.
        /// </summary>
        private void hideButton_Click(object sender, EventArgs e)
        {
            init();
            this.Hide();
        }

        /// <summary>
        /// Swallows typed keys other than digits and Backspace; with MaxLength 7 the step holds at
        /// most seven characters.
        /// </summary>
        private void pointTextBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!(Char.IsDigit(e.KeyChar)) && (e.KeyChar != Convert.ToChar(Keys.Back)))
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Picking a call entry whose phone text is longer than nine characters asks whether to
        /// load it. On Yes the row gets the finished status, the entry is confirmed in dao by its
        /// hidden seq, and the number goes into the phone box, which runs the lookup. Exceptions,
        /// such as from a selection change with no focused item, are logged and dropped.
        /// </summary>
        private void phoneListView_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                int index = phoneListView.FocusedItem.Index;
                if (phoneListView.Items[index].SubItems[1].Text.Length > 9)
                {
                    if (DialogResult.Yes == MessageBox.Show("전화번호를 불러오시겠습니까?", "통화내역", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                    {
                        phoneListView.Items[index].SubItems[2].Text = "완료";
                        dao.UpdateCallNotReceiveConfirm(int.Parse(phoneListView.Items[index].SubItems[3].Text));
                        SetCustomerPhoneMaskedTextBox(phoneListView.Items[index].SubItems[1].Text);
                    }
                }
            }
            catch (System.Exception ex)
            {
                Console.WriteLine(ex);
                LogWrite.write(ex.Message);
            }
        }

        /// <summary>
        /// Moves the caret to just after the last typed digit when focus lands beyond it.
        /// BeginInvoke defers this until after the Enter event returns, so the control's own focus
        /// handling does not replace the selection. With n digits the caret goes to n when n is
        /// below 2, n+1 when below 7, and n+2 otherwise, counting the dashes passed: "010" gives 4
        /// and seven digits give 9.
        /// </summary>
        private void customerPhoneMaskedTextBox_Enter(object sender, EventArgs e)
        {
            if (sender is MaskedTextBox textBox)
            {
                BeginInvoke((MethodInvoker)(() =>
                {
                    var caret = textBox.SelectionStart;
                    if (caret > textBox.Text.Replace("-", "").Trim().Length)
                    {
                        if (textBox.Text.Replace("-", "").Trim().Length < 2)
                        {
                            caret = textBox.Text.Replace("-", "").Trim().Length;
                        }
                        else if (textBox.Text.Replace("-", "").Trim().Length < 7)
                        {
                            caret = textBox.Text.Replace("-", "").Trim().Length + 1;
                        }
                        else
                        {
                            caret = textBox.Text.Replace("-", "").Trim().Length + 2;
                        }
                    }
                    textBox.Select(caret, 0);
                }));
            }
        }

        /// <summary>
        /// Offers registration when the typed number had no local row.
        /// </summary>
        private void customerPhoneMaskedTextBox_Leave(object sender, EventArgs e)
        {
            if (newCustomer == true)
            {
                insertNewCustomer();
            }
        }

        /// <summary>
        /// Acts only on a Yes answer. The button images switch to their disabled look until the
        /// completion handler restores them, and the worker receives the phone digits.
        /// </summary>
        private void insertNewCustomer()
        {
            if (DialogResult.Yes == MessageBox.Show("신규 고객으로 등록하시겠습니까?", "신규등록", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
            {
                useButton.Image = LanleVex.Properties.Resources.delivery_use_disabled;
                saveButton.Image = LanleVex.Properties.Resources.delivery_save_disabled;

                selectCustomerWorker = new BackgroundWorker();
                selectCustomerWorker.DoWork += new DoWorkEventHandler(selectCustomerWorker_DoWork);
                selectCustomerWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(selectCustomerWorker_RunWorkerCompleted);
                selectCustomerWorker.RunWorkerAsync(customerPhoneMaskedTextBox.Text.Replace("-", "").Trim());
            }
        }

        /// <summary>
        /// Posts the phone number and store to selectPointScore. Exceptions are written to the
        /// console and leave Result unset, so the completion handler shows its connection message
        /// instead of getting an Error.
        /// </summary>
        private void selectCustomerWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            // A local row holding only the phone and a score of "0" is written once the server
            // accepts the number. The completion handler later fills it in with
            // UpdateNewCustomerSeq.
            try
            {
                string url = GlobalLoginVO.urlStrs + "selectPointScore";
                StringBuilder sb = new StringBuilder();
                sb.Append("userPhone=" + e.Argument.ToString());
                sb.Append("&storeSeq=" + GlobalLoginVO.StoreSeqs);
                byte[] dataBytes = Encoding.UTF8.GetBytes(sb.ToString());
                HttpWebRequest myHttpWebRequest = (HttpWebRequest)WebRequest.Create(url);
                myHttpWebRequest.Method = "POST";
                myHttpWebRequest.ContentType = "application/x-www-form-urlencoded";
                myHttpWebRequest.ContentLength = dataBytes.Length;
                Stream stream = myHttpWebRequest.GetRequestStream();
                stream.Write(dataBytes, 0, dataBytes.Length);
                stream.Close();
                HttpWebResponse myHttpWebResponse = (HttpWebResponse)myHttpWebRequest.GetResponse();
                Stream newStream = myHttpWebResponse.GetResponseStream();
                StreamReader sr = new StreamReader(newStream, Encoding.UTF8);
                string strObj = sr.ReadToEnd();
                myHttpWebResponse.Close();

                // A "success" result inserts the bare local row and clears newCustomer; any other
                // reply is handed on as raw text for the completion handler to report.
                if (strObj != null && strObj != "")
                {
                    JObject obj = JObject.Parse(strObj);
                    if (obj["result"].ToString() == "success")
                    {
                        dao.InsertNewCustomer("", e.Argument.ToString(), "", "", "", "", "0");
                        newCustomer = false;
                        userPhone = e.Argument.ToString();
                    }
                }
                e.Result = strObj;
            }
            catch (Exception ex)
            {
                Console.Write(ex);
            }
        }

        /// <summary>
        /// On success the server's fields complete the local row. An address already on screen
        /// takes priority over the server's; otherwise the server's "main|detail" address fills the
        /// labels, and the current memo text is stored with the row. A non-success or empty reply
        /// shows the connection message, and in the empty case the method returns before the button
        /// images are restored.
        /// </summary>
        private void selectCustomerWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                MessageBoxForm msg = new MessageBoxForm();
                msg.SetLable("잠시 후 다시 시도해주세요\n같은 에러가 반복되면 고객센터(1600-0000)로\n연락바랍니다.", "인터넷 연결오류");
                msg.SetShowHide("Show");
                return;
            }
            else if (e.Cancelled)
            {
                return;
            }
            else
            {
                string resultStr = e.Result != null ? e.Result.ToString() : "";
                if (resultStr != null && resultStr != "")
                {
                    JObject obj = JObject.Parse(resultStr);
                    if (obj["result"].ToString() == "success")
                    {
                        string userSeq = null != obj["userSeq"] ? obj["userSeq"].ToString() : "";
                        string userName = null != obj["userName"] ? obj["userName"].ToString() : "";
                        string birth = null != obj["birth"] ? obj["birth"].ToString() : "";
                        string gender = null != obj["gender"] ? obj["gender"].ToString() : "";
                        string address = null != obj["userAddress"] ? obj["userAddress"].ToString() : "";
                        string point = null != obj["pointScore"] ? obj["pointScore"].ToString() : "0";

                        if (customerAddressLabel.Text.Length > 0 && customerAddressLabel.Text != "주소를 입력해주세요.")
                        {
                            address = customerAddressLabel.Text;

                            if (customerAddressDetailLabel.Text != "")
                            {
                                address += "|" + customerAddressDetailLabel.Text;
                            }
                        }
                        else
                        {
                            if (address != null && address.Split('|').Length > 1)
                            {
                                customerAddressLabel.Text = address.Split('|')[0];
                                customerAddressDetailLabel.Text = address.Split('|')[1];
                            }
                            else
                            {
                                customerAddressLabel.Text = address;
                            }
                        }

                        string memo = memoTextBox.Text;
                        // userPhone was set by DoWork on success, and an empty score is stored as
                        // "0".
                        dao.UpdateNewCustomerSeq(userSeq, userPhone, userName, birth, gender, address, point.Equals("") ? "0" : point, memo);

                        // The header count is parsed back out of its own text and raised by one,
                        // so 1,234 becomes 1,235.
                        string tempCustomerCounts = customerCountLabel.Text.Replace("고객 ", "").Replace(",", "").Replace(" 명", "");
                        customerCountLabel.Text = "고객 " + string.Format("{0:#,###}", (int.Parse(tempCustomerCounts) + 1)) + " 명";

                        // The new seq becomes the current one, so later point and address updates
                        // send it.
                        this.userSeq = userSeq;
                        customerNameLabel.Text = userName;
                        string formattedPoint = string.Format("{0:#,###}", int.Parse(point)).Equals("") ? "0" : string.Format("{0:#,###}", int.Parse(point));
                        pointLabel.Text = "P " + formattedPoint;
                        useButton.Enabled = true;
                        saveButton.Enabled = true;
                    }
                    else
                    {
                        MessageBoxForm msg = new MessageBoxForm();
                        msg.SetLable("잠시 후 다시 시도해주세요\n같은 에러가 반복되면 고객센터(1600-0000)로\n연락바랍니다.", "인터넷 연결오류");
                        msg.SetShowHide("Show");
                    }
                }
                else
                {
                    MessageBoxForm msg = new MessageBoxForm();
                    msg.SetLable("잠시 후 다시 시도해주세요\n같은 에러가 반복되면 고객센터(1600-0000)로\n연락바랍니다.", "인터넷 연결오류");
                    msg.SetShowHide("Show");
                    return;
                }
            }
            // Reached after a success and after a non-success reply; restores the images that
            // insertNewCustomer set to their disabled look.
            useButton.Image = LanleVex.Properties.Resources.delivery_use;
            saveButton.Image = LanleVex.Properties.Resources.delivery_save;
        }

        /// <summary>
        /// Posts the loaded seq with the current texts of both address labels to
        /// updateCustomerInfoNofile. An empty reply clears newAddress, and any other reply leaves
        /// it as it was.
        /// </summary>
        private void updateAddressWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                string url = GlobalLoginVO.urlStrs + "updateCustomerInfoNofile";
                StringBuilder sb = new StringBuilder();
                sb.Append("userSeq=" + userSeq);
                sb.Append("&userAddress=" + customerAddressLabel.Text);
                sb.Append("&userAddressDetail=" + customerAddressDetailLabel.Text);
                byte[] dataBytes = Encoding.UTF8.GetBytes(sb.ToString());
                HttpWebRequest myHttpWebRequest = (HttpWebRequest)WebRequest.Create(url);
                myHttpWebRequest.Method = "POST";
                myHttpWebRequest.ContentType = "application/x-www-form-urlencoded";
                myHttpWebRequest.ContentLength = dataBytes.Length;
                Stream stream = myHttpWebRequest.GetRequestStream();
                stream.Write(dataBytes, 0, dataBytes.Length);
                stream.Close();
                HttpWebResponse myHttpWebResponse = (HttpWebResponse)myHttpWebRequest.GetResponse();
                Stream newStream = myHttpWebResponse.GetResponseStream();
                StreamReader sr = new StreamReader(newStream, Encoding.UTF8);
                string strObj = sr.ReadToEnd();
                myHttpWebResponse.Close();

                if (strObj == null || strObj == "")
                {
                    newAddress = false;
                }
            }
            catch (Exception ex)
            {
                Console.Write(ex);
            }
        }

        /// <summary>
        /// Unpacks the positional argument and maps "use" to variationFlag 0 and anything else to
        /// 1, the same values SetHistoryListLoad reads back; pointType is always 0 here. On a
        /// non-empty reply the list gets "success" or "fail" added and becomes the Result. An empty
        /// reply or a caught exception leaves Result null.
        /// </summary>
        private void updatePointWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            List<object> val = (List<object>)e.Argument;
            string userSeq = val[0].ToString();
            string userPhone = val[1].ToString();
            string variation = val[2].ToString();
            string pFlag = "";
            if (val[3].ToString() == "use")
            {
                pFlag = "0";
            }
            else
            {
                pFlag = "1";
            }

            try
            {
                string url = GlobalLoginVO.urlStrs + "updatePointDelivery";
                StringBuilder sb = new StringBuilder();
                sb.Append("userPhone=" + userPhone);
                sb.Append("&variation=" + variation);
                sb.Append("&variationFlag=" + pFlag);
                sb.Append("&pointType=0");
                sb.Append("&storeSeq=" + GlobalLoginVO.StoreSeqs);
                byte[] dataBytes = Encoding.UTF8.GetBytes(sb.ToString());
                HttpWebRequest myHttpWebRequest = (HttpWebRequest)WebRequest.Create(url);
                myHttpWebRequest.Method = "POST";
                myHttpWebRequest.ContentType = "application/x-www-form-urlencoded";
                myHttpWebRequest.ContentLength = dataBytes.Length;
                Stream stream = myHttpWebRequest.GetRequestStream();
                stream.Write(dataBytes, 0, dataBytes.Length);
                stream.Close();
                HttpWebResponse myHttpWebResponse = (HttpWebResponse)myHttpWebRequest.GetResponse();
                Stream newStream = myHttpWebResponse.GetResponseStream();
                StreamReader sr = new StreamReader(newStream, Encoding.UTF8);
                string strObj = sr.ReadToEnd();
                myHttpWebResponse.Close();
                if (strObj != null && strObj != "")
                {
                    JObject obj = JObject.Parse(strObj);
                    if (obj["result"].ToString() == "success")
                    {
                        val.Add("success");
                    }
                    else
                    {
                        val.Add("fail");
                    }
                    e.Result = val;
                }
            }
            catch (Exception ex)
            {
                Console.Write(ex);
            }
        }

        /// <summary>
        /// A null Result, from an empty reply or a caught exception, shows the connection message.
        /// On success the change goes into local history, the new balance is computed from
        /// pointLabel and stored by phone, and init clears the form. For example, with "P 1,500",
        /// using 300 stores 1200 and saving 300 stores 1800. A "fail" reply asks the user to check
        /// the customer's points.
        /// </summary>
        private void updatePointWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                MessageBoxForm msg = new MessageBoxForm();
                msg.SetLable("잠시 후 다시 시도해주세요\n같은 에러가 반복되면 고객센터(1600-0000)로\n연락바랍니다.", "인터넷 연결오류");
                msg.SetShowHide("Show");
            }
            else if (e.Cancelled)
            {
                return;
            }
            else
            {
                List<object> val = (List<object>)e.Result;
                if (val == null)
                {
                    MessageBoxForm errorMsg = new MessageBoxForm();
                    errorMsg.SetLable("잠시 후 다시 시도해주세요\n같은 에러가 반복되면 고객센터(1600-0000)로\n연락바랍니다.", "인터넷 연결오류");
                    errorMsg.SetShowHide("Show");
                    return;
                }
                string userSeq = val[0].ToString();
                string userPhone = val[1].ToString();
                string variation = val[2].ToString();
                string pFlag = "";
                if (val[3].ToString() == "use")
                {
                    pFlag = "0";
                }
                else
                {
                    pFlag = "1";
                }

                string result = val[4].ToString();
                if (result == "success")
                {
                    // The timestamp uses the yyyy-MM-dd HH:mm:ss.0 pattern that SetHistoryListLoad
                    // parses.
                    dao.InsertNewPointHistory(userSeq, pFlag, variation, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.0"));

                    int calPoint;
                    if (pFlag == "0")
                    {
                        calPoint = int.Parse(pointLabel.Text.Replace("P ", "").Replace(",", "")) - int.Parse(variation);
                        dao.UpdateCustomerInfoToLocalPointScore(calPoint.ToString(), userPhone);
                    }
                    else
                    {
                        calPoint = int.Parse(pointLabel.Text.Replace("P ", "").Replace(",", "")) + int.Parse(variation);
                        dao.UpdateCustomerInfoToLocalPointScore(calPoint.ToString(), userPhone);
                    }

                    // Clears the form, including the balance shown, so any further change needs a
                    // new lookup.
                    init();
                }
                else
                {
                    MessageBoxForm msg = new MessageBoxForm();
                    msg.SetLable("고객의 포인트를 확인한 뒤 다시 시도해주세요.", "포인트 오류");
                    msg.SetShowHide("Show");
                }
            }
        }

        /// <summary>
        /// Disposes the components container when called through Dispose, then the base form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates and lays out the controls and fills them with sample text that init replaces.
        /// The window is borderless and not shown in the taskbar, so customerCountLabel, label1 and
        /// the form itself carry the drag handlers. Both address labels open the address dialog on
        /// click and share one TextChanged handler, and the phone box uses mask 000-0000-0009 with
        /// a blank prompt. The call list has three columns, while its rows carry a fourth, hidden
        /// seq subitem.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(DeliveryForm));
            this.checkTopMost = new CheckBox();
            this.hideButton = new Button();
            this.customerCountLabel = new Label();
            this.storeLabel = new Label();
            this.customerNameLabel = new Label();
            this.locationButton = new Button();
            this.pointTextBox = new TextBox();
            this.plusButton = new Button();
            this.minusButton = new Button();
            this.useButton = new Button();
            this.saveButton = new Button();
            this.pointLabel = new Label();
            this.historyListView = new ListView();
            this.columnHeader1 = new ColumnHeader();
            this.columnHeader2 = new ColumnHeader();
            this.memoTextBox = new TextBox();
            this.customerPhoneMaskedTextBox = new MaskedTextBox();
            this.customerAddressLabel = new Label();
            this.phoneListView = new ListView();
            this.columnHeader3 = new ColumnHeader();
            this.columnHeader4 = new ColumnHeader();
            this.columnHeader5 = new ColumnHeader();
            this.label1 = new Label();
            this.customerAddressDetailLabel = new Label();
            this.SuspendLayout();
            // 
            // checkTopMost
            // 
            this.checkTopMost.BackColor = Color.FromArgb(0, 0, 0, 0);
            this.checkTopMost.BackgroundImageLayout = ImageLayout.None;
            this.checkTopMost.Cursor = Cursors.Arrow;
            this.checkTopMost.FlatAppearance.BorderSize = 0;
            this.checkTopMost.Font = new Font("맑은 고딕", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 129);
            this.checkTopMost.ForeColor = Color.White;
            this.checkTopMost.Location = new Point(372, 41);
            this.checkTopMost.Name = "checkTopMost";
            this.checkTopMost.Size = new Size(80, 20);
            this.checkTopMost.TabIndex = 35;
            this.checkTopMost.TabStop = false;
            this.checkTopMost.Text = "항상위에";
            this.checkTopMost.UseVisualStyleBackColor = false;
            this.checkTopMost.CheckedChanged += new EventHandler(this.checkTopMost_CheckedChanged);
            // 
            // hideButton
            // 
            this.hideButton.BackColor = Color.FromArgb(0, 0, 0, 0);
            this.hideButton.BackgroundImageLayout = ImageLayout.None;
            this.hideButton.Cursor = Cursors.Hand;
            this.hideButton.FlatAppearance.BorderSize = 0;
            this.hideButton.FlatStyle = FlatStyle.Flat;
            this.hideButton.ForeColor = Color.FromArgb(0, 0, 0, 0);
            this.hideButton.Image = LanleVex.Properties.Resources.close_btn;
            this.hideButton.Location = new Point(412, 3);
            this.hideButton.Margin = new Padding(0);
            this.hideButton.Name = "hideButton";
            this.hideButton.Size = new Size(34, 32);
            this.hideButton.TabIndex = 34;
            this.hideButton.TabStop = false;
            this.hideButton.UseVisualStyleBackColor = false;
            this.hideButton.Click += new EventHandler(this.hideButton_Click);
            // 
            // customerCountLabel
            // 
            this.customerCountLabel.BackColor = Color.FromArgb(0, 0, 0, 0);
            this.customerCountLabel.Font = new Font("맑은 고딕", 21.75F, FontStyle.Regular, GraphicsUnit.Point, 129);
            this.customerCountLabel.ForeColor = Color.White;
            this.customerCountLabel.Location = new Point(113, -3);
            this.customerCountLabel.Name = "customerCountLabel";
            this.customerCountLabel.Size = new Size(225, 40);
            this.customerCountLabel.TabIndex = 21;
            this.customerCountLabel.Text = "고객 00,000 명";
            this.customerCountLabel.TextAlign = ContentAlignment.MiddleCenter;
            this.customerCountLabel.MouseMove += new MouseEventHandler(this.form_MouseMove);
            this.customerCountLabel.Click += new EventHandler(this.DeliveryForm_Click);
            this.customerCountLabel.MouseDown += new MouseEventHandler(this.form_MouseDown);
            // 
            // storeLabel
            // 
            this.storeLabel.AutoEllipsis = true;
            this.storeLabel.BackColor = Color.FromArgb(0, 0, 0, 0);
            this.storeLabel.Font = new Font("맑은 고딕", 15F, FontStyle.Regular, GraphicsUnit.Point, 129);
            this.storeLabel.ForeColor = Color.White;
            this.storeLabel.Location = new Point(113, 31);
            this.storeLabel.Name = "storeLabel";
            this.storeLabel.Size = new Size(225, 31);
            this.storeLabel.TabIndex = 22;
            this.storeLabel.Text = "우리통닭";
            this.storeLabel.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // customerNameLabel
            // 
            this.customerNameLabel.AutoEllipsis = true;
            this.customerNameLabel.BackColor = Color.FromArgb(0, 0, 0, 0);
            this.customerNameLabel.Font = new Font("맑은 고딕", 24F, FontStyle.Bold, GraphicsUnit.Point, 129);
            this.customerNameLabel.ForeColor = Color.FromArgb(80, 80, 80);
            this.customerNameLabel.Location = new Point(-7, 58);
            this.customerNameLabel.Name = "customerNameLabel";
            this.customerNameLabel.Size = new Size(207, 50);
            this.customerNameLabel.TabIndex = 23;
            this.customerNameLabel.Text = "홍길자길자길자";
            this.customerNameLabel.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // locationButton
            // 
            this.locationButton.BackColor = Color.FromArgb(0, 0, 0, 0);
            this.locationButton.BackgroundImage = LanleVex.Properties.Resources.location_icon;
            this.locationButton.BackgroundImageLayout = ImageLayout.Zoom;
            this.locationButton.Cursor = Cursors.Hand;
            this.locationButton.FlatAppearance.BorderSize = 0;
            this.locationButton.FlatAppearance.MouseDownBackColor = Color.FromArgb(0, 0, 0, 0);
            this.locationButton.FlatAppearance.MouseOverBackColor = Color.FromArgb(0, 0, 0, 0);
            this.locationButton.FlatStyle = FlatStyle.Flat;
            this.locationButton.ForeColor = Color.FromArgb(0, 0, 0, 0);
            this.locationButton.Location = new Point(394, 111);
            this.locationButton.Name = "locationButton";
            this.locationButton.Size = new Size(43, 43);
            this.locationButton.TabIndex = 26;
            this.locationButton.TabStop = false;
            this.locationButton.UseVisualStyleBackColor = true;
            this.locationButton.Click += new EventHandler(this.locationButton_Click);
            // 
            // pointTextBox
            // 
            this.pointTextBox.BorderStyle = BorderStyle.None;
            this.pointTextBox.Font = new Font("맑은 고딕", 21.75F, FontStyle.Bold, GraphicsUnit.Point, 129);
            this.pointTextBox.ImeMode = ImeMode.Disable;
            this.pointTextBox.Location = new Point(234, 251);
            this.pointTextBox.MaxLength = 7;
            this.pointTextBox.Name = "pointTextBox";
            this.pointTextBox.Size = new Size(133, 39);
            this.pointTextBox.TabIndex = 28;
            this.pointTextBox.Text = "1,234,567";
            this.pointTextBox.TextAlign = HorizontalAlignment.Center;
            this.pointTextBox.KeyPress += new KeyPressEventHandler(this.pointTextBox_KeyPress);
            // 
            // plusButton
            // 
            this.plusButton.BackColor = Color.FromArgb(0, 0, 0, 0);
            this.plusButton.BackgroundImage = LanleVex.Properties.Resources.delivery_plus;
            this.plusButton.BackgroundImageLayout = ImageLayout.Zoom;
            this.plusButton.Cursor = Cursors.Hand;
            this.plusButton.FlatAppearance.BorderSize = 0;
            this.plusButton.FlatAppearance.MouseDownBackColor = Color.FromArgb(0, 0, 0, 0);
            this.plusButton.FlatAppearance.MouseOverBackColor = Color.FromArgb(0, 0, 0, 0);
            this.plusButton.FlatStyle = FlatStyle.Flat;
            this.plusButton.ForeColor = Color.FromArgb(0, 0, 0, 0);
            this.plusButton.Location = new Point(386, 218);
            this.plusButton.Name = "plusButton";
            this.plusButton.Size = new Size(53, 53);
            this.plusButton.TabIndex = 29;
            this.plusButton.TabStop = false;
            this.plusButton.UseVisualStyleBackColor = true;
            this.plusButton.Click += new EventHandler(this.plusButton_Click);
            // 
            // minusButton
            // 
            this.minusButton.BackColor = Color.FromArgb(0, 0, 0, 0);
            this.minusButton.BackgroundImage = LanleVex.Properties.Resources.delivery_minus;
            this.minusButton.BackgroundImageLayout = ImageLayout.Zoom;
            this.minusButton.Cursor = Cursors.Hand;
            this.minusButton.FlatAppearance.BorderSize = 0;
            this.minusButton.FlatAppearance.MouseDownBackColor = Color.FromArgb(0, 0, 0, 0);
            this.minusButton.FlatAppearance.MouseOverBackColor = Color.FromArgb(0, 0, 0, 0);
            this.minusButton.FlatStyle = FlatStyle.Flat;
            this.minusButton.ForeColor = Color.FromArgb(0, 0, 0, 0);
            this.minusButton.Location = new Point(386, 277);
            this.minusButton.Name = "minusButton";
            this.minusButton.Size = new Size(53, 53);
            this.minusButton.TabIndex = 30;
            this.minusButton.TabStop = false;
            this.minusButton.UseVisualStyleBackColor = true;
            this.minusButton.Click += new EventHandler(this.minusButton_Click);
            // 
            // useButton
            // 
            this.useButton.BackColor = Color.FromArgb(0, 0, 0, 0);
            this.useButton.BackgroundImage = LanleVex.Properties.Resources.delivery_use;
            this.useButton.BackgroundImageLayout = ImageLayout.Zoom;
            this.useButton.Cursor = Cursors.Hand;
            this.useButton.FlatAppearance.BorderSize = 0;
            this.useButton.FlatAppearance.MouseDownBackColor = Color.FromArgb(0, 0, 0, 0);
            this.useButton.FlatAppearance.MouseOverBackColor = Color.FromArgb(0, 0, 0, 0);
            this.useButton.FlatStyle = FlatStyle.Flat;
            this.useButton.ForeColor = Color.FromArgb(0, 0, 0, 0);
            this.useButton.Location = new Point(231, 339);
            this.useButton.Name = "useButton";
            this.useButton.Size = new Size(97, 74);
            this.useButton.TabIndex = 31;
            this.useButton.TabStop = false;
            this.useButton.UseVisualStyleBackColor = true;
            this.useButton.Click += new EventHandler(this.useButton_Click);
            // 
            // saveButton
            // 
            this.saveButton.BackColor = Color.FromArgb(0, 0, 0, 0);
            this.saveButton.BackgroundImage = LanleVex.Properties.Resources.delivery_save;
            this.saveButton.BackgroundImageLayout = ImageLayout.Zoom;
            this.saveButton.Cursor = Cursors.Hand;
            this.saveButton.FlatAppearance.BorderSize = 0;
            this.saveButton.FlatAppearance.MouseDownBackColor = Color.FromArgb(0, 0, 0, 0);
            this.saveButton.FlatAppearance.MouseOverBackColor = Color.FromArgb(0, 0, 0, 0);
            this.saveButton.FlatStyle = FlatStyle.Flat;
            this.saveButton.ForeColor = Color.FromArgb(0, 0, 0, 0);
            this.saveButton.Location = new Point(341, 339);
            this.saveButton.Name = "saveButton";
            this.saveButton.Size = new Size(97, 74);
            this.saveButton.TabIndex = 32;
            this.saveButton.TabStop = false;
            this.saveButton.UseVisualStyleBackColor = true;
            this.saveButton.Click += new EventHandler(this.saveButton_Click);
            // 
            // pointLabel
            // 
            this.pointLabel.BackColor = Color.FromArgb(0, 0, 0, 0);
            this.pointLabel.Font = new Font("맑은 고딕", 24F, FontStyle.Regular, GraphicsUnit.Point, 129);
            this.pointLabel.ForeColor = Color.FromArgb(80, 80, 80);
            this.pointLabel.Location = new Point(27, 210);
            this.pointLabel.Name = "pointLabel";
            this.pointLabel.Size = new Size(182, 46);
            this.pointLabel.TabIndex = 33;
            this.pointLabel.Text = "P 115,600";
            this.pointLabel.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // historyListView
            // 
            this.historyListView.BackColor = Color.FromArgb(252, 228, 145);
            this.historyListView.BorderStyle = BorderStyle.None;
            this.historyListView.Columns.AddRange(new ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2});
            this.historyListView.Font = new Font("맑은 고딕", 12F, FontStyle.Regular, GraphicsUnit.Point, 129);
            this.historyListView.ForeColor = Color.FromArgb(80, 80, 80);
            this.historyListView.HeaderStyle = ColumnHeaderStyle.None;
            this.historyListView.Location = new Point(12, 262);
            this.historyListView.MultiSelect = false;
            this.historyListView.Name = "historyListView";
            this.historyListView.Size = new Size(205, 150);
            this.historyListView.TabIndex = 34;
            this.historyListView.TabStop = false;
            this.historyListView.UseCompatibleStateImageBehavior = false;
            this.historyListView.View = View.Details;
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "날짜";
            this.columnHeader1.Width = 123;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "포인트";
            this.columnHeader2.TextAlign = HorizontalAlignment.Right;
            this.columnHeader2.Width = 63;
            // 
            // memoTextBox
            // 
            this.memoTextBox.BorderStyle = BorderStyle.None;
            this.memoTextBox.Font = new Font("맑은 고딕", 9F, FontStyle.Regular, GraphicsUnit.Point, 129);
            this.memoTextBox.ImeMode = ImeMode.Hangul;
            this.memoTextBox.Location = new Point(64, 158);
            this.memoTextBox.Multiline = true;
            this.memoTextBox.Name = "memoTextBox";
            this.memoTextBox.ScrollBars = ScrollBars.Vertical;
            this.memoTextBox.Size = new Size(365, 45);
            this.memoTextBox.TabIndex = 27;
            this.memoTextBox.Text = "뒷문사용\r\n단무지 많이\r\n젓가락 필수";
            // 
            // customerPhoneMaskedTextBox
            // 
            this.customerPhoneMaskedTextBox.BorderStyle = BorderStyle.None;
            this.customerPhoneMaskedTextBox.Font = new Font("맑은 고딕", 18F, FontStyle.Regular, GraphicsUnit.Point, 129);
            this.customerPhoneMaskedTextBox.ImeMode = ImeMode.Disable;
            this.customerPhoneMaskedTextBox.Location = new Point(201, 70);
            this.customerPhoneMaskedTextBox.Mask = "000-0000-0009";
            this.customerPhoneMaskedTextBox.Name = "customerPhoneMaskedTextBox";
            this.customerPhoneMaskedTextBox.PromptChar = ' ';
            this.customerPhoneMaskedTextBox.Size = new Size(223, 32);
            this.customerPhoneMaskedTextBox.TabIndex = 15;
            this.customerPhoneMaskedTextBox.Text = "010";
            this.customerPhoneMaskedTextBox.TextAlign = HorizontalAlignment.Center;
            this.customerPhoneMaskedTextBox.Leave += new EventHandler(this.customerPhoneMaskedTextBox_Leave);
            this.customerPhoneMaskedTextBox.Enter += new EventHandler(this.customerPhoneMaskedTextBox_Enter);
            this.customerPhoneMaskedTextBox.TextChanged += new EventHandler(this.customerPhoneMaskedTextBox_TextChanged);
            // 
            // customerAddressLabel
            // 
            this.customerAddressLabel.AutoEllipsis = true;
            this.customerAddressLabel.BackColor = Color.FromArgb(0, 0, 0, 0);
            this.customerAddressLabel.Font = new Font("맑은 고딕", 12F, FontStyle.Regular, GraphicsUnit.Point, 129);
            this.customerAddressLabel.ForeColor = SystemColors.WindowText;
            this.customerAddressLabel.Location = new Point(12, 111);
            this.customerAddressLabel.Name = "customerAddressLabel";
            this.customerAddressLabel.Size = new Size(376, 23);
            this.customerAddressLabel.TabIndex = 25;
            this.customerAddressLabel.Text = "부산시 연제구 연산동 일이삼사오육칠팔";
            this.customerAddressLabel.TextAlign = ContentAlignment.MiddleRight;
            this.customerAddressLabel.TextChanged += new EventHandler(this.customerAddressLabel_TextChanged);
            this.customerAddressLabel.Click += new EventHandler(this.locationButton_Click);
            // 
            // phoneListView
            // 
            this.phoneListView.BackColor = SystemColors.Control;
            this.phoneListView.BorderStyle = BorderStyle.None;
            this.phoneListView.Columns.AddRange(new ColumnHeader[] {
            this.columnHeader3,
            this.columnHeader4,
            this.columnHeader5});
            this.phoneListView.Font = new Font("맑은 고딕", 9F, FontStyle.Regular, GraphicsUnit.Point, 129);
            this.phoneListView.ForeColor = Color.FromArgb(80, 80, 80);
            this.phoneListView.FullRowSelect = true;
            this.phoneListView.GridLines = true;
            this.phoneListView.HeaderStyle = ColumnHeaderStyle.Nonclickable;
            this.phoneListView.Location = new Point(450, 61);
            this.phoneListView.MultiSelect = false;
            this.phoneListView.Name = "phoneListView";
            this.phoneListView.Size = new Size(250, 359);
            this.phoneListView.TabIndex = 36;
            this.phoneListView.TabStop = false;
            this.phoneListView.UseCompatibleStateImageBehavior = false;
            this.phoneListView.View = View.Details;
            this.phoneListView.SelectedIndexChanged += new EventHandler(this.phoneListView_SelectedIndexChanged);
            // 
            // columnHeader3
            // 
            this.columnHeader3.Text = "날짜";
            this.columnHeader3.Width = 94;
            // 
            // columnHeader4
            // 
            this.columnHeader4.Text = "전화번호";
            this.columnHeader4.TextAlign = HorizontalAlignment.Center;
            this.columnHeader4.Width = 100;
            // 
            // columnHeader5
            // 
            this.columnHeader5.Text = "처리";
            this.columnHeader5.TextAlign = HorizontalAlignment.Right;
            this.columnHeader5.Width = 55;
            // 
            // label1
            // 
            this.label1.BackColor = Color.FromArgb(245, 123, 123);
            this.label1.Font = new Font("맑은 고딕", 21.75F, FontStyle.Regular, GraphicsUnit.Point, 129);
            this.label1.ForeColor = Color.White;
            this.label1.Location = new Point(450, 0);
            this.label1.Name = "label1";
            this.label1.Size = new Size(250, 61);
            this.label1.TabIndex = 37;
            this.label1.Text = "통화 리스트";
            this.label1.TextAlign = ContentAlignment.MiddleCenter;
            this.label1.MouseMove += new MouseEventHandler(this.form_MouseMove);
            this.label1.Click += new EventHandler(this.DeliveryForm_Click);
            this.label1.MouseDown += new MouseEventHandler(this.form_MouseDown);
            // 
            // customerAddressDetailLabel
            // 
            this.customerAddressDetailLabel.AutoEllipsis = true;
            this.customerAddressDetailLabel.BackColor = Color.FromArgb(0, 0, 0, 0);
            this.customerAddressDetailLabel.Font = new Font("맑은 고딕", 12F, FontStyle.Regular, GraphicsUnit.Point, 129);
            this.customerAddressDetailLabel.ForeColor = SystemColors.WindowText;
            this.customerAddressDetailLabel.Location = new Point(16, 127);
            this.customerAddressDetailLabel.Name = "customerAddressDetailLabel";
            this.customerAddressDetailLabel.Size = new Size(372, 28);
            this.customerAddressDetailLabel.TabIndex = 38;
            this.customerAddressDetailLabel.Text = "105동 1004호";
            this.customerAddressDetailLabel.TextAlign = ContentAlignment.MiddleRight;
            this.customerAddressDetailLabel.TextChanged += new EventHandler(this.customerAddressLabel_TextChanged);
            this.customerAddressDetailLabel.Click += new EventHandler(this.locationButton_Click);
            // 
            // DeliveryForm
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.BackgroundImage = LanleVex.Properties.Resources.delivery_bgImage;
            this.BackgroundImageLayout = ImageLayout.None;
            this.ClientSize = new Size(700, 420);
            this.Controls.Add(this.customerAddressLabel);
            this.Controls.Add(this.customerAddressDetailLabel);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.phoneListView);
            this.Controls.Add(this.customerCountLabel);
            this.Controls.Add(this.customerPhoneMaskedTextBox);
            this.Controls.Add(this.memoTextBox);
            this.Controls.Add(this.historyListView);
            this.Controls.Add(this.pointLabel);
            this.Controls.Add(this.saveButton);
            this.Controls.Add(this.useButton);
            this.Controls.Add(this.minusButton);
            this.Controls.Add(this.plusButton);
            this.Controls.Add(this.pointTextBox);
            this.Controls.Add(this.locationButton);
            this.Controls.Add(this.customerNameLabel);
            this.Controls.Add(this.storeLabel);
            this.Controls.Add(this.hideButton);
            this.Controls.Add(this.checkTopMost);
            this.Font = new Font("맑은 고딕", 9F, FontStyle.Regular, GraphicsUnit.Point, 129);
            this.FormBorderStyle = FormBorderStyle.None;
            this.Icon = (Icon)resources.GetObject("$this.Icon");
            this.Name = "DeliveryForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.Manual;
            this.Text = "배달관리";
            this.Click += new EventHandler(this.DeliveryForm_Click);
            this.MouseDown += new MouseEventHandler(this.form_MouseDown);
            this.MouseMove += new MouseEventHandler(this.form_MouseMove);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
