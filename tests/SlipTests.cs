/*
 * Checks three delivery-panel cases: the registration prompt after the panel is hidden and
 * reopened, plus and minus on amounts past 999 and down to 0, and a stored customer count of zero.
 */
using System.Windows.Forms;
using Xunit;

namespace LanleVex.Tests
{
    /// <summary>
    /// The three slips in DeliveryForm, each on the path that failed.
    /// </summary>
    public class SlipTests
    {
        [Fact]
        public void MemoLeaveAfterHideOffersRegistrationOnce()
        {
            Ui.Run((main, panel) =>
            {
                Ui.Get<Button>(panel, "hideButton").PerformClick();
                Ui.Get<Button>(main, "deliveryButton").PerformClick();
                // The number is typed after the panel has been hidden and reopened from the main
                // form.
                Ui.Get<MaskedTextBox>(panel, "customerPhoneMaskedTextBox").Text = "01066667777";
                TextBox memo = Ui.Get<TextBox>(panel, "memoTextBox");
                memo.Text = "초인종 누르지 마세요";
                Ui.Answer("No");
                // Two No answers are queued so that a repeated prompt on the memo's leave would be
                // answered and show up in Seen.
                Ui.Answer("No");
                Ui.Raise(memo, "OnLeave");
                Assert.Equal(new[] { "신규등록" }, Ui.Seen);
            });
        }

        [Fact]
        public void AmountStaysPlainNumberPast999AndDownToZero()
        {
            Ui.Run((main, panel) =>
            {
                TextBox amount = Ui.Get<TextBox>(panel, "pointTextBox");
                Button plus = Ui.Get<Button>(panel, "plusButton");
                amount.Text = "999";
                plus.PerformClick();
                plus.PerformClick();
                // Two clicks from 999 give 1001 with no thousands separator, so the box keeps a
                // plain number.
                Assert.Equal("1001", amount.Text);
                amount.Text = "1";
                Ui.Get<Button>(panel, "minusButton").PerformClick();
                Assert.Equal("0", amount.Text);
                plus.PerformClick();
                // From 1, minus reaches 0 and plus then climbs back to 1.
                Assert.Equal("1", amount.Text);
            });
        }

        [Fact]
        public void ZeroCustomerCountShowsZeroAndCountsUpOnRegistration()
        {
            Ui.Run((main, panel) =>
            {
                // With the customerCount setting at 0 for this run, the label starts at zero.
                Assert.Equal("고객 0 명", Ui.Text(panel, "customerCountLabel"));
                MaskedTextBox phone = Ui.Get<MaskedTextBox>(panel, "customerPhoneMaskedTextBox");
                phone.Text = "01055550000";
                Ui.Answer("Yes");
                Ui.Raise(phone, "OnLeave");
                // A successful registration raises the count from 0 to 1.
                Ui.WaitFor(() => Ui.Text(panel, "customerCountLabel") == "고객 1 명");
            }, "customerCount", "0");
        }
    }
}
