/*
 * Exercises the delivery panel's own jobs: the start-up fill from the point service into the
 * SQLite cache, lookups as a number is typed, memo and address edits, the amount box, settings
 * kept across starts, and closing. Some tests pass settings to Ui.Run that point urlStrs at a
 * listener that never answers or at a closed port, and Run restores them afterwards. Dialogs are
 * answered by queuing Answer before the action that opens them. Settings changed from inside the
 * panel are not restored, so they carry over to later runs.
 */
using Newtonsoft.Json.Linq;
using System.Drawing;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Windows.Forms;
using Xunit;

namespace LanleVex.Tests
{
    /// <summary>
    /// The panel's local jobs, run through MainForm as Program.Main starts it.
    /// </summary>
    public class PanelTests
    {
        [Fact]
        public void StartShowsStoreAndFillsCacheFromService()
        {
            Ui.Run((main, panel) =>
            {
                // After a normal start the panel is shown, the store name and customer count are
                // loaded, and the cache already holds customers from the service.
                Assert.True(panel.Visible);
                Assert.Equal("우리통닭", Ui.Text(panel, "storeLabel"));
                Assert.Equal("고객 3 명", Ui.Text(panel, "customerCountLabel"));
                Assert.Equal("이영희", (string)JObject.Parse(new SqLiteDao().SelectCustomerInfo("0511234567"))["userName"]);
            });
        }

        [Fact]
        public void CancelledFillHidesPanelUntilDeliveryButton()
        {
            // Port 0 picks a free port. The listener accepts connections but never replies, so the
            // start-up fill waits until its dialog is cancelled.
            TcpListener silent = new TcpListener(IPAddress.Loopback, 0);
            silent.Start();
            // Queued before Run because the fill dialog opens while MainForm is starting, before
            // the body runs.
            Ui.Answer("취소");
            Ui.Run((main, panel) =>
            {
                // A cancelled fill leaves the panel hidden; only the main form's delivery button
                // brings it back.
                Assert.False(panel.Visible);
                Ui.Get<Button>(main, "deliveryButton").PerformClick();
                Assert.True(panel.Visible);
            }, "urlStrs", "http://127.0.0.1:" + ((IPEndPoint)silent.LocalEndpoint).Port + "/");
            // Stopped only after Run has returned, so the listener stays open for the whole run.
            silent.Stop();
        }

        [Fact]
        public void UnreachableServiceShowsNoticeOnStartAndOnRegistration()
        {
            Ui.Run((main, panel) =>
            {
                Assert.True(panel.Visible);
                // Nothing listens on loopback port 1, so the start-up request fails. The notice is
                // still open once the body starts, which means it does not block start-up.
                MessageBoxForm notice = Application.OpenForms.OfType<MessageBoxForm>().Single();
                Assert.Equal("인터넷 연결오류", notice.Text);
                // Closed here so that Single below finds only the notice raised by the
                // registration attempt.
                notice.Close();

                MaskedTextBox phone = Ui.Get<MaskedTextBox>(panel, "customerPhoneMaskedTextBox");
                phone.Text = "01012120000";
                Ui.Answer("Yes");
                Ui.Raise(phone, "OnLeave");
                // The registration request fails off the UI thread, so its notice can only be
                // waited for.
                Ui.WaitFor(() => Application.OpenForms.OfType<MessageBoxForm>().Any());
                Assert.Equal("인터넷 연결오류", Application.OpenForms.OfType<MessageBoxForm>().Single().Text);
                Assert.Equal("고객 3 명", Ui.Text(panel, "customerCountLabel"));
                // The failed registration leaves the count unchanged, and SelectCustomerInfo
                // returns an empty string for a number that is not cached.
                Assert.Equal("", new SqLiteDao().SelectCustomerInfo("01012120000"));
            }, "urlStrs", "http://127.0.0.1:1/");
        }

