using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace LanriLor.Tests
{
    public class MailTests : ProgramTest
    {
        /// <summary>
        /// Returns the only inbox index line, which still carries the unread mark.
        /// </summary>
        string Receive(string text, bool html = false, string attachment = null)
        {
            AddAccount("user1");
            Deliver("user1", "question", text, html, attachment);
            Open(4);
            return Index("inbox").Single();
        }

        /// <summary>
        /// mainText is the text box that holds the mail text in body.
        /// </summary>
        static TextBox Text(body form)
        {
            return Ui.Get<TextBox>(form, "mainText");
        }

        [Fact]
        public void Reading_a_mail_strips_its_HTML_and_drops_its_unread_mark()
        {
            string line = Receive("<p>Hello <b>world</b></p>", html: true);
            string shown = null;
            InMail(b => shown = Text(b).Text);
            Assert.Contains("Hello world", shown);
            Assert.DoesNotContain("<", shown);
            // Reading a mail replaces the lang.flag prefix of its index line with one space.
            Assert.Equal(" " + line.Substring(lang.flag.Length), Index("inbox").Single());
            // The mail file starts with lang.subject without its first character, followed by the
            // subject.
            Assert.Equal(lang.subject.Substring(1) + "question", File.ReadLines("data/1/inbox/" + Uid(line)).First());
        }

        [Fact]
        public void The_browser_view_writes_the_mail_without_active_content_and_shows_the_browser()
        {
            // The body holds a script, an onerror handler and a CRLF, so the page check can see
            // each one handled.
            Receive("<p>Hi</p><script>alert(1)</script>\r\nbye<img src=\"x\" onerror=\"alert(2)\">", html: true);
            Control shown = null;
            Ui.When<listBox>(l => Ui.Click(l, "menubod2"));
            Ui.When<body>(b => {
                // The visible control at this point of the body form is taken to see which view is
                // shown.
                shown = b.GetChildAtPoint(new Point(320, 240), GetChildAtPointSkip.Invisible);
                Ui.Click(b, "link");
                Ui.Escape(b);
            });
            Ui.When<listBox>(l => Ui.Key(l, Keys.Escape));
            Open(0);
            string page = File.ReadAllText("news_body.html");
            // The CRLF has become <br>; the img tag stays but loses its onerror attribute.
            Assert.Contains("<p>Hi</p><br>bye<img src=\"x\">", page);
            Assert.DoesNotContain("script", page);
            Assert.DoesNotContain("onerror", page);
            Assert.IsType<WebBrowser>(shown);
        }

        [Fact]
        public void Reply_sends_the_quoted_mail_to_the_sender_and_keeps_it_in_the_outbox()
        {
            Receive("what time?");
            string[] filled = null;
            // The newmail step sits between the body step and the Escape that InMail queues, so it
            // runs while the reply form is open.
            InMail(b => Ui.Click(b, "rep1"), () => Ui.When<newmail>(n => {
                filled = new[] {"address", "subject", "mainText"}.Select(f => Ui.Get<TextBox>(n, f).Text).ToArray();
                Ui.Click(n, "sendButton");
            }));
            Assert.Equal("sender@lanrilor.test", filled[0]);
            Assert.Equal("re: question", filled[1]);
            // The reply quotes the received text with "> " before each line.
            Assert.Contains("> what time?", filled[2]);
            Assert.StartsWith(lang.subject + "re: question" + lang.sender + "user1 <user1@lanrilor.test>" + lang.addr + "sender@lanrilor.test", Index("outbox").Single());
            Open(4);
            // A second receive finds the sent reply as the second inbox line.
            Assert.Contains(lang.subject + "re: question", Index("inbox")[1]);
        }

        [Fact]
        public void Forward_clears_the_address_and_a_send_with_no_address_keeps_the_window()
        {
            Receive("text");
            string address = null, told = null;
            InMail(b => Ui.Click(b, "rep2"), () => {
                // Sending with the address cleared by forward shows a message and keeps newmail
                // open; the later step escapes it.
                Ui.When<newmail>(n => { address = Ui.Get<TextBox>(n, "address").Text; Ui.Click(n, "sendButton"); });
                Ui.Answer("OK", text => told = text);
                Ui.When<newmail>(Ui.Escape);
            });
            Assert.Equal("", address);
            Assert.NotEmpty(told);
            // Nothing was sent, so the outbox index stays empty.
            Assert.Empty(Index("outbox"));
        }

        [Fact]
        public void A_saved_draft_reopens_from_the_draft_box_and_leaves_it_when_sent()
        {
            Receive("text");
            InMail(b => Ui.Click(b, "rep1"), () => Ui.When<newmail>(n => {
                Ui.Get<TextBox>(n, "mainText").Text = "my answer\r\nsecond line";
                // The draft button saves and closes the reply; the draft keeps the reply's
                // address, subject and two-line text.
                Ui.Click(n, "draftButton");
            }));
            Assert.Contains("re: question", Index("draftbox").Single());
            string[] filled = null;
            // This step runs when Open(2) shows the draft box, and Return opens the draft in
            // newmail again.
            Ui.When<listBox>(l => Ui.Key(l, Keys.Return));
            Ui.When<newmail>(n => {
                filled = new[] {"address", "subject", "mainText"}.Select(f => Ui.Get<TextBox>(n, f).Text).ToArray();
                Ui.Click(n, "sendButton");
            });
            Open(2);
            Assert.Equal(new[] {"sender@lanrilor.test", "re: question", "my answer\r\nsecond line"}, filled);
            Assert.Empty(Index("draftbox"));
            // The one file left is the index inbox.box itself: the draft's mail file is gone from
            // the folder.
            Assert.Single(Directory.GetFiles("data/1/draftbox"));
            Assert.Contains("re: question", Index("outbox").Single());
        }

        [Fact]
        public void An_attachment_is_listed_and_saved_where_the_user_says()
        {
            Receive("text", attachment: "notes.txt");
            // A full path is given so the save dialog writes outside its default folder.
            string target = Path.GetFullPath("kept.txt");
            object[] listed = null;
            InMail(b => Ui.Click(b, "attachem"), () => {
                Ui.When<attache>(a => { listed = Ui.Get<ListBox>(a, "files").Items.Cast<object>().ToArray(); Ui.Click(a, "OKButton"); });
                // The save dialog is matched by its type name. Its combo box that holds the
                // proposed name "notes.txt" gets the target path, and its accept button is
                // pressed.
                Ui.When(f => f.GetType().Name == "DialogForm", f => {
                    f.Controls.OfType<ComboBox>().First(c => c.Text == "notes.txt").Text = target;
                    f.AcceptButton.PerformClick();
                }, "save dialog");
            });
            Assert.Equal(new object[] {"notes.txt"}, listed);
            // Deliver wrote "attached " and the file name as the attachment's content.
            Assert.Equal("attached notes.txt", File.ReadAllText(target));
        }

        [Fact]
        public void The_text_is_saved_as_a_txt_file()
        {
            Receive("keep this");
            string shown = null;
            InMail(b => { shown = Text(b).Text; Ui.Click(b, "txt1"); }, () =>
                Ui.When<txt>(t => { Ui.Get<TextBox>(t, "fileName").Text = "saved"; Ui.Click(t, "OKButton"); }));
            Assert.Equal(shown, File.ReadAllText("saved.txt"));
        }

        [Fact]
        public void Open_link_hands_the_link_on_the_caret_line_to_the_browser()
        {
            Receive("first\r\nsee https://example.com/page?a=1");
            // The browser is started as another process, so StdErr waits until "open " shows in
            // the captured output.
            string said = Ui.StdErr(() => InMail(b => {
                // The caret is put on the second line; the whole link, query string included, must
                // be handed on.
                Text(b).SelectionStart = Text(b).Text.IndexOf("https");
                Ui.Click(b, "link");
            }), "open ");
            Assert.Contains("open https://example.com/page?a=1", said);
        }

        [Fact]
        public void The_sender_is_added_to_the_contacts()
        {
            Receive("text");
            string shown = null;
            InMail(b => Ui.Click(b, "addr"), () => Ui.When<address>(a => {
                shown = Ui.Get<TextBox>(a, "mail").Text;
                Ui.Get<TextBox>(a, "name").Text = "Sender";
                Ui.Click(a, "OKButton");
            }));
            Assert.Equal("sender@lanrilor.test", shown);
            // Contacts are stored one per line as the name, a tab, and the address.
            Assert.Equal(new[] {"Sender\tsender@lanrilor.test"}, File.ReadAllLines("data/1/address.txt"));
        }

        [Fact]
        public void Select_all_and_copy_take_the_whole_text_and_Ctrl_C_copies()
        {
            Receive("all of it");
            string selected = null, copied = null, text = null;
            InMail(b => {
                // The clipboard is set first, so a copy that did not happen cannot pass.
                Clipboard.SetText("nothing yet");
                Ui.Click(b, "all1");
                // Ctrl+C goes through ProcessCmdKey directly, with a message made for the text
                // box's handle.
                Ui.Call(b, "ProcessCmdKey", Message.Create(Text(b).Handle, 0x100, IntPtr.Zero, IntPtr.Zero), Keys.Control | Keys.C);
                text = Text(b).Text;
                selected = Text(b).SelectedText;
                copied = Clipboard.GetText();
            });
            Assert.Equal(text, selected);
            Assert.Equal(text, copied);
        }
    }
}
