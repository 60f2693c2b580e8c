/*
 * Tests receiving: Open(4) receives for account 1 and Open(5) for all accounts. New mails are
 * stored as index lines, .mb files and attachment folders. Counts are reported on standard error,
 * caught by Ui.StdErr, as "NVDA:" speech lines or as "MCI play" sound lines. It also tests how
 * number_reader turns a number into a row of sound clips.
 */
using System;
using System.IO;
using System.Linq;
using Xunit;

namespace LanriLor.Tests
{
    public class ReceiveTests : ProgramTest
    {
        [Fact]
        public void Receive_stores_each_new_mail_its_index_line_and_attachments_and_speaks_the_count()
        {
            AddAccount("user1");
            Deliver("user1", "hello", "first line", attachment: "notes.txt");
            string spoken = Ui.StdErr(() => Open(4));
            string line = Index("inbox").Single();
            // An index line starts with the unread flag, three tabs, the attachment mark, a space,
            // then lang.subject and the subject.
            Assert.StartsWith(lang.flag + "\t\t\t" + lang.attachement + " " + lang.subject + "hello", line);
            // The uid names a file; without its extension it also names the mail's .mb file and
            // its attachment folder, where the first attachment lies under "1".
            string stamp = Path.GetFileNameWithoutExtension(Uid(line));
            Assert.Contains("first line", File.ReadAllText("data/1/inbox/" + stamp + ".mb"));
            Assert.Equal("attached notes.txt", File.ReadAllText("data/1/inbox/" + stamp + "/1/notes.txt"));
            Assert.Contains("NVDA: " + lang.mail_no2 + "1" + lang.mail_no3, spoken);
            // The receive left no mail in the server's cur or new folder for user1.
            Assert.Empty(Directory.GetFiles(MailDir + "/user1/cur").Concat(Directory.GetFiles(MailDir + "/user1/new")));
        }

        [Fact]
        public void Receive_tells_of_no_new_mail_and_of_a_refused_logon()
        {
            AddAccount("user1");
            Assert.Contains("NVDA: " + lang.mail_no1, Ui.StdErr(() => Open(4)));
            Assert.Empty(Index("inbox"));

            // Open(7) saves a wrong password for account 1, so the next receive is refused and
            // shows receive_error1.
            Ui.When<setting>(s => { Ui.Get<System.Windows.Forms.TextBox>(s, "pass").Text = "wrong"; Ui.Click(s, "OKButton"); });
            Open(7);
            string told = null;
            Ui.Answer("OK", text => told = text);
            Open(4);
            Assert.Equal(lang.receive_error1, told);
        }

        [Fact]
        public void Receive_for_all_accounts_puts_each_mail_in_its_own_account()
        {
            AddAccount("user1");
            AddAccount("user2");
            // AddAccount and Deliver both use SmtpPort + 1 for user2, so each mail reaches its own
            // server.
            Deliver("user1", "for one", "text one");
            Deliver("user2", "for two", "text two", attachment: "two.txt");
            Open(5);
            Assert.Contains("for one", Index("inbox", "1").Single());
            string line = Index("inbox", "2").Single();
            Assert.Contains("for two", line);
            string stamp = Path.GetFileNameWithoutExtension(Uid(line));
            Assert.Contains("text two", File.ReadAllText("data/2/inbox/" + stamp + ".mb"));
            Assert.True(File.Exists("data/2/inbox/" + stamp + "/1/two.txt"));
            // Account 1 holds only the index and one more entry, the .mb file of its mail, because
            // its mail has no attachment folder.
            Assert.Single(Directory.GetFileSystemEntries("data/1/inbox"), e => !e.EndsWith("inbox.box"));
        }

        [Fact]
        public void Receive_plays_the_count_when_NVDA_is_not_running()
        {
            AddAccount("user1");
            for (int i = 0; i < 3; i++) Deliver("user1", "mail " + i, "text");
            // With NVDA_STANDIN set to "off", the count of 3 is played as sound/3.mp3 and nothing
            // is spoken. The finally block clears the variable so later tests speak again.
            Environment.SetEnvironmentVariable("NVDA_STANDIN", "off");
            string heard;
            try { heard = Ui.StdErr(() => Open(4)); }
            finally { Environment.SetEnvironmentVariable("NVDA_STANDIN", null); }
            Assert.Equal(new[] {"MCI play " + Form1.dir + "/sound/3.mp3"}, heard.Split('\n').Where(l => l.StartsWith("MCI")).ToArray());
            Assert.DoesNotContain("NVDA:", heard);
        }

        [Theory]
        [InlineData("7", "7")]
        [InlineData("20", "20")]
        [InlineData("57", "7 wa 50")]
        [InlineData("100", "100")]
        [InlineData("125", "100 wa 5 wa 20")]
        [InlineData("305", "300 wa 5")]
        public void Number_reader_plays_a_number_as_its_clips(string number, string clips)
        {
            // Worked cases: 57 plays 7, "wa", 50; 125 plays 100, "wa", 5, "wa", 20. Hundreds come
            // first, then units, then tens, with "wa" between the parts. A number with one part,
            // such as 20 or 100, plays a single clip.
            string heard = Ui.StdErr(() => number_reader.numberPlayer(number));
            string[] played = heard.Split('\n').Where(l => l.StartsWith("MCI play ")).Select(l => Path.GetFileNameWithoutExtension(l)).ToArray();
            Assert.Equal(clips, string.Join(" ", played));
        }
    }
}
