using Newtonsoft.Json.Linq;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace LanleVex.Tests
{
    /// <summary>
    /// Runs the program as Program.Main joins it, MainForm with its panel, on a UI thread of its
    /// own, against stubs/point_server.py started once for the run. Modal dialogs are answered by
    /// the button texts queued with Answer; the captions of the dialogs answered land in Seen.
    /// </summary>
    public static class Ui
    {
        public const int CallPort = 18766;
        public static readonly string Url = "http://127.0.0.1:18765/";
        public static readonly Queue<Tuple<string, Action<Form>>> Answers = new Queue<Tuple<string, Action<Form>>>();
        public static readonly List<string> Seen = new List<string>();
        private static readonly Process server;
        private static readonly BlockingCollection<Action> work = new BlockingCollection<Action>();

        static Ui()
        {
            string stub = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", "..", "..", "stubs", "point_server.py");
            server = Process.Start(new ProcessStartInfo("python3", "\"" + stub + "\" 18765") { UseShellExecute = false });
            AppDomain.CurrentDomain.DomainUnload += (s, e) => server.Kill();
            File.Delete(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "LanleVex.db"));
            AppSettings.AddUpdateAppSettings("urlStrs", Url);
            AppSettings.AddUpdateAppSettings("callPort", CallPort.ToString());
            Thread ui = new Thread(() =>
            {
                SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
                System.Windows.Forms.Timer answerer = new System.Windows.Forms.Timer { Interval = 100 };
                answerer.Tick += (s, e) => AnswerDialog();
                answerer.Start();
                foreach (Action a in work.GetConsumingEnumerable()) a();
            });
            ui.IsBackground = true;
            ui.SetApartmentState(ApartmentState.STA);
            ui.Start();
            Thread.Sleep(1000);
        }

        /// <summary>
        /// The next dialog that has this button gets fill run on it, then the button clicked.
        /// </summary>
        public static void Answer(string button, Action<Form> fill = null)
        {
            Answers.Enqueue(Tuple.Create(button, fill ?? (f => { })));
        }

        /// <summary>
        /// Starts MainForm with these settings (key, value, ...) written first and restored after.
        /// </summary>
        public static void Run(Action<MainForm, DeliveryForm> body, params string[] settings)
        {
            string[] saved = new string[settings.Length];
            for (int i = 0; i < settings.Length; i += 2)
            {
                saved[i + 1] = AppSettings.selectAppSettings(settings[i]);
                AppSettings.AddUpdateAppSettings(settings[i], settings[i + 1]);
            }
            Seen.Clear();
            Exception error = null;
            ManualResetEvent done = new ManualResetEvent(false);
            work.Add(() =>
            {
                try
                {
                    using (MainForm main = new MainForm())
                    {
                        main.Show();
                        DeliveryForm panel = Get<DeliveryForm>(main, "deliveryForm");
                        WaitFor(() => Get<int>(panel, "execCount") == 1);
                        body(main, panel);
                    }
                }
                catch (Exception ex)
                {
                    error = ex;
                }
                foreach (Form f in Application.OpenForms.Cast<Form>().ToList()) f.Dispose();
                done.Set();
            });
            Assert.True(done.WaitOne(60000), "UI thread hung after the dialogs " + string.Join(",", Seen));
            Answers.Clear();
            for (int i = 0; i < settings.Length; i += 2)
            {
                AppSettings.AddUpdateAppSettings(settings[i], saved[i + 1]);
            }
            if (error != null) ExceptionDispatchInfo.Capture(error).Throw();
        }

        private static void AnswerDialog()
        {
            if (Answers.Count == 0) return;
            foreach (Form f in Application.OpenForms.Cast<Form>().Reverse().ToList())
            {
                Button b = Controls(f).OfType<Button>().FirstOrDefault(c => c.Text == Answers.Peek().Item1);
                if (b != null && f.Visible)
                {
                    Seen.Add(f.Text);
                    Answers.Dequeue().Item2(f);
                    b.PerformClick();
                    return;
                }
            }
        }

        private static IEnumerable<Control> Controls(Control c)
        {
            return c.Controls.Cast<Control>().SelectMany(x => new[] { x }.Concat(Controls(x)));
        }

        /// <summary>
        /// Pumps the UI thread's messages until done holds, for up to ten seconds.
        /// </summary>
        public static void WaitFor(Func<bool> done)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (!done())
            {
                Assert.True(watch.ElapsedMilliseconds < 10000, "timed out");
                Application.DoEvents();
                Thread.Sleep(20);
            }
        }

        /// <summary>
        /// Sends call events to MainForm's call port, one JSON object a line, as the caller-ID
        /// device does.
        /// </summary>
        public static void Ring(params string[] events)
        {
            using (TcpClient client = new TcpClient("127.0.0.1", CallPort))
            {
                byte[] bytes = Encoding.UTF8.GetBytes(string.Join("\n", events) + "\n");
                client.GetStream().Write(bytes, 0, bytes.Length);
            }
        }

        /// <summary>
        /// Asks the web service stand-in directly, as the shop's other clients would.
        /// </summary>
        public static JObject Post(string method, string body)
        {
            using (WebClient web = new WebClient())
            {
                web.Headers[HttpRequestHeader.ContentType] = "application/x-www-form-urlencoded";
                web.Encoding = Encoding.UTF8;
                return JObject.Parse(web.UploadString(Url + method, body));
            }
        }

        public static T Get<T>(object o, string field)
        {
            return (T)o.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(o);
        }

        public static string Text(object o, string control)
        {
            return Get<Control>(o, control).Text;
        }

        /// <summary>
        /// Raises a control's event, such as OnLeave, as the user's action would.
        /// </summary>
        public static void Raise(Control c, string onEvent, EventArgs e = null)
        {
            typeof(Control).GetMethod(onEvent, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(c, new object[] { e ?? EventArgs.Empty });
        }
    }
}
