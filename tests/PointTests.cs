/*
 * Checks registration, point use and point earning against both stores: CachedPoints reads the
 * SQLite cache and ServicePoints asks the point service for store 1. A change only counts once
 * both agree and the panel has reset or shown the expected history. Some tests seed one store and
 * not the other to drive the panel down its registration or error paths.
 */
using Newtonsoft.Json.Linq;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace LanleVex.Tests
{
    /// <summary>
    /// Registration, point use and point earning through the web service stand-in.
    /// </summary>
    public class PointTests
    {
        /// <summary>
        /// SelectCustomerInfo returns JSON text in which pointScore is a string. For a number that
        /// is not cached it returns an empty string, which JObject.Parse rejects.
        /// </summary>
        private static string CachedPoints(string phone)
        {
            return (string)JObject.Parse(new SqLiteDao().SelectCustomerInfo(phone))["pointScore"];
        }

        /// <summary>
        /// The service reports pointScore as a JSON number, unlike the cache.
        /// </summary>
        private static int ServicePoints(string phone)
        {
            return (int)Ui.Post("selectPointScore", "userPhone=" + phone + "&storeSeq=1")["pointScore"];
        }

        [Fact]
        public void RegistrationTakesServiceSeqAndPointsAndCountsUp()
        {
            Ui.Run((main, panel) =>
            {
                // A member the service knows and the cache lacks, as after a cancelled fill.
                string userSeq = (string)Ui.Post("selectPointScore", "userPhone=01044445555&storeSeq=1")["userSeq"];
                // Earns 700 points on the service (variationFlag=1) while the panel's cache still
                // knows nothing of the number.
                Ui.Post("updatePointDelivery", "userPhone=01044445555&variation=700&variationFlag=1&pointType=0&storeSeq=1");
                MaskedTextBox phone = Ui.Get<MaskedTextBox>(panel, "customerPhoneMaskedTextBox");
                phone.Text = "01044445555";
                Ui.Answer("Yes");
                Ui.Raise(phone, "OnLeave");
                // Registration takes the balance from the service rather than starting at zero.
                Ui.WaitFor(() => Ui.Text(panel, "pointLabel") == "P 700");
                Assert.Equal("고객 4 명", Ui.Text(panel, "customerCountLabel"));
                // The cached userSeq must be the one the service assigned, and the count rises
                // from 3 to 4.
                Assert.Equal(userSeq, (string)JObject.Parse(new SqLiteDao().SelectCustomerInfo("01044445555"))["userSeq"]);
            });
        }

        [Fact]
        public void RegistrationFromAddressDialogLeavesPreviousCustomerAlone()
        {
            Ui.Run((main, panel) =>
            {
                MaskedTextBox phone = Ui.Get<MaskedTextBox>(panel, "customerPhoneMaskedTextBox");
                phone.Text = "01012345678";
                // A known customer is loaded first, so the test can show that registering the next
                // number does not touch it.
                phone.Text = "01033330000";
                Ui.Answer("확인", f =>
                {
                    Ui.Get<TextBox>(f, "addressTextBox").Text = "서울시 중구 1";
                    Ui.Get<TextBox>(f, "addressDetailTextBox").Text = "2층";
                });
                Ui.Answer("Yes");
                // The extra No is queued so that a second registration prompt would be answered
                // and recorded in Seen.
                Ui.Answer("No");
                Ui.Get<Button>(panel, "locationButton").PerformClick();
                Ui.WaitFor(() => Ui.Text(panel, "customerCountLabel") == "고객 4 명");
                JObject row = JObject.Parse(new SqLiteDao().SelectCustomerInfo("01033330000"));
                Assert.Equal("서울시 중구 1|2층", (string)row["userAddress"]);
                Assert.Equal((string)Ui.Post("selectPointScore", "userPhone=01033330000&storeSeq=1")["userSeq"], (string)row["userSeq"]);
                // Gives the 100 ms answerer several ticks, so any late second prompt would show up
                // before the check.
                System.Threading.Thread.Sleep(300);
                Assert.Single(Ui.Seen, "신규등록");
                // The earlier customer's address on the service is unchanged, so the new address
                // went only to the registered number.
                Assert.Equal("부산시 연제구 연산동 1|101동 202호", (string)Ui.Post("selectPointScore", "userPhone=01012345678&storeSeq=1")["userAddress"]);
            });
        }

        [Fact]
        public void PointUseWithinBalanceIsSentAboveBalanceIsRefused()
        {
            Ui.Run((main, panel) =>
            {
                MaskedTextBox phone = Ui.Get<MaskedTextBox>(panel, "customerPhoneMaskedTextBox");
                Button use = Ui.Get<Button>(panel, "useButton");
                // No customer loaded yet: the click does nothing.
                Ui.Answer("확인");
                use.PerformClick();
                // The queued 확인 was never used, so no dialog opened; it is cleared so it cannot
                // answer a later dialog.
                Assert.Empty(Ui.Seen);
                Ui.Answers.Clear();
                phone.Text = "0511234567";
                Ui.Answer("확인", f => Ui.Get<TextBox>(f, "pointTextBox").Text = "501");
                use.PerformClick();
                // 501 exceeds the balance of 500, so a notice opens, the amount resets to 0 and
                // nothing is sent.
                Assert.Equal("포인트 입력 오류", Application.OpenForms.OfType<MessageBoxForm>().Single().Text);
                Assert.Equal("0", Ui.Text(panel, "pointTextBox"));
                Assert.Equal(500, ServicePoints("0511234567"));

                Ui.Answer("확인", f => Ui.Get<TextBox>(f, "pointTextBox").Text = "200");
                use.PerformClick();
                // A successful use resets the panel, which shows as the phone box returning to its
                // bare prefix.
                Ui.WaitFor(() => phone.Text == "010-    -");
                Assert.Equal("300", CachedPoints("0511234567"));
                // The cache and the service both drop from 500 to 300.
                Assert.Equal(300, ServicePoints("0511234567"));
                phone.Text = "0511234567";
                ListView history = Ui.Get<ListView>(panel, "historyListView");
                Ui.WaitFor(() => history.Items.Count == 1);
                // The use appears in the history as -200.
                Assert.Equal("-200", history.Items[0].SubItems[1].Text);
            });
        }

        [Fact]
        public void PointEarnIsSentFailReplyShowsNotice()
        {
            Ui.Run((main, panel) =>
            {
                MaskedTextBox phone = Ui.Get<MaskedTextBox>(panel, "customerPhoneMaskedTextBox");
                Button save = Ui.Get<Button>(panel, "saveButton");
                phone.Text = "01098765432";
                Ui.Get<TextBox>(panel, "pointTextBox").Text = "50";
                Ui.Answer("Yes");
                Ui.Answer("Yes");
                save.PerformClick();
                // A second click before the reply sends nothing.
                save.PerformClick();
                Ui.WaitFor(() => phone.Text == "010-    -");
                // Only one dialog was answered, so the second click opened nothing, and the spare
                // Yes is cleared next.
                Assert.Equal(new[] { "포인트 적립" }, Ui.Seen);
                Ui.Answers.Clear();
                Assert.Equal("50", CachedPoints("01098765432"));
                // The cache and the service both hold the 50 points that were earned.
                Assert.Equal(50, ServicePoints("01098765432"));
                phone.Text = "01098765432";
                ListView history = Ui.Get<ListView>(panel, "historyListView");
                Ui.WaitFor(() => history.Items.Count == 1);
                Assert.Equal("50", history.Items[0].SubItems[1].Text);

                // A number the cache has and the service doesn't know.
                new SqLiteDao().InsertNewCustomer("999", "01000001111", "", "", "", "", "0");
                phone.Text = "01000001111";
                Ui.Answer("Yes");
                save.PerformClick();
                Ui.WaitFor(() => Application.OpenForms.OfType<MessageBoxForm>().Any());
                // The failure reply opens a notice captioned 포인트 오류.
                Assert.Equal("포인트 오류", Application.OpenForms.OfType<MessageBoxForm>().Single().Text);
            });
        }
    }
}
