using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Mail;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace LanriLor.Tests
{
    /// <summary>
    /// Drives the program's forms from the test thread. Each step waits on its own WinForms timer
    /// for a visible form of its kind, then acts on it; steps run in the order they were given.
    /// A step that throws or waits past 20 seconds closes every open form, and each one shown after it,
    /// and fails the test.
    /// </summary>
    public static class Ui
    {
        static readonly List<Timer> steps = new List<Timer>();
        static string stuck;

        public static void When<T>(Action<T> act) where T : Form
        {
            When(f => f is T, f => act((T)f), typeof(T).Name);
        }

        public static void When(Func<Form, bool> match, Action<Form> act, string what)
        {
            Timer timer = new Timer { Interval = 50 };
            DateTime deadline = DateTime.MaxValue;
            steps.Add(timer);
            timer.Tick += (s, e) => {
                if (steps.Count == 0 || steps[0] != timer) return;
                if (deadline == DateTime.MaxValue) deadline = DateTime.Now.AddSeconds(20);
                Form form = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Visible && match(f));
                if (form == null && DateTime.Now < deadline) return;
                timer.Stop();
                steps.RemoveAt(0);
                try {
                    if (form != null) { act(form); return; }
                    stuck = stuck ?? "no " + what + " came";
                }
                catch (Exception ex) {
                    stuck = stuck ?? ex.ToString();
                }
                foreach (Timer t in steps) t.Stop();
                steps.Clear();
                foreach (Form f in Application.OpenForms.Cast<Form>().ToArray()) f.Close();
                // A window that the program shows again once its dialog is closed is closed too.
                Timer sweep = new Timer { Interval = 200 };
                sweep.Tick += (s2, e2) => {
                    if (stuck == null) sweep.Stop();
                    else foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Visible).ToArray()) f.Close();
                };
                sweep.Start();
            };
            timer.Start();
        }

        /// <summary>Presses button on the next message box and hands its text to seen.</summary>
        public static void Answer(string button, Action<string> seen = null)
        {
            When(f => f.GetType().Name == "MessageBoxForm", f => {
                if (seen != null) seen(Get<string>(f, "msgbox_text"));
                f.Controls.OfType<Button>().First(b => b.Text == button).PerformClick();
            }, "message box");
        }

        /// <summary>Fails when a step did not come or is still waiting. Collects what the
        /// program left, so that a form it did not dispose is finalized here.</summary>
        public static void Done()
        {
            string left = stuck ?? (steps.Count > 0 ? steps.Count + " steps left" : null);
            foreach (Timer t in steps) t.Stop();
            steps.Clear();
            stuck = null;
            GC.Collect();
            GC.WaitForPendingFinalizers();
            Assert.Null(left);
        }

        public static T Get<T>(object owner, string field)
        {
            for (Type type = owner.GetType(); type != null; type = type.BaseType) {
                FieldInfo info = type.GetField(field, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance);
                if (info != null) return (T)info.GetValue(owner);
            }
            throw new MissingFieldException(field);
        }

        public static object Call(object owner, string method, params object[] args)
        {
            return owner.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(owner, args);
        }

        /// <summary>Clicks a form's menu item or button.</summary>
        public static void Click(Form form, string item)
        {
            object control = Get<object>(form, item);
            if (control is ToolStripItem) ((ToolStripItem)control).PerformClick(); else ((Button)control).PerformClick();
        }

        public static void Key(listBox form, Keys key)
        {
            Call(form, "listBox1_KeyDown", null, new KeyEventArgs(key));
        }

        public static void Escape(Form form)
        {
            Call(form, "ProcessDialogKey", Keys.Escape);
        }

        public static string[] Rows(listBox form)
        {
            return Get<ListBox>(form, "listBox1").Items.Cast<object>().Select(o => o.ToString()).ToArray();
        }

        [DllImport("libc")] static extern int dup(int fd);
        [DllImport("libc")] static extern int dup2(int fd, int fd2);

        /// <summary>What act and the programs it starts write to standard error, waited for
        /// until it holds until.</summary>
        public static string StdErr(Action act, string until = "")
        {
            string file = Path.GetTempFileName();
            int saved = dup(2);
            using (FileStream stream = new FileStream(file, FileMode.Create)) {
                dup2(stream.SafeFileHandle.DangerousGetHandle().ToInt32(), 2);
                try { act(); } finally { dup2(saved, 2); }
            }
            for (int i = 0; i < 100 && !File.ReadAllText(file).Contains(until); i++) System.Threading.Thread.Sleep(50);
            return File.ReadAllText(file);
        }
    }

    /// <summary>
    /// Each test starts in a new empty folder, as the program starts in its own, with the local
    /// mail servers (mailservers.sh) emptied: users user1 and user2, password "pass". Addresses
    /// end in a letter domain, lanrilor.test, as body's address pattern wants.
    /// </summary>
    public abstract class ProgramTest : IDisposable
    {
        protected static readonly string MailDir = Environment.GetEnvironmentVariable("MAIL_DIR") ?? "/tmp/lanrilor-mail";
        protected static readonly int Pop3Port = int.Parse(Environment.GetEnvironmentVariable("POP3_PORT") ?? "1110");
        protected static readonly int SmtpPort = int.Parse(Environment.GetEnvironmentVariable("SMTP_PORT") ?? "2525");

        /// <summary>Earlier tests' folders are deleted once the new one is current: a sound that
        /// Form1.PlaySound loads late must find sound/ where it looks.</summary>
        protected ProgramTest()
        {
            string folder = Path.Combine(Path.GetTempPath(), "lanrilor-test-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(folder, "sound"));
            foreach (string file in Directory.GetFiles(Path.Combine(Form1.dir, "sound")))
                File.Copy(file, Path.Combine(folder, "sound", Path.GetFileName(file)));
            Environment.CurrentDirectory = folder;
            foreach (string old in Directory.GetDirectories(Path.GetTempPath(), "lanrilor-test-*"))
                if (old != folder) Directory.Delete(old, true);
            Directory.CreateDirectory("data");
            foreach (string user in new[] {"user1", "user2"})
                foreach (string sub in new[] {"new", "cur"})
                    foreach (string mail in Directory.GetFiles(Path.Combine(MailDir, user, sub))) File.Delete(mail);
            Form1.account = "1";
            Form1.boxName = "inbox";
            body.body_flag = "text";
            body.rep22 = null;
            listBox.indexer = 10000;
            listBox.KeyWord = "";
            receive.receive_mail = 0;
            lang.arabic();
        }

        public void Dispose()
        {
            Ui.Done();
        }

        /// <summary>Chooses entry index of the main window, as Enter on it does.</summary>
        protected static void Open(int index)
        {
            Ui.Call(new Form1(), "open", index);
        }

        /// <summary>Adds an account for user on the local servers through account setup.</summary>
        protected static void AddAccount(string user, string password = "pass")
        {
            Ui.When<setting>(s => {
                Ui.Get<TextBox>(s, "name").Text = user;
                Ui.Get<TextBox>(s, "mail").Text = user + "@lanrilor.test";
                Ui.Get<TextBox>(s, "pass").Text = password;
                Ui.Get<ComboBox>(s, "comboBox1").SelectedIndex = 4;
                Ui.Get<TextBox>(s, "user1").Text = user;
                Ui.Get<TextBox>(s, "server1").Text = "127.0.0.1";
                Ui.Get<TextBox>(s, "server2").Text = "127.0.0.1";
                Ui.Get<TextBox>(s, "port1").Text = Pop3Port.ToString();
                Ui.Get<TextBox>(s, "port2").Text = (SmtpPort + (user == "user2" ? 1 : 0)).ToString();
                Ui.Get<CheckBox>(s, "checkBox3").Checked = true;
                Ui.Click(s, "OKButton");
            });
            Open(6);
        }

        /// <summary>Sends a mail to user through the local SMTP server.</summary>
        protected static void Deliver(string user, string subject, string text, bool html = false, string attachment = null)
        {
            MailMessage message = new MailMessage(new MailAddress("sender@lanrilor.test", "Sender"), new MailAddress(user + "@lanrilor.test"));
            message.Subject = subject;
            message.Body = text;
            message.IsBodyHtml = html;
            if (attachment != null) message.Attachments.Add(new Attachment(new MemoryStream(Encoding.UTF8.GetBytes("attached " + attachment)), attachment));
            new SmtpClient("127.0.0.1", SmtpPort + (user == "user2" ? 1 : 0)).Send(message);
        }

        /// <summary>The mail file an index line names.</summary>
        protected static string Uid(string line)
        {
            return line.Substring(line.IndexOf("uid") + 3);
        }

        protected static string[] Index(string box, string account = "1")
        {
            return File.ReadAllLines("data/" + account + "/" + box + "/inbox.box");
        }

        /// <summary>Opens the selected mail of the inbox, then steps back out of it.</summary>
        protected static void InMail(Action<body> act, Action nested = null)
        {
            Ui.When<listBox>(l => Ui.Key(l, Keys.Return));
            Ui.When<body>(act);
            if (nested != null) nested();
            Ui.When<body>(Ui.Escape);
            Ui.When<listBox>(l => Ui.Key(l, Keys.Escape));
            Open(0);
        }
    }
}
