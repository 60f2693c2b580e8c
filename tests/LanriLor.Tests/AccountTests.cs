/*
 * Tests account setup. Each test queues Ui steps before the call that shows the setting form
 * (main.Show, Open(6) to add, Open(7) to edit), so the steps run while that form is open. Results
 * are captured inside the steps and asserted only after the call returns. Each test checks what
 * the form leaves in data/<number>/setting.config and in the "main account" key of the
 * executable's configuration. Every test starts from the empty data folder that ProgramTest makes.
 */
using System.Configuration;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace LanriLor.Tests
{
    public class AccountTests : ProgramTest
    {
        [Fact]
        public void Start_with_no_account_opens_account_setup_in_the_language_setting()
        {
            Form1 main = new Form1();
            // Form1.setflag is static, so it is read inside the step while the setting form is
            // still open.
            string flag = null;
            // With no account folder under data, showing the main window opens account setup
            // first; this step records the flag and escapes it.
            Ui.When<setting>(s => { flag = Form1.setflag; Ui.Escape(s); });
            main.Show();
            Assert.Equal("add", flag);
            Assert.True(Directory.Exists("data"));
            // The expected title is in Arabic because the ProgramTest constructor calls
            // lang.arabic().
            Assert.Equal("LanriLor القائمة الرئيسية", main.Text);
            Ui.Escape(main);
            Assert.True(main.IsDisposed);
        }

        [Fact]
        public void Add_account_makes_its_four_boxes_and_a_preset_domain_can_become_the_main_account()
        {
            // On an empty data folder the first account gets number 1, and each of its four box
            // folders starts with an empty inbox.box index.
            AddAccount("user1");
            foreach (string box in new[] {"inbox", "outbox", "draftbox", "resyclebox"})
                Assert.Empty(Index(box));
            Settings.LoadFromXmlFile("data/1/setting.config");
            // Flags such as ssl1 and delete are stored as the strings "false" and "true", not as
            // bools.
            Assert.Equal(new object[] {"user1", "127.0.0.1", Pop3Port, SmtpPort, "false", "true"},
                new object[] {Settings.Instance.userName, Settings.Instance.inCommingServer, Settings.Instance.inCommingPort, Settings.Instance.outCommingPort, Settings.Instance.ssl1, Settings.Instance.delete});

            // Only the address and checkBox4 are filled; the gmail.com domain alone must fill in
            // the server names, port 995 and SSL.
            Ui.When<setting>(s => {
                Ui.Get<TextBox>(s, "mail").Text = "someone@gmail.com";
                Ui.Get<CheckBox>(s, "checkBox4").Checked = true;
                Ui.Click(s, "OKButton");
            });
            // The try/finally sets "main account" back to "1", because the executable's
            // configuration lies outside the per-test folder and later tests read it.
            try {
                Open(6);
                Settings.LoadFromXmlFile("data/2/setting.config");
                // The user name is the part of the address before "@".
                Assert.Equal(new object[] {"someone", "pop.gmail.com", 995, "smtp.gmail.com", "true"},
                    new object[] {Settings.Instance.userName, Settings.Instance.inCommingServer, Settings.Instance.inCommingPort, Settings.Instance.outCommingServer, Settings.Instance.ssl2});
                Assert.Equal("2", ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None).AppSettings.Settings["main account"].Value);
            }
            finally {
                Configuration config = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
                config.AppSettings.Settings["main account"].Value = "1";
                config.Save();
            }
        }

        [Fact]
        public void Account_setup_shows_each_field_apart_and_keeps_the_window_on_a_port_that_is_no_number()
        {
            string[] overlaps = null;
            string told = null;
            Ui.When<setting>(s => {
                // This is the same choice AddAccount makes; the overlap check runs after it, so
                // the fields this choice shows are included.
                Ui.Get<ComboBox>(s, "comboBox1").SelectedIndex = 4;
                Control[] shown = s.Controls.Cast<Control>().Where(c => c.Visible).ToArray();
                // Each overlapping pair is listed twice, as a/b and b/a, so any overlap makes the
                // array non-empty.
                overlaps = shown.SelectMany(a => shown.Where(b => a != b && a.Bounds.IntersectsWith(b.Bounds)).Select(b => a.Name + "/" + b.Name)).ToArray();
                // An empty receive port makes OK show a message and leaves the form open, which
                // the next setting step then escapes.
                Ui.Get<TextBox>(s, "port1").Text = "";
                Ui.Click(s, "OKButton");
            });
            Ui.Answer("OK", text => told = text);
            Ui.When<setting>(Ui.Escape);
            Open(6);
            Assert.Empty(overlaps);
            Assert.Equal("رقم خادم الإستقبال", told);
            // A setup that was left without saving creates no account folder.
            Assert.Empty(Directory.GetDirectories("data"));
        }

        [Fact]
        public void A_new_account_takes_a_number_that_no_account_folder_holds()
        {
            AddAccount("user1");
            // After the move, folder 1 is free and folder 2 is taken. The next account gets 3: it
            // takes neither the count of folders plus one (2) nor the lowest free number (1).
            Directory.Move("data/1", "data/2");
            AddAccount("user2");
            Settings.LoadFromXmlFile("data/2/setting.config");
            Assert.Equal("user1", Settings.Instance.userName);
            Settings.LoadFromXmlFile("data/3/setting.config");
            Assert.Equal("user2", Settings.Instance.userName);
        }

        [Fact]
        public void Escape_in_account_setup_with_fields_filled_asks_before_closing()
        {
            string asked = null;
            setting form = null;
            // A filled name field makes Escape ask before closing. Answering No keeps the same
            // form open, which the next step checks with Assert.Same.
            Ui.When<setting>(s => { form = s; Ui.Get<TextBox>(s, "name").Text = "me"; Ui.Escape(s); });
            Ui.Answer("No", text => asked = text);
            Ui.When<setting>(s => { Assert.Same(form, s); Ui.Escape(s); });
            Ui.Answer("Yes");
            Open(6);
            Assert.Equal("هل ترغب في إلغاء الأمر والذهاب إلى الصفحة السابقة?", asked);
            // Even after a field was filled, cancelling leaves no account folder.
            Assert.Empty(Directory.GetDirectories("data"));
        }

        [Fact]
        public void Edit_account_fills_the_fields_from_its_settings_and_saves_them_back()
        {
            AddAccount("user1");
            string shown = null;
            Ui.When<setting>(s => {
                // Edit opens with the fields already filled from the saved settings: the user name
                // and the POP3 port that AddAccount set.
                shown = Ui.Get<TextBox>(s, "user1").Text + " " + Ui.Get<TextBox>(s, "port1").Text;
                Ui.Get<TextBox>(s, "server2").Text = "localhost";
                Ui.Click(s, "OKButton");
            });
            Open(7);
            Assert.Equal("user1 " + Pop3Port, shown);
            Settings.LoadFromXmlFile("data/1/setting.config");
            Assert.Equal("localhost", Settings.Instance.outCommingServer);
            // Only server2 was changed, so delete must come back as it was saved and not be reset
            // by the edit.
            Assert.Equal("true", Settings.Instance.delete);
        }
    }
}
