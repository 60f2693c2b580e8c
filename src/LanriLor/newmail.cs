/*
 * Composes a mail, fills it from body or from a stored draft, sends it over SMTP with the current
 * account's settings, and files a copy. main first loads data/<account>/setting.config into
 * Settings.Instance, which both send and save read, then fills the fields according to body.rep22.
 * A failed send shows the error and keeps the form open without storing anything. save writes the
 * mail file and an index line in the box's inbox.box. For a draft being edited, it also drops the
 * old draft's file and either drops or swaps its index line.
 */
using System;
using System.Configuration;
using System.Drawing;
using System.IO;
using System.Net;
using System.Net.Mail;
using System.Text;
using System.Windows.Forms;

namespace LanriLor
{
	/// <summary>
	/// Writes a mail: a reply or forward from body (body.rep22 "rep" or "fw"), or a draft opened
	/// from the draft box (rep22 "draft", listBox.fname its file). Sent mails go to the outbox,
	/// saved ones to the draft box.
	/// </summary>
	public class newmail : Form
	{
		private Label label1;
		private TextBox address;
		private Label label2;
		private TextBox subject;
		private Label label3;
		private TextBox mainText;
		private Button sendButton;
		private Button draftButton;
		private Button cancelButton;
		private System.ComponentModel.IContainer components = null;

		public newmail()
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

		private void newmail_Load(object sender, EventArgs e)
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
			Settings.LoadFromXmlFile("data/" + Form1.account + "/setting.config");
			if (body.rep22 == "draft") {
				string[] lines = File.ReadAllLines("data/" + Form1.account + "/draftbox/" + listBox.fname);
				// Draft lines follow save's layout: subject, sender, to, date, a blank line, then
				// the text. Each label is cut off by its length, so the language must be the one
				// the draft was saved in. For example, the English " subject: " is 10 characters,
				// so " subject: hi" gives "hi".
				subject.Text = lines[0].Substring(lang.subject.Length);
				address.Text = lines[2].Substring(lang.addr.Length);
				// The text starts after the first empty line. If there is none, IndexOf gives -1
				// and start becomes 0, so the whole file goes into the text.
				int start = Array.IndexOf(lines, "") + 1;
				// ReadAllLines drops the final CRLF that save added, so joining with CRLF gives
				// back the text as it was typed.
				mainText.Text = string.Join("\r\n", lines, start, lines.Length - start);
			}
			else {
				// Every rep22 value other than "draft" takes the address, subject and text that
				// body prepared.
				address.Text = body.mailaddr;
				subject.Text = body.subject2;
				mainText.Text = body.rep;
			}
			address.Focus();
		}

		private void sendButton_Click(object sender, EventArgs e)
		{
			try {
				MailMessage message = new MailMessage();
				message.From = new MailAddress(Settings.Instance.mails, Settings.Instance.names);
				// To.Add accepts a comma-separated list of addresses. A malformed address throws,
				// which lands in the catch like a failed send.
				message.To.Add(address.Text);
				message.Subject = subject.Text;
				message.Body = mainText.Text;
				message.SubjectEncoding = Encoding.UTF8;
				message.BodyEncoding = Encoding.UTF8;
				SmtpClient smtp = new SmtpClient(Settings.Instance.outCommingServer, Settings.Instance.outCommingPort);
				// ssl2 holds "true" or "false" as a string; any other value means no SSL.
				// SmtpClient's EnableSsl upgrades with STARTTLS on the given port rather than
				// starting in TLS.
				smtp.EnableSsl = Settings.Instance.ssl2 == "true";
				smtp.Credentials = new NetworkCredential(Settings.Instance.userName, Settings.Instance.passWord);
				smtp.Send(message);
			}
			catch (Exception ex) {
				MessageBox.Show(ex.Message);
				return;
			}
			save("outbox");
			owari();
		}

		private void draftButton_Click(object sender, EventArgs e)
		{
			save("draftbox");
			owari();
		}

