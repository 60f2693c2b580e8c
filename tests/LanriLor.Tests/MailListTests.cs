/*
 * Tests the box list window (listBox): deleting selected rows to resyclebox and, from there,
 * deleting for good; select all; closing on an empty box; keyword search; and the unread mark.
 * Mails come from the local servers through Receive and then sit in account 1's inbox. Queued Ui
 * steps act on the list once an Open call shows it. The box index files are compared line by line
 * before and after each step.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace LanriLor.Tests
{
    public class MailListTests : ProgramTest
    {
        /// <summary>
        /// Adds user1 and delivers one mail per text with subjects "mail 0", "mail 1" and so on.
        /// Open(4) then receives them, and the inbox index lines are returned in file order.
        /// </summary>
        string[] Receive(params string[] texts)
        {
            AddAccount("user1");
            for (int i = 0; i < texts.Length; i++) Deliver("user1", "mail " + i, texts[i]);
            Open(4);
            return Index("inbox");
        }

        [Fact]
        public void Delete_of_two_rows_apart_moves_exactly_those_mails_to_the_recycle_box()
        {
            string[] mails = Receive("a", "b", "c", "d");
            string asked = null;
            Ui.When<listBox>(l => {
                ListBox rows = Ui.Get<ListBox>(l, "listBox1");
                rows.ClearSelected();
                rows.SetSelected(0, true);
                rows.SetSelected(2, true);
                // Rows 0 and 2 are selected with row 1 between them, so deleting one contiguous
                // range would fail the test.
                Ui.Key(l, Keys.Delete);
            });
            Ui.Answer("Yes", text => asked = text);
            Ui.When<listBox>(l => Ui.Key(l, Keys.Escape));
            Open(0);
            // The question puts the selected count between two strings, here 2.
            Assert.Equal(lang.message_del3 + 2 + lang.message_del4, asked);
            // Index lines move unchanged and keep their order; the mail file named after "uid"
            // moves from the inbox folder to the recycle box folder.
            Assert.Equal(new[] {mails[1], mails[3]}, Index("inbox"));
            Assert.Equal(new[] {mails[0], mails[2]}, Index("resyclebox"));
            Assert.True(File.Exists("data/1/resyclebox/" + Uid(mails[2])));
            Assert.False(File.Exists("data/1/inbox/" + Uid(mails[2])));
        }

        [Fact]
        public void Select_all_then_delete_empties_the_box_and_in_the_recycle_box_deletes_for_good()
        {
            string[] mails = Receive("a", "b");
            Ui.When<listBox>(l => { Ui.Click(l, "selall"); Ui.Key(l, Keys.Delete); });
            Ui.Answer("Yes");
            Open(0);
            Assert.Empty(Index("inbox"));
            Assert.Equal(mails, Index("resyclebox"));

            // In resyclebox the delete menu item removes mails for good: only the index file
            // inbox.box is left in the folder.
            Ui.When<listBox>(l => { Ui.Click(l, "selall"); Ui.Click(l, "delete"); });
            Ui.Answer("Yes");
            Open(3);
            Assert.Equal(new[] {"data/1/resyclebox/inbox.box"}, Directory.GetFileSystemEntries("data/1/resyclebox"));
            Assert.Empty(Index("resyclebox"));
        }

        [Fact]
        public void An_empty_box_closes_at_once()
        {
            AddAccount("user1");
            Open(1);
            // An empty box shows no list: Open(1) returns with no visible listBox.
            Assert.Empty(Application.OpenForms.OfType<listBox>().Where(l => l.Visible));
        }

        [Fact]
        public void Find_lists_the_mails_holding_the_keyword_and_Escape_goes_back_to_the_full_list()
        {
            // The keyword is searched in the mail texts, so "apple" matches mail 0 and mail 2 but
            // not mail 1.
            Receive("apple pie", "banana", "apple tart");
            string[] found = null, back = null, next = null, empty = null;
            Ui.When<listBox>(l => Ui.Click(l, "findm"));
            Ui.When<find>(f => { Ui.Get<TextBox>(f, "finder").Text = "apple"; Ui.Click(f, "OKButton"); });
            Ui.When<listBox>(l => {
                found = Ui.Rows(l);
                // Escape in search results brings back the full list instead of closing the
                // window.
                Ui.Key(l, Keys.Escape);
                back = Ui.Rows(l);
                // KeyWord is static; find2 searches with the value already set and opens no find
                // dialog.
                listBox.KeyWord = "banana";
                Ui.Click(l, "find2");
                next = Ui.Rows(l);
                Ui.Click(l, "findm");
            });
            // An empty keyword leaves the full list of three rows.
            Ui.When<find>(f => { Ui.Get<TextBox>(f, "finder").Text = ""; Ui.Click(f, "OKButton"); });
            Ui.When<listBox>(l => { empty = Ui.Rows(l); Ui.Key(l, Keys.Escape); });
            Open(0);
            // Each row holds "mail n" somewhere in it, so six characters from that point pick out
            // the subject.
            Assert.Equal(new[] {"mail 0", "mail 2"}, found.Select(r => r.Substring(r.IndexOf("mail "), 6)));
            Assert.Equal(3, back.Length);
            Assert.Contains("mail 1", next.Single());
            Assert.Equal(3, empty.Length);
        }

        [Fact]
        public void A_mail_opened_from_search_results_loses_its_own_unread_mark_only()
        {
            string[] mails = Receive("apple", "banana", "cherry");
            // Set before the list opens, so find2 searches for "banana" at once.
            listBox.KeyWord = "banana";
            Ui.When<listBox>(l => { Ui.Click(l, "find2"); Ui.Key(l, Keys.Return); });
            Ui.When<body>(Ui.Escape);
            // The first Escape leaves the search results and the second closes the list.
            Ui.When<listBox>(l => { Ui.Key(l, Keys.Escape); Ui.Key(l, Keys.Escape); });
            Open(0);
            string[] now = Index("inbox");
            Assert.Equal(new[] {mails[0], mails[2]}, new[] {now[0], now[2]});
            Assert.StartsWith(lang.flag, mails[1]);
            // Only the opened mail changes: its lang.flag prefix becomes a single space and the
            // rest of the line stays the same.
            Assert.Equal(" " + mails[1].Substring(lang.flag.Length), now[1]);
        }
    }
}