        [Fact]
        public void LookUpShowsCachedCustomerAndHistoryUnknownLeavesPlaceholders()
        {
            Ui.Run((main, panel) =>
            {
                SqLiteDao dao = new SqLiteDao();
                // The two rows belong to user 101, whose history is shown for 01012345678. Flag 1
                // shows as a positive amount and flag 0 as a negative one.
                dao.InsertNewPointHistory("101", "1", "1500", "2026-01-01 10:00:00.0");
                dao.InsertNewPointHistory("101", "0", "300", "2026-01-02 10:00:00.0");
                MaskedTextBox phone = Ui.Get<MaskedTextBox>(panel, "customerPhoneMaskedTextBox");
                ListView history = Ui.Get<ListView>(panel, "historyListView");
                phone.Text = "01012345678";
                // Only the history is loaded asynchronously; the labels checked below are already
                // set by then.
                Ui.WaitFor(() => history.Items.Count == 2);
                Assert.Equal("김철수", Ui.Text(panel, "customerNameLabel"));
                Assert.Equal("부산시 연제구 연산동 1", Ui.Text(panel, "customerAddressLabel"));
                Assert.Equal("101동 202호", Ui.Text(panel, "customerAddressDetailLabel"));
                // The balance is shown with a P prefix and a thousands separator.
                Assert.Equal("P 1,234", Ui.Text(panel, "pointLabel"));
                // The later-dated use comes first, shown as a negative amount in red; the earn
                // follows as 1,500.
                Assert.Equal("-300", history.Items[0].SubItems[1].Text);
                Assert.Equal(Color.FromArgb(245, 123, 123), history.Items[0].ForeColor);
                Assert.Equal("1,500", history.Items[1].SubItems[1].Text);
                phone.Text = "0511234567";
                // No wait is needed here, because the name is replaced while the Text assignment
                // runs.
                Assert.Equal("이영희", Ui.Text(panel, "customerNameLabel"));

                // A nine-digit partial number and a complete number that is not cached both leave
                // the placeholders, and the point label shows a bare P.
                foreach (string number in new[] { "010123456", "0109999888" })
                {
                    phone.Text = number;
                    Assert.Equal("", Ui.Text(panel, "customerNameLabel"));
                    Assert.Equal("주소를 입력해주세요.", Ui.Text(panel, "customerAddressLabel"));
                    Assert.Equal("P", Ui.Text(panel, "pointLabel"));
                }
                phone.Text = "010";
            });
        }

        [Fact]
        public void MemoLeftIsStoredAndEmptiedMemoGetsPlaceholder()
        {
            Ui.Run((main, panel) =>
            {
                MaskedTextBox phone = Ui.Get<MaskedTextBox>(panel, "customerPhoneMaskedTextBox");
                TextBox memo = Ui.Get<TextBox>(panel, "memoTextBox");
                phone.Text = "01012345678";
                // Entering the memo is raised before editing, as the user would click into it, and
                // leaving it is what stores the memo.
                Ui.Raise(memo, "OnEnter");
                memo.Text = "뒷문 사용";
                Ui.Raise(memo, "OnLeave");
                phone.Text = "010";
                // Switching to a partial number and back reloads the customer from the cache,
                // which shows the memo was stored.
                phone.Text = "01012345678";
                Assert.Equal("뒷문 사용", memo.Text);

                memo.Text = "";
                Ui.Raise(memo, "OnLeave");
                // A memo emptied and left gets its placeholder back.
                Assert.Equal("메모를 입력해주세요.", memo.Text);
            });
        }

        [Fact]
        public void AddressDialogOkStoresMainAndDetailCancelChangesNothing()
        {
            Ui.Run((main, panel) =>
            {
                Ui.Get<MaskedTextBox>(panel, "customerPhoneMaskedTextBox").Text = "0511234567";
                Button location = Ui.Get<Button>(panel, "locationButton");
                // The fill sets both boxes in the address dialog before 확인 is clicked.
                Ui.Answer("확인", f =>
                {
                    Ui.Get<TextBox>(f, "addressTextBox").Text = "부산시 수영구 광안동 9";
                    Ui.Get<TextBox>(f, "addressDetailTextBox").Text = "3층";
                });
                location.PerformClick();
                // The cache keeps the main address and the detail in one field, joined by a
                // vertical bar.
                Assert.Equal("부산시 수영구 광안동 9|3층", (string)JObject.Parse(new SqLiteDao().SelectCustomerInfo("0511234567"))["userAddress"]);
                // The service update is asynchronous, so it is polled until the joined address
                // arrives.
                Ui.WaitFor(() => (string)Ui.Post("selectPointScore", "userPhone=0511234567&storeSeq=1")["userAddress"] == "부산시 수영구 광안동 9|3층");

                Ui.Answer("취소", f => Ui.Get<TextBox>(f, "addressTextBox").Text = "바뀌면 안 됨");
                location.PerformClick();
                // After cancel the label still shows only the part before the bar, and the cached
                // value is unchanged.
                Assert.Equal("부산시 수영구 광안동 9", Ui.Text(panel, "customerAddressLabel"));
                Assert.Equal("부산시 수영구 광안동 9|3층", (string)JObject.Parse(new SqLiteDao().SelectCustomerInfo("0511234567"))["userAddress"]);
            });
        }