		/// <summary>
		/// Stores the mail in box in the mail file layout, without the unread mark. A draft that
		/// was opened here loses its old file and entry; saved again, the new entry takes its place.
		/// </summary>
		private void save(string box)
		{
			// The 17-digit local timestamp is both the file name and the uid in the index line, so
			// it is unique only to the millisecond.
			string fname = DateTime.Now.ToString("yyyyMMddHHmmssfff");
			string date = DateTime.Now.ToString("r");
			string from = Settings.Instance.names + " <" + Settings.Instance.mails + ">";
			// The index line is the four labelled fields run together, ending in "uid" plus the
			// file name. That ending is what lets a draft's entry be found again later.
			string line = lang.subject + subject.Text + lang.sender + from + lang.addr + address.Text + lang.time + date + "uid" + fname + ".mb";
			// Mail file layout: four labelled lines, a blank line, the text and a final CRLF. main
			// reads drafts back by these positions.
			File.WriteAllText("data/" + Form1.account + "/" + box + "/" + fname + ".mb", lang.subject + subject.Text + "\r\n" + lang.sender + from + "\r\n" + lang.addr + address.Text + "\r\n" + lang.time + date + "\r\n\r\n" + mainText.Text + "\r\n");
			bool replaced = false;
			if (body.rep22 == "draft") {
				string drafts = "data/" + Form1.account + "/draftbox/";
				// The old draft file is deleted even when the mail is sent, so a sent draft leaves
				// the draft box.
				File.Delete(drafts + listBox.fname);
				string[] lines = File.ReadAllLines(drafts + "inbox.box");
				StringBuilder kept = new StringBuilder();
				foreach (string old in lines) {
					// Every line is kept except the one ending in the old uid. That line is
					// replaced by the new one when saving back to the draft box, and dropped when
					// sending.
					if (!old.EndsWith("uid" + listBox.fname)) kept.Append(old + "\r\n");
					else if (box == "draftbox") { kept.Append(line + "\r\n"); replaced = true; }
				}
				File.WriteAllText(drafts + "inbox.box", kept.ToString());
			}
			// AppendAllText creates inbox.box if the box has none yet.
			if (!replaced) File.AppendAllText("data/" + Form1.account + "/" + box + "/inbox.box", line + "\r\n");
		}

		private void cancelButton_Click(object sender, EventArgs e)
		{
			owari();
		}

		private void owari()
		{
			Form1.PlaySound("sound/close.wav");
			Close();
		}

		private void japanese()
		{
			label1.Text = "宛先";
			label2.Text = "件名";
			label3.Text = "本文";
			sendButton.Text = "送信";
			draftButton.Text = "下書き保存";
			cancelButton.Text = "キャンセル";
			Text = "メール作成";
		}

		private void english()
		{
			label1.Text = "to";
			label2.Text = "subject";
			label3.Text = "message";
			sendButton.Text = "send";
			draftButton.Text = "save as draft";
			cancelButton.Text = "cancel";
			Text = "new mail";
		}

		private void arabic()
		{
			label1.Text = "إلى";
			label2.Text = "الموضوع";
			label3.Text = "نص الرسالة";
			sendButton.Text = "إرسال";
			draftButton.Text = "حفظ كمسودة";
			cancelButton.Text = "إلغاء الأمر";
			Text = "رسالة جديدة";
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
			address = new TextBox();
			label2 = new Label();
			subject = new TextBox();
			label3 = new Label();
			mainText = new TextBox();
			sendButton = new Button();
			draftButton = new Button();
			cancelButton = new Button();

			label1.AutoSize = true;
			label1.Location = new Point(18, 10);
			label1.Name = "label1";
			label1.TabIndex = 0;

			address.Location = new Point(120, 10);
			address.Name = "address";
			address.Size = new Size(500, 20);
			address.TabIndex = 1;

			label2.AutoSize = true;
			label2.Location = new Point(18, 40);
			label2.Name = "label2";
			label2.TabIndex = 2;

			subject.Location = new Point(120, 40);
			subject.Name = "subject";
			subject.Size = new Size(500, 20);
			subject.TabIndex = 3;

			label3.AutoSize = true;
			label3.Location = new Point(18, 70);
			label3.Name = "label3";
			label3.TabIndex = 4;

			mainText.Location = new Point(18, 90);
			mainText.Multiline = true;
			mainText.AcceptsReturn = true;
			mainText.ScrollBars = ScrollBars.Vertical;
			mainText.Name = "mainText";
			mainText.Size = new Size(602, 340);
			mainText.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			mainText.TabIndex = 5;

			sendButton.Location = new Point(18, 440);
			sendButton.Name = "sendButton";
			sendButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
			sendButton.TabIndex = 6;
			sendButton.UseVisualStyleBackColor = true;
			sendButton.Click += new EventHandler(sendButton_Click);

			draftButton.Location = new Point(183, 440);
			draftButton.Name = "draftButton";
			draftButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
			draftButton.TabIndex = 7;
			draftButton.UseVisualStyleBackColor = true;
			draftButton.Click += new EventHandler(draftButton_Click);

			cancelButton.Location = new Point(349, 440);
			cancelButton.Name = "cancelButton";
			cancelButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
			cancelButton.TabIndex = 8;
			cancelButton.UseVisualStyleBackColor = true;
			cancelButton.Click += new EventHandler(cancelButton_Click);

			AutoScaleMode = AutoScaleMode.Font;
			ClientSize = new Size(640, 480);
			Controls.Add(label1);
			Controls.Add(address);
			Controls.Add(label2);
			Controls.Add(subject);
			Controls.Add(label3);
			Controls.Add(mainText);
			Controls.Add(sendButton);
			Controls.Add(draftButton);
			Controls.Add(cancelButton);
			Text = "LanriLor";
			Load += new EventHandler(newmail_Load);
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterScreen;
			ResumeLayout(false);
			PerformLayout();
		}
	}
}
