/*
 * A mail account dialog that adds a new account or edits an existing one, chosen by Form1.setflag
 * being "add" or "edit". Load sets the texts from the "program language" app setting. In add mode
 * it also picks the first free numbered folder under "data". main then fills the domain list and,
 * in edit mode, loads that account's setting.config into the fields. Choosing the fifth list entry
 * shows the manual server fields. OK checks the ports, builds the folder tree for a new account,
 * copies the fields into Settings.Instance and saves it. It can also record the account as the
 * "main account" app setting.
 */
using System;
using System.IO;
using System.Drawing;
using System.Windows.Forms;
using System.Configuration;

namespace LanriLor
{
	public class setting : Form
	{
		/// <summary>
		/// Folder number for a new account. It is only computed in add mode, and OKButton_Click
		/// uses it for the folder paths and for the main account value.
		/// </summary>
		private int num;
		/// <summary>
		/// accedt1 is the message and accedt2 the caption of the discard prompt in can_check. Both
		/// are set by the language methods.
		/// </summary>
		private string accedt1;
		private string accedt2;
		/// <summary>
		/// Text of the fifth domain entry (index 4), which switches to manual server settings. It
		/// must be set before main builds the list.
		/// </summary>
		private string otherWord;
		private Label label1;
		private TextBox name;
		private Label label2;
		private TextBox mail;
		private Label label3;
		private TextBox pass;
		private Label label4;
		private ComboBox comboBox1;
		private Label label5;
		private Label label6;
		private Label label7;
		private Label label8;
		private Label label9;
		private Button OKButton;
		private Button cancelButton;
		private TextBox user1;
		private TextBox port1;
		private TextBox port2;
		private TextBox server1;
		private TextBox server2;
		private CheckBox checkBox1;
		private CheckBox checkBox2;
		private CheckBox checkBox3;
		private CheckBox checkBox4;
		private System.ComponentModel.IContainer components = null;
		
		public setting()
		{
			InitializeComponent();
		}
		
		public static int account = 1;
		/// <summary>
		/// Folder of the account being saved. OKButton_Click assigns it before each save call, in
		/// both modes.
		/// </summary>
		public static string setFile = "";
			/// <summary>
			/// Escape goes through can_check, so typed data asks for confirmation before the form
			/// closes.
			/// </summary>
			protected override bool ProcessDialogKey(System.Windows.Forms.Keys keyData){
				if(ModifierKeys == 0 && keyData == Keys.Escape){
					can_check();
				}
				return base.ProcessDialogKey(keyData);
			}
			