        [Fact]
        public void AmountStaysWithinZeroAnd9999AndTakesDigitsOnly()
        {
            Ui.Run((main, panel) =>
            {
                TextBox amount = Ui.Get<TextBox>(panel, "pointTextBox");
                Button plus = Ui.Get<Button>(panel, "plusButton");
                Button minus = Ui.Get<Button>(panel, "minusButton");
                plus.PerformClick();
                // The box starts at 1, so one plus gives 2.
                Assert.Equal("2", amount.Text);
                amount.Text = "9999";
                plus.PerformClick();
                // Plus stops at 9999 and minus at 0.
                Assert.Equal("9999", amount.Text);
                amount.Text = "0";
                minus.PerformClick();
                Assert.Equal("0", amount.Text);
                // Emptied with Backspace, the amount counts as 0.
                amount.Text = "";
                plus.PerformClick();
                Assert.Equal("1", amount.Text);

                KeyPressEventArgs letter = new KeyPressEventArgs('a');
                KeyPressEventArgs digit = new KeyPressEventArgs('5');
                Ui.Raise(amount, "OnKeyPress", letter);
                Ui.Raise(amount, "OnKeyPress", digit);
                // The key-press handler marks a letter as handled so it is rejected, and lets a
                // digit through.
                Assert.True(letter.Handled);
                Assert.False(digit.Handled);
            });
        }

        [Fact]
        public void TopMostCheckIsKeptAcrossStarts()
        {
            Ui.Run((main, panel) =>
            {
                Ui.Get<CheckBox>(panel, "checkTopMost").Checked = false;
                // Unchecking the box drops TopMost at once.
                Assert.False(panel.TopMost);
            });
            Ui.Run((main, panel) =>
            {
                CheckBox check = Ui.Get<CheckBox>(panel, "checkTopMost");
                // The second run starts unchecked, so the choice was stored in settings that Run
                // does not restore.
                Assert.False(check.Checked);
                Assert.False(panel.TopMost);
                // Checking it again stores true, which leaves the setting as the other tests
                // expect it.
                check.Checked = true;
                Assert.True(panel.TopMost);
                Assert.Equal("true", AppSettings.selectAppSettings("deliveryTopMost"));
            });
        }

        [Fact]
        public void DraggedPanelOpensAtItsNewPlaceNextStart()
        {
            // Declared outside both runs so the second run can compare against the first.
            Point moved = Point.Empty;
            Ui.Run((main, panel) =>
            {
                moved = new Point(panel.Left + 30, panel.Top + 20);
                Ui.Raise(panel, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 10, 10, 0));
                // Pressing at (10,10) and moving to (40,30) with the left button held moves the
                // panel by (30,20).
                Ui.Raise(panel, "OnMouseMove", new MouseEventArgs(MouseButtons.Left, 0, 40, 30, 0));
                Assert.Equal(moved, panel.Location);
            });
            Ui.Run((main, panel) => Assert.Equal(moved, panel.Location));
        }

        [Fact]
        public void CloseButtonResetsAndHidesPanel()
        {
            Ui.Run((main, panel) =>
            {
                MaskedTextBox phone = Ui.Get<MaskedTextBox>(panel, "customerPhoneMaskedTextBox");
                phone.Text = "01012345678";
                Ui.Get<Button>(panel, "hideButton").PerformClick();
                Assert.False(panel.Visible);
                Assert.Equal("", Ui.Text(panel, "customerNameLabel"));
                // Closing clears the customer and resets the box to the 010 prefix, with the
                // mask's blanks showing.
                Assert.Equal("010-    -", phone.Text);
            });
        }
    }
}
