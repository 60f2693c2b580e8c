/*
 * Shows the current account's contacts and adds one from the name and address boxes. On load it
 * sets the texts for the configured language and lists the stored lines as they are. When
 * body.rep22 is "addradd", it also fills the address from body.mailaddr. OK appends one line and
 * closes; cancel and Escape close without writing anything.
 */
using System;
using System.Configuration;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace LanriLor
{
	/// <summary>
	/// The account's contacts, data/&lt;account&gt;/address.txt, a line each: name, tab, address.
	/// Opened from body with rep22 "addradd", the address filled with body.mailaddr.
	/// </summary>
	public class address : Form
	{
		private Label label1;
		private ListBox contacts;
		private Label label2;
		private TextBox name;
		private Label label3;
		private TextBox mail;
		private Button OKButton;
		private Button cancelButton;
		private System.ComponentModel.IContainer components = null;

		public address()
		{
			InitializeComponent();
		}

		protected override bool ProcessDialogKey(Keys keyData)
		{
			if (ModifierKeys == Keys.None && keyData == Keys.Escape) {
				owari();
			}
			return base.ProcessDialogKey(keyData);
		}

		private void address_Load(object sender, EventArgs e)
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
			main();
		}

		private void main()
		{
			string path = "data/" + Form1.account + "/address.txt";
			// A missing file just leaves the list empty. Each line is shown whole, with its tab.
			if (File.Exists(path)) contacts.Items.AddRange(File.ReadAllLines(path));
			// Any other rep22 value leaves the address box empty for typing.
			if (body.rep22 == "addradd") mail.Text = body.mailaddr;
			name.Focus();
		}

		private void OKButton_Click(object sender, EventArgs e)
		{
			// AppendAllText creates address.txt on first use, but the account folder must already
			// exist. The line is written even with empty fields, and adding the same contact again
			// writes a second line.
			File.AppendAllText("data/" + Form1.account + "/address.txt", name.Text + "\t" + mail.Text + "\r\n");
			owari();
		}

		private void cancelButton_Click(object sender, EventArgs e)
		{
			owari();
		}

		/// <summary>
		/// Every way out, including OK, goes through here so the close sound plays.
		/// </summary>
		private void owari()
		{
			Form1.PlaySound("sound/close.wav");
			Close();
		}

		private void japanese()
		{
			label1.Text = "アドレス帳";
			label2.Text = "名前";
			label3.Text = "メールアドレス";
			OKButton.Text = "追加";
			cancelButton.Text = "キャンセル";
			Text = "アドレス帳に追加";
		}

		private void english()
		{
			label1.Text = "contacts";
			label2.Text = "name";
			label3.Text = "e-mail";
			OKButton.Text = "add";
			cancelButton.Text = "cancel";
			Text = "add to contacts";
		}

		private void arabic()
		{
			label1.Text = "جهات الاتصال";
			label2.Text = "الاسم";
			label3.Text = "البريد الإلكتروني";
			OKButton.Text = "إضافة";
			cancelButton.Text = "إلغاء الأمر";
			Text = "إضافة إلى جهات الاتصال";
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
			contacts = new ListBox();
			label2 = new Label();
			name = new TextBox();
			label3 = new Label();
			mail = new TextBox();
			OKButton = new Button();
			cancelButton = new Button();

			label1.AutoSize = true;
			label1.Location = new Point(18, 10);
			label1.Name = "label1";
			label1.TabIndex = 0;

			contacts.Location = new Point(18, 30);
			contacts.Name = "contacts";
			contacts.Size = new Size(602, 300);
			contacts.TabIndex = 1;

			label2.AutoSize = true;
			label2.Location = new Point(18, 345);
			label2.Name = "label2";
			label2.TabIndex = 2;

			name.Location = new Point(160, 345);
			name.Name = "name";
			name.Size = new Size(460, 20);
			name.TabIndex = 3;

			label3.AutoSize = true;
			label3.Location = new Point(18, 375);
			label3.Name = "label3";
			label3.TabIndex = 4;

			mail.Location = new Point(160, 375);
			mail.Name = "mail";
			mail.Size = new Size(460, 20);
			mail.TabIndex = 5;

			OKButton.Location = new Point(183, 430);
			OKButton.Name = "OKButton";
			OKButton.TabIndex = 6;
			OKButton.UseVisualStyleBackColor = true;
			OKButton.Click += new EventHandler(OKButton_Click);

			cancelButton.Location = new Point(349, 430);
			cancelButton.Name = "cancelButton";
			cancelButton.TabIndex = 7;
			cancelButton.UseVisualStyleBackColor = true;
			cancelButton.Click += new EventHandler(cancelButton_Click);

			AcceptButton = OKButton;
			AutoScaleMode = AutoScaleMode.Font;
			ClientSize = new Size(640, 480);
			Controls.Add(label1);
			Controls.Add(contacts);
			Controls.Add(label2);
			Controls.Add(name);
			Controls.Add(label3);
			Controls.Add(mail);
			Controls.Add(OKButton);
			Controls.Add(cancelButton);
			Text = "LanriLor";
			Load += new EventHandler(address_Load);
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterScreen;
			ResumeLayout(false);
			PerformLayout();
		}
	}
}