			private void can_check() {
				// Only name, mail and password count. If all three are empty the form closes
				// without asking, and answering No keeps it open.
				if(mail.Text != "" || name.Text != "" || pass.Text != "") {
					DialogResult r;
					r = MessageBox.Show(accedt1, accedt2, MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
					if(r == DialogResult.Yes) {
						Close();
					}
					else if (r == DialogResult.No) {
						
					}
				}
				else {
					Close();
				}
				
			}
			private void setting_Load(object sender, EventArgs e)
			{
				// Only these three values set otherWord and the prompt texts; any other value
				// leaves them unset.
				if(ConfigurationManager.AppSettings["program language"] == "arabic") {
					arabic();
					lang.arabic();
				}
				
				if(ConfigurationManager.AppSettings["program language"] == "english") {
					english();
					lang.english();
				}
				
				if(ConfigurationManager.AppSettings["program language"] == "japanese") {
					japanese();
					lang.japanese();
				}
				if(Form1.setflag == "add"){
					string[] setdir;
					// The data folder must already exist, or GetDirectories throws.
					setdir = Directory.GetDirectories("data");
					// Counting starts just past the number of existing folders and steps up until
					// a number is free. For example, with folders 1, 2 and 4, the count is 3, so 4
					// is tried, found taken, and 5 is used.
					num = setdir.Length + 1;
					while(Directory.Exists("data/" + num)) num++;
				}
				KeyPreview = true;
				main();
			}
			
			private void main() {
				comboBox1.Items.Clear();
				
				// The order matters: index 4 is the "other" entry, and the code checks it by
				// index, not by text.
				string[] arr = new string[] {"gmail.com", "yahoo.com", "hotmail.com", "yahoo.co.jp", otherWord};
				comboBox1.Items.AddRange(arr);
				// Setting the index fires comboBox1_SelectedIndexChanged, which hides the manual
				// fields for the preset at index 0.
				if(comboBox1.Items.Count > 0) comboBox1.SelectedIndex = 0;
				name.Focus();
				if(Form1.setflag == "edit") {
					// Index 4 shows the manual fields and fills them with defaults from the
					// still-empty mail box: user1 becomes empty and the ports become 110 and 587.
					// The loaded values below then overwrite these defaults.
					comboBox1.SelectedIndex = 4;
					comboBox1.Visible = false;
					//load the data files
					Settings.LoadFromXmlFile("data/" + Form1.account + "/setting.config");
					name.Text = Settings.Instance.names;
					mail.Text = Settings.Instance.mails;
					user1.Text = Settings.Instance.userName;
					pass.Text = Settings.Instance.passWord;
					int dip1 = Settings.Instance.inCommingPort;
					port1.Text = dip1.ToString();
					int dip2 = Settings.Instance.outCommingPort;
					port2.Text = dip2.ToString();
					server1.Text = Settings.Instance.inCommingServer;
					server2.Text = Settings.Instance.outCommingServer;
					// A box is only checked when the stored text is exactly "true". Otherwise it
					// keeps its default unchecked state.
					if(Settings.Instance.ssl1 == "true") checkBox1.Checked = true;
					if(Settings.Instance.ssl2 == "true") checkBox2.Checked = true;
					if(Settings.Instance.delete == "true") checkBox3.Checked = true;
				}
			}
			
			private void comboBox1_SelectedIndexChanged(object sender, EventArgs e)
			{
				//here i check if i the other word so i should open more information
				if(comboBox1.SelectedIndex == 4) {
					user1.Visible = true;
					port1.Visible = true;
					port2.Visible = true;
					server1.Visible = true;
					server2.Visible = true;
					checkBox1.Visible = true;
					checkBox2.Visible = true;
					checkBox3.Visible = true;
					// The user name starts out as the whole address.
					user1.Text = mail.Text;
					//Here i let the default port which is normal for all account
					port1.Text = "110";
					port2.Text = "587";
					
					if(mail.Text != "") {
						//here i get the domain name
						int index = mail.Text.IndexOf("@");
						if(index >= 0) {
							string set = mail.Text.Substring(index + 1);
							server1.Text = set;
							server2.Text = set;
						}
					}
				}
				else {
					// The labels and checkBox4 stay visible; only the inputs and the first three
					// boxes hide.
					user1.Visible = false;
					port1.Visible = false;
					port2.Visible = false;
					server1.Visible = false;
					server2.Visible = false;
					checkBox1.Visible = false;
					checkBox2.Visible = false;
					checkBox3.Visible = false;
				}
			}
			
			private void server1_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
			{
				
			}
			
			private void checkBox1_CheckedChanged(object sender, EventArgs e)
			{
				if(checkBox1.Checked) {
					
				}
			}
			
			private void OKButton_Click(object sender, EventArgs e)
			{
				//a port must be a number: the label of the one that is not is shown, and nothing is saved
				int port;
				// The check runs only in manual mode, because the preset branch assigns fixed
				// ports and never parses these boxes.
				if(comboBox1.SelectedIndex == 4 && !int.TryParse(port1.Text, out port)) { MessageBox.Show(label6.Text); port1.Focus(); return; }
				if(comboBox1.SelectedIndex == 4 && !int.TryParse(port2.Text, out port)) { MessageBox.Show(label7.Text); port2.Focus(); return; }
				//check the folder if not exists make the new account stuff folders
				if(Form1.setflag == "add") {
					// Each folder is created only if missing.
					if(!Directory.Exists("data" + "/" + num)) Directory.CreateDirectory("data" + "/" + num);
					if(!Directory.Exists("data" + "/" + num + "/" + "inbox")) Directory.CreateDirectory("data" + "/" + num + "/" + "inbox");
					if(!Directory.Exists("data" + "/" + num + "/" + "outbox")) Directory.CreateDirectory("data" + "/" + num + "/" + "outbox");
					if(!Directory.Exists("data" + "/" + num + "/" + "draftbox")) Directory.CreateDirectory("data" + "/" + num + "/" + "draftbox");
					if(!Directory.Exists("data" + "/" + num + "/" + "resyclebox")) Directory.CreateDirectory("data" + "/" + num + "/" + "resyclebox");
					// Each box file is written empty, overwriting any existing one, and all four
					// are named inbox.box.
					File.WriteAllText("data" + "/" + num + "/" + "inbox" + "/" + "inbox.box", "");
					File.WriteAllText("data" + "/" + num + "/" + "outbox" + "/" + "inbox.box", "");
					File.WriteAllText("data" + "/" + num + "/" + "draftbox" + "/" + "inbox.box", "");
					File.WriteAllText("data" + "/" + num + "/" + "resyclebox" + "/" + "inbox.box", "");
					
					setFile = "data" + "/" + num;
				}
				//assign stuff
				Settings.Instance.names = name.Text;
				Settings.Instance.mails = mail.Text;
				// In preset mode this value is replaced below by the part of the address before
				// the "@".
				Settings.Instance.userName = user1.Text;
				Settings.Instance.passWord = pass.Text;
				if(comboBox1.SelectedIndex == 4) {
					// These parses run only after the TryParse checks above have passed for the
					// same text.
					Settings.Instance.inCommingPort = int.Parse(port1.Text);
					Settings.Instance.outCommingPort = int.Parse(port2.Text);
					Settings.Instance.inCommingServer = server1.Text;
					Settings.Instance.outCommingServer = server2.Text;
					if(checkBox1.Checked) {
						Settings.Instance.ssl1 = "true";
					}
					else {
						Settings.Instance.ssl1 = "false";
					}
					if(checkBox2.Checked) {
						Settings.Instance.ssl2 = "true";
					}
					else {
						Settings.Instance.ssl2 = "false";
					}
					if(checkBox3.Checked) {
						Settings.Instance.delete = "true";
					}
					else {
						Settings.Instance.delete = "false";
					}
					
					
				}
				else {
					//here i get the user name
					int index1 = mail.Text.IndexOf("@");
					string name1 = index1 >= 0 ? mail.Text.Substring(0, index1) : mail.Text;
					Settings.Instance.userName = name1;
					// Preset defaults are 995 in, 587 out, with SSL on both. Only yahoo.co.jp
					// changes this, to port 110 without SSL, and only that preset assigns delete.
					// The other presets leave delete at whatever Settings.Instance already held.
					Settings.Instance.inCommingPort = 995;
					Settings.Instance.outCommingPort = 587;
					Settings.Instance.ssl1 = "true";
					Settings.Instance.ssl2 = "true";
					// Each comparison uses the displayed text, which must match the literals
					// placed in the list by main.
					if(comboBox1.Text == "gmail.com") {
						Settings.Instance.inCommingServer = "pop.gmail.com";
						Settings.Instance.outCommingServer = "smtp.gmail.com";
					}
					if(comboBox1.Text == "yahoo.com") {
						Settings.Instance.inCommingServer = "pop.mail.yahoo.com";
						Settings.Instance.outCommingServer = "smtp.mail.yahoo.com";
					}
					if(comboBox1.Text == "hotmail.com") {
						Settings.Instance.inCommingServer = "pop-mail.outlook.com";
						Settings.Instance.outCommingServer = "smtp-mail.outlook.com";
					}
					if(comboBox1.Text == "yahoo.co.jp") {
						Settings.Instance.inCommingPort = 110;
						Settings.Instance.ssl1 = "false";
						Settings.Instance.ssl2 = "false";
						Settings.Instance.inCommingServer = "pop.mail.yahoo.co.jp";
						Settings.Instance.outCommingServer = "smtp.mail.yahoo.co.jp";
						Settings.Instance.delete = "false";
					}
				}
				//here i check if not edit mode to add new one
				if(Form1.setflag == "edit") {
					// In edit mode the existing account folder becomes setFile. In add mode it was
					// set while the folders were created, so both branches make the same save
					// call.
					setFile = "data" + "/" + Form1.account;
					Settings.SaveToXmlFile();
				}
				else {
					Settings.SaveToXmlFile();
				}
				//make the account the prim ary one
				if(checkBox4.Checked) {
					Configuration confi;
					confi = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
					// The stored value is the edited account's number or the new folder number,
					// written to the executable's config file.
					confi.AppSettings.Settings["main account"].Value = Form1.setflag == "edit" ? Form1.account.ToString() : num.ToString();
					confi.Save();
				}
				Close();
			}
			
			private void CancelButton_Click(object sender, EventArgs e)
			{
				this.owari();
			}
			private void owari() 
			{
				// Cancel plays a sound and closes without the confirmation that Escape asks for.
				Form1.PlaySound("sound/close.wav");
				Close();
			}
			
			private void setting_FormClosing(object sender, FormClosingEventArgs e)
			{
				
			}
		
			/// <summary>
			/// Besides the control texts, each language method sets otherWord and the prompt texts,
			/// so it must run before main.
			/// </summary>
			private void japanese() 
			{
				otherWord = "その他";
				accedt1 = ("編集中のアカウントがあります。今すぐキャンセルしますか？");
				accedt2 = ("アカウントキャンセル");
				OKButton.Text = "保存する";
				cancelButton.Text = "キャンセル";
				label1.Text = "お名前";
				label2.Text = "メールアドレス";
				label3.Text = "パスワード";
				label4.Text = "ドメイン名の選択";
				label5.Text = "ユーザー名";
				label6.Text = "受信サーバーのポート番号";
				label7.Text = "送信サーバーのポート番号";
				label8.Text = "受信サーバー名";
				label9.Text = "送信サーバー名";
				checkBox1.Text = "受信時にSSLを利用する";
				checkBox2.Text = "送信時にSSLを利用する";
				checkBox3.Text = "サーバーからメール削除";
				checkBox4.Text = "起動時にメールアドレスにする";
				Text = "アカウント設定";
			}

			private void english() 
			{
				otherWord = "other";
				accedt1 = ("do you want to cancel this account");
				accedt2 = ("cancel");
				OKButton.Text = "save";
				cancelButton.Text = "cancel";
				label1.Text = "name";
				label2.Text = "e-mail";
				label3.Text = "pass word";
				label4.Text = "domain name";
				label5.Text = "user name";
				label6.Text = "receive server port number";
				label7.Text = "send server port number";
				label8.Text = "receive server name";
				label9.Text = "send server name";
				checkBox1.Text = "using SSL at receive mail";
				checkBox2.Text = "using SSl at sending mail";
				checkBox3.Text = "delete the message from server";
				checkBox4.Text = "when open the program make this address the first";
				Text = "account setting";
			}

			private void arabic() 
			{
				otherWord = "أخر";
				accedt1 = ("هل ترغب في إلغاء الأمر والذهاب إلى الصفحة السابقة?");
				accedt2 = ("إلغاء");
				OKButton.Text = "حفظ";
				cancelButton.Text = "إلغاء الأمر";
				label1.Text = "الاسم";
				label2.Text = "الريد الإلكتروني";
				label3.Text = "كلمة المرور";
				label4.Text = "إختيار اسم البريد";
				label5.Text = "اسم المستخدم";
				label6.Text = "رقم خادم الإستقبال";
				label7.Text = "رقم خادم الإرسال";
				label8.Text = "اسم خادم الإستقبال";
				label9.Text = "اسم خادم الإرسال";
				checkBox1.Text = "استخدام نظام الأمان SSL عند الإستقبال";
				checkBox2.Text = "استخدام نظام الأمان SSL عند الإرسال";
				checkBox3.Text = "حظف الرسائل من الخادم";
				checkBox4.Text = "إجعلني الحساب الريسي عند تشغيل البرنامج";
				Text = "إعدادات الحاساب";
			}

			protected override void Dispose(bool disposing)
			{
				if(disposing && components != null) {
					components.Dispose();
				}
				base.Dispose(disposing);
			}

			/// <summary>
			/// The manual fields start visible, and main hides them when it selects the first
			/// preset. Their texts here are replaced on load only when the language setting matches
			/// one of the three languages.
			/// </summary>
			private void InitializeComponent()
			{
				components = new System.ComponentModel.Container();
				label1 = new Label();
				name = new TextBox();
				label2 = new Label();
				mail = new TextBox();
				label3 = new Label();
				pass = new TextBox();
				label4 = new Label();
				comboBox1 = new ComboBox();
				label5 = new Label();
				user1 = new TextBox();
				label6 = new Label();
				port1 = new TextBox();
				label7 = new Label();
				port2 = new TextBox();
				label8 = new Label();
				server1 = new TextBox();
				label9 = new Label();
				server2 = new TextBox();
				checkBox1 = new CheckBox();
				checkBox2 = new CheckBox();
				checkBox3 = new CheckBox();
				checkBox4 = new CheckBox();
				OKButton = new Button();
				cancelButton = new Button();
				
				label1.AutoSize = true;
				label1.Location = new Point(18, 8);
				label1.Name = "label1";
				label1.Size = new Size(66, 12);
				label1.TabIndex = 0;
				label1.Text = "アカウント名";
				
				name.Location = new Point(260, 5);
				name.WordWrap = false;
				name.Name = "name";
				name.Size = new Size(360, 20);
				name.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
				name.TabIndex = 0;
				name.Text = "";
				
				label2.AutoSize = true;
				label2.Location = new Point(18, 38);
				label2.Name = "label2";
				label2.Size = new Size(66, 12);
				label2.TabIndex = 1;
				label2.Text = "メールアドレス";
				
				mail.Location = new Point(260, 35);
				mail.WordWrap = false;
				mail.Name = "mail";
				mail.Size = new Size(360, 20);
				mail.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
				mail.TabIndex = 1;
				mail.Text = "";
				
				label3.AutoSize = true;
				label3.Location = new Point(18, 68);
				label3.Name = "label3";
				label3.Size = new Size(66, 12);
				label3.TabIndex = 2;
				label3.Text = "パスワード";
				
				pass.Location = new Point(260, 65);
				pass.WordWrap = false;
				pass.Name = "pass";
				pass.Size = new Size(360, 20);
				pass.PasswordChar = '*';
				pass.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
				pass.TabIndex = 2;
				pass.Text = "";
				
				label4.AutoSize = true;
				label4.Location = new Point(18, 98);
				label4.Name = "label4";
				label4.Size = new Size(66, 12);
				label4.TabIndex = 3;
				label4.Text = "ドメイン選択";
				
				comboBox1.DropDownStyle = ComboBoxStyle.DropDownList;
				comboBox1.Font = new Font("Calibri", 12f, FontStyle.Bold);
				comboBox1.FormattingEnabled = true;
				comboBox1.Location = new Point(260, 95);
				comboBox1.Name = "comboBox1";
				comboBox1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
				comboBox1.Size = new Size(360, 24);
				comboBox1.TabIndex = 3;
				comboBox1.SelectedIndexChanged += new EventHandler(comboBox1_SelectedIndexChanged);
				
				label5.AutoSize = true;
				label5.Location = new Point(18, 128);
				label5.Name = "label5";
				label5.Size = new Size(66, 12);
				label5.TabIndex = 4;
				label5.Text = "اسم المستخدم";
				
				user1.Location = new Point(260, 125);
				user1.Name = "user1";
				user1.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
				user1.TabIndex = 4;
				user1.Text = "";
				
				label8.AutoSize = true;
				label8.Location = new Point(18, 158);
				label8.Name = "label8";
				label8.Size = new Size(66, 12);
				label8.TabIndex = 5;
				label8.Text = "اسم خادم الاستقبال";
				
				server1.Location = new Point(260, 155);
				server1.Name = "server1";
				server1.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
				server1.TabIndex = 5;
				server1.Text = "";
				
				label9.AutoSize = true;
				label9.Location = new Point(18, 188);
				label9.Name = "label9";
				label9.Size = new Size(66, 12);
				label9.TabIndex = 6;
				label9.Text = "اسم خادم الارسال";
				
				server2.Location = new Point(260, 185);
				server2.Name = "server2";
				server2.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
				server2.TabIndex = 6;
				server2.Text = "";
				
				label6.AutoSize = true;
				label6.Location = new Point(18, 218);
				label6.Name = "label6";
				label6.Size = new Size(66, 12);
				label6.TabIndex = 7;
				label6.Text = "رقم خادم الاستقبال";
				
				port1.Location = new Point(260, 215);
				port1.Name = "port1";
				port1.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
				port1.TabIndex = 7;
				port1.Text = "";
				
				label7.AutoSize = true;
				label7.Location = new Point(18, 248);
				label7.Name = "label7";
				label7.Size = new Size(66, 12);
				label7.TabIndex = 8;
				label7.Text = "رقم خادم الارسال";
				
				port2.Location = new Point(260, 245);
				port2.Name = "port2";
				port2.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
				port2.TabIndex = 8;
				port2.Text = "";
				
				checkBox1.AutoSize = true;
				checkBox1.Location = new Point(18, 275);
				checkBox1.Name = "checkBox1";
				checkBox1.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
				checkBox1.TabIndex = 9;
				checkBox1.CheckedChanged += new EventHandler(checkBox1_CheckedChanged);
				checkBox1.Text = "استخدام ssl عند الاستقبال";
				checkBox1.UseVisualStyleBackColor = true;
				
				checkBox2.AutoSize = true;
				checkBox2.Location = new Point(18, 305);
				checkBox2.Name = "checkBox2";
				checkBox2.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
				checkBox2.TabIndex = 10;
				checkBox2.Text = "استخدام ssl عند الارسال";
				checkBox2.UseVisualStyleBackColor = true;
				
				checkBox3.AutoSize = true;
				checkBox3.Location = new Point(18, 335);
				checkBox3.Name = "checkBox3";
				checkBox3.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
				checkBox3.TabIndex = 11;
				checkBox3.Text = "مسح الرسائل من الخادم";
				checkBox3.UseVisualStyleBackColor = true;
				
				checkBox4.AutoSize = true;
				checkBox4.Location = new Point(18, 365);
				checkBox4.Name = "checkBox4";
				checkBox4.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
				checkBox4.TabIndex = 12;
				checkBox4.Text = "إجعلني البريد الرئيسي عند تشغيل البرنامج";
				checkBox4.UseVisualStyleBackColor = true;
				
				OKButton.Location = new Point(183, 420);
				OKButton.Name = "OKButton";
				OKButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
				OKButton.TabIndex = 13;
				OKButton.Text = "موافق";
				OKButton.UseVisualStyleBackColor = true;
				OKButton.Click += new EventHandler(OKButton_Click);
				
				cancelButton.DialogResult = DialogResult.Cancel;
				cancelButton.Location = new Point(349, 420);
				cancelButton.Name = "cancelButton";
				cancelButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
				cancelButton.TabIndex = 14;
				cancelButton.Text = "إلغاء الأمر";
				cancelButton.UseVisualStyleBackColor = true;
				cancelButton.Click += new EventHandler(CancelButton_Click);
				
				AutoScaleMode = AutoScaleMode.Font;
				ClientSize = new Size(640, 480);
				Controls.Add(label1);
				Controls.Add(name);
				Controls.Add(label2);
				Controls.Add(mail);
				Controls.Add(label3);
				Controls.Add(pass);
				Controls.Add(label4);
				Controls.Add(comboBox1);
				Controls.Add(label5);
				Controls.Add(user1);
				Controls.Add(label6);
				Controls.Add(port1);
				Controls.Add(label7);
				Controls.Add(port2);
				Controls.Add(label8);
				Controls.Add(server1);
				Controls.Add(label9);
				Controls.Add(server2);
				Controls.Add(OKButton);
				Controls.Add(cancelButton);
				Controls.Add(checkBox1);
				Controls.Add(checkBox2);
				Controls.Add(checkBox3);
				Controls.Add(checkBox4);
				Text = "LanriLor";
				FormClosing += new FormClosingEventHandler(setting_FormClosing);
				Load += new EventHandler(setting_Load);
				ShowInTaskbar = false;
				StartPosition = FormStartPosition.CenterScreen;
				ResumeLayout(false);
				PerformLayout();
			}
	}
}
