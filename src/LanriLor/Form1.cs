/*
 * Runs the menu window that opens the box list, receiving and account setup, and holds the static
 * state those forms read: the current account, the chosen box name and setflag. Form1_Load sets
 * the menu texts and lang's shared strings for the configured language and makes sure the data
 * folder exists. When that folder has no account folder yet, it opens account setup at once. Enter
 * on the list calls open with the selected index. Escape or the exit entry plays the close sound
 * and closes.
 */
using System;
using System.Configuration;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace LanriLor
{
	/// <summary>
	/// The main window: a list of the four boxes, receive, receive for all accounts, account
	/// setup and exit, moved through with the arrows and opened with Enter.
	/// </summary>
	public class Form1 : Form
	{
		/// <summary>
		/// Read once, when the class is first used. Other forms build their paths as
		/// data/&lt;account&gt;/..., so this value must name a folder under data.
		/// </summary>
		public static string account = ConfigurationManager.AppSettings["main account"];
		public static string boxName = "inbox";
		/// <summary>
		/// Set by open just before a form is created: "one" or "all" before receive, "add" or
		/// "edit" before setting.
		/// </summary>
		public static string setflag = "";
		public static string dir = AppDomain.CurrentDomain.BaseDirectory.TrimEnd('/', '\\');
		/// <summary>
		/// One player is shared by every form. Play returns without waiting for the sound to
		/// finish, so a Close right after it does not wait either.
		/// </summary>
		private static System.Media.SoundPlayer player = new System.Media.SoundPlayer();
		/// <summary>
		/// Folder names under data/&lt;account&gt;, in the same order as the first four menu
		/// entries, so list index 0 to 3 picks the box directly.
		/// </summary>
		private static readonly string[] boxes = {"inbox", "outbox", "draftbox", "resyclebox"};
		private Label label1;
		private ListBox listBox1;
		private System.ComponentModel.IContainer components = null;

		public Form1()
		{
			InitializeComponent();
		}

		public static void PlaySound(string file)
		{
			player.SoundLocation = file;
			player.Play();
		}

		/// <summary>
		/// Deletes a folder with all in it, read-only files included.
		/// </summary>
		public static void DeleteDirectory(string path)
		{
			// Directory.Delete fails on read-only files, so every file's attributes are reset to
			// Normal before the recursive delete.
			foreach (string file in Directory.GetFiles(path, "*", SearchOption.AllDirectories))
				File.SetAttributes(file, FileAttributes.Normal);
			Directory.Delete(path, true);
		}

		protected override bool ProcessDialogKey(Keys keyData)
		{
			// Only a bare Escape closes the form; the key still goes on to the base handling
			// afterwards.
			if (ModifierKeys == Keys.None && keyData == Keys.Escape) {
				owari();
			}
			return base.ProcessDialogKey(keyData);
		}

		private void Form1_Load(object sender, EventArgs e)
		{
			if (ConfigurationManager.AppSettings["program language"] == "arabic") {
				arabic();
				lang.arabic();
			}
			if (ConfigurationManager.AppSettings["program language"] == "english") {
				english();
				lang.english();
			}
			if (ConfigurationManager.AppSettings["program language"] == "japanese") {
				japanese();
				lang.japanese();
			}
			KeyPreview = true;
			// This path is relative, so it resolves against the process's working directory, not
			// against dir.
			if (!Directory.Exists("data")) Directory.CreateDirectory("data");
			listBox1.SelectedIndex = 0;
			// An empty data folder means no account exists yet, so setup opens in add mode (index
			// 6) before the menu is used.
			if (Directory.GetDirectories("data").Length == 0) open(6);
		}

		private void listBox1_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Return) {
				open(listBox1.SelectedIndex);
				// Marking the key handled keeps the list from processing the same Enter as well.
				e.Handled = true;
			}
		}

		/// <summary>
		/// Opens the entry at index: 0 to 3 the boxes, 4 receive, 5 receive for all accounts, 6 add
		/// an account, 7 edit the current one, 8 exit.
		/// </summary>
		private void open(int index)
		{
			// The boxes and the setting form open modally, so open waits until they close. receive
			// is shown modeless, so open returns at once.
			if (index < 4) {
				boxName = boxes[index];
				listBox form2 = new listBox();
				form2.ShowDialog();
				form2.Dispose();
			}
			if (index == 4 || index == 5) {
				setflag = index == 5 ? "all" : "one";
				receive form3 = new receive();
				form3.Show();
			}
			if (index == 6 || index == 7) {
				setflag = index == 6 ? "add" : "edit";
				setting form4 = new setting();
				form4.ShowDialog();
				form4.Dispose();
			}
			if (index == 8) owari();
			// After exit (index 8), Close has already disposed this form, so focus is returned to
			// the list only while the form still exists.
			if (!IsDisposed) listBox1.Focus();
		}

		private void owari()
		{
			PlaySound("sound/close.wav");
			Close();
		}

		private void japanese()
		{
			label1.Text = "メニュー";
			fill("受信箱", "送信済み", "下書き", "ごみ箱", "受信", "全アカウント受信", "アカウント追加", "アカウント編集", "終了");
			Text = "LanriLor メニュー";
		}

		private void english()
		{
			label1.Text = "menu";
			fill("inbox", "sent mail", "drafts", "recycle box", "receive", "receive for all accounts", "add account", "edit account", "exit");
			Text = "LanriLor menu";
		}

		private void arabic()
		{
			label1.Text = "القائمة";
			fill("البريد الوارد", "البريد المرسل", "المسودات", "سلة المحذوفات", "استلام البريد", "استلام بريد كل الحسابات", "إضافة حساب", "تعديل الحساب", "خروج");
			Text = "LanriLor القائمة الرئيسية";
		}

		/// <summary>
		/// The order of the entries must match open's indexes 0 to 8, because open acts on the list
		/// position alone.
		/// </summary>
		private void fill(params string[] entries)
		{
			listBox1.Items.Clear();
			listBox1.Items.AddRange(entries);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
			label1 = new Label();
			listBox1 = new ListBox();

			label1.AutoSize = true;
			label1.Location = new Point(18, 23);
			label1.Name = "label1";
			label1.TabIndex = 0;
			label1.Text = "القائمة";

			listBox1.Font = new Font("Calibri", 12F, FontStyle.Bold);
			listBox1.Location = new Point(0, 0);
			listBox1.Name = "listBox1";
			listBox1.Anchor = AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Top | AnchorStyles.Bottom;
			listBox1.Size = new Size(640, 480);
			listBox1.TabIndex = 0;
			listBox1.KeyDown += new KeyEventHandler(listBox1_KeyDown);

			AutoScaleMode = AutoScaleMode.Font;
			ClientSize = new Size(640, 480);
			Controls.Add(label1);
			Controls.Add(listBox1);
			Text = "LanriLor";
			Load += new EventHandler(Form1_Load);
			StartPosition = FormStartPosition.CenterScreen;
			ResumeLayout(false);
			PerformLayout();
		}
	}
}
