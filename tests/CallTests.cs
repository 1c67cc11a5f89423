/*
 * Sends caller-ID events to MainForm's call port and checks how the delivery panel's call list,
 * status column and customer fields respond. Call builds one event line, and Ui.Ring sends one or
 * more such lines over a single connection. Each test body runs on Ui's UI thread, so WaitFor has
 * to pump messages before the effects of the socket data can be asserted.
 */
using System.Data.SQLite;
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace LanleVex.Tests
{
    /// <summary>
    /// Call events from the caller-ID device reach the call list through MainForm's call port.
    /// </summary>
    public class CallTests
    {
        /// <summary>
        /// Built by plain concatenation with no escaping, so commander and phone must not contain
        /// quotes. The fixed timestamp is what RingShowsPanelAddsRowAndLoadsNumber expects to see
        /// reformatted in the first column.
        /// </summary>
        private static string Call(string commander, int seq, string phone)
        {
            return "{\"commander\":\"" + commander + "\",\"seq\":" + seq + ",\"phone\":\"" + phone + "\",\"date\":\"2026-12-13 09:05:07\",\"flag\":true}";
        }

        [Fact]
        public void RingShowsPanelAddsRowAndLoadsNumber()
        {
            Ui.Run((main, panel) =>
            {
                // The panel is hidden first so that the assertion below shows the ring made it
                // visible again.
                Ui.Get<Button>(panel, "hideButton").PerformClick();
                ListView calls = Ui.Get<ListView>(panel, "phoneListView");
                // 01012345678 is a number the start-up fill puts in the cache, so the ring can
                // load a known customer.
                Ui.Ring(Call("I", 101, "01012345678"));
                Ui.WaitFor(() => Ui.Text(panel, "customerNameLabel") == "김철수");
                Assert.True(panel.Visible);
                // The new row holds the reformatted time, the phone as sent, and the initial
                // status 미처리.
                Assert.Equal(new[] { "12/13 09:05:07", "01012345678", "미처리" }, new[] { calls.Items[0].SubItems[0].Text, calls.Items[0].SubItems[1].Text, calls.Items[0].SubItems[2].Text });
            });
        }

        [Fact]
        public void UnknownRingIsOfferedRegistration()
        {
            Ui.Run((main, panel) =>
            {
                MaskedTextBox phone = Ui.Get<MaskedTextBox>(panel, "customerPhoneMaskedTextBox");
                Ui.Ring(Call("I", 201, "01080808080"));
                Ui.WaitFor(() => phone.Text == "010-8080-8080");
                // Under Xvfb no window is active, so the TAB that SendKeys sends reaches no box;
                // the user's leaving it is raised here.
                Ui.Answer("No");
                // The answer is queued before the leave is raised, because the registration prompt
                // is modal and Raise does not return until the answerer's timer has clicked No
                // inside the dialog's own loop.
                Ui.Raise(phone, "OnLeave");
                // Exactly one caption means the registration prompt was the only dialog answered.
                Assert.Equal(new[] { "신규등록" }, Ui.Seen);
            });
        }

        [Fact]
        public void StatesChangeOnlyTheirOwnRow()
        {
            Ui.Run((main, panel) =>
            {
                ListView calls = Ui.Get<ListView>(panel, "phoneListView");
                Ui.Ring(Call("I", 301, "01012345678"), Call("I", 302, "0511234567"), Call("S", 301, "01012345678"));
                // Seq 301 ends up at index 1 behind 302, so each new ring is inserted at the top,
                // and S moves only its own row to 통화중.
                Ui.WaitFor(() => calls.Items.Count == 2 && calls.Items[1].SubItems[2].Text == "통화중");
                Ui.Ring(Call("A", 301, "01012345678"));
                // An A event for 301 turns that row to 미수신.
                Ui.WaitFor(() => calls.Items[1].SubItems[2].Text == "미수신");
                // An A event for seq 999 matches no row and must change nothing; the E event then
                // marks 301 as 완료.
                Ui.Ring(Call("A", 999, "01099999999"), Call("E", 301, "01012345678"));
                Ui.WaitFor(() => calls.Items[1].SubItems[2].Text == "완료");
                // Row 302 received no further events, so it keeps its initial status.
                Assert.Equal("미처리", calls.Items[0].SubItems[2].Text);
            });
        }

        [Fact]
        public void ClickedRowIsHandledAndLoaded()
        {
            Ui.Run((main, panel) =>
            {
                ListView calls = Ui.Get<ListView>(panel, "phoneListView");
                MaskedTextBox phone = Ui.Get<MaskedTextBox>(panel, "customerPhoneMaskedTextBox");
                phone.Text = "01012345678";
                Ui.Ring(Call("I", 401, "0511234567"));
                Ui.WaitFor(() => calls.Items.Count == 1);
                // With a number already typed into the box, the ring adds a row but leaves the box
                // unchanged.
                Assert.Equal("010-1234-5678", phone.Text);

                Ui.Answer("Yes");
                // Setting Focused and Selected from code triggers the list's selection handling,
                // which opens the dialog captioned 통화내역; the queued Yes answers it.
                calls.Items[0].Focused = true;
                calls.Items[0].Selected = true;
                // The row's ten-digit number is loaded into the mask, which displays it as
                // 051-1234-567.
                Ui.WaitFor(() => phone.Text == "051-1234-567");
                Assert.Equal(new[] { "통화내역" }, Ui.Seen);
                Assert.Equal("완료", calls.Items[0].SubItems[2].Text);
                using (SQLiteConnection conn = new SQLiteConnection("Data Source=" + Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, "LanleVex.db")))
                {
                    conn.Open();
                    // The event arrived with flag true, and handling the row stores 0. SQLite
                    // returns integers as long, hence 0L.
                    Assert.Equal(0L, new SQLiteCommand("SELECT flag FROM calls WHERE seq = 401", conn).ExecuteScalar());
                }
            });
        }
    }
}
