using System;
using System.Configuration;
using System.Text;
using System.Text.RegularExpressions;

using System.Windows.Forms;
using System.IO;
using System.Diagnostics;

namespace LanriLor
{
	public partial class body :System.Windows.Forms.Form
	{

		public static string mailaddr = "";
		public static string subject2 = "";
		/// <summary>
		/// Exactly "text" selects the TextBox view; any other value selects the browser view.
		/// </summary>
		public static string body_flag = "text";
		private int b = 0;


		public static string alltext;
		/// <summary>
		/// Mode string set before a dialog opens: "rep", "fw" or "addradd"; "fw" also makes getaddr
		/// clear the address.
		/// </summary>
		public static string rep22;
		public static string rep;
		public static string comment2;
		/// <summary>
		/// Lines of the open mail file, shared by the header parsing and by the reply, forward and
		/// contact commands.
		/// </summary>
		public static string[] lines;
		public body()
		{
			// Windows フォーム デザイナ サポートに必要です。
			InitializeComponent();

		}
		protected override bool ProcessDialogKey(Keys keyData)
		{
			// Only a plain Escape, with no modifier held, closes the form; the key is still passed
			// to the base class afterwards.
			if((Control.ModifierKeys == Keys.None) && (keyData == Keys.Escape)){
				owari();

			}
			return base.ProcessDialogKey (keyData);
		}
		private void body_Load(object sender, System.EventArgs e)
			
		{

			// Each supported "program language" value relabels this form and calls the matching
			// lang method; any other value leaves the designer's Arabic texts.
			if(ConfigurationManager.AppSettings["program language"]=="arabic"){
				arabic();
				lang.arabic();

			}
			if(ConfigurationManager.AppSettings["program language"]=="english"){
				english();
				lang.english();

			}

			if(ConfigurationManager.AppSettings["program language"]=="japanese"){
				
				japanese();
				lang.japanese();
			}
			

			// KeyPreview lets the form see keys before the focused control does.
			this.KeyPreview = true;

			if(body_flag=="text"){
				
				webBrowser1.Visible = false;
				main();
			}else{
				mainText.Visible = false;
				main_web();
				
				

				
			}




			
			
			
			

		}
		private void main(){
			
			
			string name ="data/" + Form1.account +"/" + Form1.boxName +"/" + listBox.fname;
			lines = File.ReadAllLines(name);
			mailaddr = lines[1].ToString();
			// When three tabs follow the first character, the subject line is cut to start four
			// characters past them, and the file is rewritten so the cut is made only once.
			int sep = lines[0].IndexOf("\t\t\t");
			if(sep>0){
				lines[0] = lines[0].Substring(sep+4);
				File.WriteAllLines(name,lines);
				
			}
		
			// Attachments are enabled only when the fourth line holds " \t " somewhere after its
			// first character.
			int attach = lines[3].IndexOf(" \t ");
			if(attach>0){
				attachem.Enabled = true;
			}else{attachem.Enabled = false;}
			// subject2 takes everything after the first space; with no space past index 0 it keeps
			// its earlier value.
			int space = lines[0].IndexOf(" ");
			if(space>0){
				subject2 = lines[0].Substring(space+1);}

			

			comment2 = File.ReadAllText("data/" + Form1.account + "/" + Form1.boxName + "/" + listBox.fname);
			// StripHTMLTag edits the static comment2 in place, so its return value is not needed
			// here.
			StripHTMLTag(comment2);
				mainText.Text = comment2;
			mainText.SelectionStart = 0;
			mainText.ScrollToCaret();
			SendKeys.Send("{INS}{down}");
			SendKeys.Send("^%.");
		}
		private void main_web(){
			// Folder of the running executable, used to build the page's file URI.
			string aa = Path.GetDirectoryName(Path.GetFullPath(Environment.GetCommandLineArgs()[0]));
			string name ="data/" + Form1.account +"/" + Form1.boxName +"/" + listBox.fname;
			StreamReader file = new StreamReader(name, System.Text.Encoding.GetEncoding("utf-8"));
			string Text = file.ReadToEnd();
			file.Close();
			// Lazy match from "<script" or "<noscript" to the next "script>", so
			// "<script>a()</script>" is removed whole.
			Regex objPattern = new Regex("<(no)?script.*?script>", RegexOptions.IgnoreCase | RegexOptions.Singleline);
			Text = objPattern.Replace(Text,"");
			
			
			// CRLF pairs become <br> so plain-text line breaks still show in the page.
			Regex objstyle = new Regex("\r\n", RegexOptions.Singleline);
			Text = objstyle.Replace(Text,"<br>");
			// An allowlist sanitizer drops what is left of active content (event attributes, script
			// links, frames); a tag it drops keeps its text, as the sender's <address> does.
			Text = new Ganss.Xss.HtmlSanitizer { KeepChildNodes = true, AllowedTags = { "style", "title" } }.Sanitize(Text);
			// The meta charset matches the UTF-8 that StreamWriter writes by default.
			Text = "<!DOCTYPE html>\r\n<html lang=\"ar\">\r\n<head>\r\n<meta charset=\"utf-8\">\r\n</head>\r\n<body>\r\n\r\n" + Text + "\r\n</body>\r\n</html>";
			StreamWriter sw = new StreamWriter("news_body.html",false);
			sw.WriteLine(Text);
			sw.Close();
			try{
				webBrowser1.Url = new Uri(aa + "/news_body.html");
			}catch(UriFormatException){MessageBox.Show("");}
			
			
			// The header is parsed after the page was built, by the same rules as main.
			lines = File.ReadAllLines(name);
			mailaddr = lines[1].ToString();
			int sep = lines[0].IndexOf("\t\t\t");
			if(sep>0){
				lines[0] = lines[0].Substring(sep+4);
				File.WriteAllLines(name,lines);
				
			}
			
			int attach = lines[3].IndexOf(" \t ");
			if(attach>0){
				attachem.Enabled = true;
			}else{attachem.Enabled = false;}
			int space = lines[0].IndexOf(" ");
			if(space>0){
				subject2 = lines[0].Substring(space+1);}
			webBrowser1.Focus();
		}


		/// <summary>
		/// Works on the static comment2 rather than its argument: it drops script and style blocks,
		/// then every tag, then spacing, then repeated lines.
		/// </summary>
		public static string StripHTMLTag(string strHtml)
		{
			//			Define a Regular expression to match HTML tags.
			comment2 = Regex.Replace(comment2, "<script?.+script>", "",
				RegexOptions.Singleline | RegexOptions.IgnoreCase);
			comment2 = Regex.Replace(comment2, "<style.*?style>", "",
				RegexOptions.Singleline | RegexOptions.IgnoreCase);
			
			Regex objHTML = new Regex("<[^>]+>|</[^>]+>");
			comment2 = objHTML.Replace(comment2,"");
			// Each pair of spaces and each tab is removed, so four spaces vanish and three become
			// one; "^ $" matches only when the whole text is a single space.
			Regex space = new Regex("  |\t|^ $");
			comment2 = space.Replace(comment2,"");
				// Runs of identical consecutive lines collapse to one, e.g. "a\r\na\r\nb" becomes
				// "a\r\nb".
				comment2 = Regex.Replace(comment2, @"^(.*)(\r?\n\1)+$", "$1", RegexOptions.Multiline);
			//			Return the Content with HTML tags removed.
			return comment2;
		}

		private void goo()
		{
			SendKeys.Send("{INS}{down}");
		}

		private void rep1_Click(object sender, System.EventArgs e)
		{
			// rep is emptied so repfor builds a fresh quote.
			rep = "";
			rep22 = "rep";
			subject2 = "re: " + subject2;
			repfor();
		}


		private void rep2_Click(object sender, System.EventArgs e)
		{
			rep = "";
			rep22 = "fw";
			subject2 = "fw: " + subject2;
			repfor();
		}

		private void addr_Click(object sender, System.EventArgs e)
		{
			rep22 = "addradd";
			// Outbox mails take the address from the third line, all others from the second.
			if(Form1.boxName == "outbox")mailaddr = lines[2].ToString(); else mailaddr = lines[1].ToString();
		getaddr(mailaddr);
			address f2 = new address();
			f2.ShowDialog(); 
			f2.Dispose();

		}
		private void repfor(){
			mailaddr = lines[1].ToString();
		getaddr(mailaddr);
			
			// Every line of the file, header lines included, is quoted into rep, e.g. "hi" becomes
			// "> hi\r\n".
			for (int i = 0; i <= lines.Length - 1; i++)
			{
				rep = rep + "> " + lines[i] + "\r\n";
				
				
			}
			newmail f2 = new newmail();
			f2.ShowDialog(); 
			f2.Dispose();
			// The "re: " or "fw: " comes off again, so the next reply or forward starts from the
			// mail's own subject.
			subject2 = subject2.Substring(4);
		}


		private void attachem_Click(object sender, System.EventArgs e)
		{
			// The form stays hidden while the attachment dialog is open and is shown again once it
			// closes.
			this.Hide();
			attache f4 = new attache();
			f4.ShowDialog();
			f4.Dispose();
			this.Show();
		}

		private void menuEnd_Click(object sender, System.EventArgs e)
		{
			owari();
		}

		private void owari(){
			// Both the Escape key and the back menu item end here, so each close plays the same
			// sound.
			Form1.PlaySound("sound/close.wav");
			this.Hide();
			this.Close();
		}

		private void body_FormClosing(object sender, FormClosingEventArgs e)
		{
		}

		private void txt1_Click(object sender, System.EventArgs e)
		{
			// rep carries the displayed text to the save dialog.
			rep = mainText.Text;
			txt f5 = new txt();
			f5.ShowDialog();
			f5.Dispose();
		}

		private void link_Click(object sender, System.EventArgs e)
		{
			string wholeText = mainText.Text;
			int line = 0;
			int ncount = 0;
			int pos = mainText.SelectionStart;
			int cur = wholeText.IndexOf('\n', ncount);
			while(cur < pos && cur > -1)
			{
				ncount = cur+1;
				line++;
				cur = wholeText.IndexOf('\n', ncount);
			}

			int col = pos - ncount + 1;

			string[] lines = mainText.Lines;
			if(lines.Length == 0) return;
			string text = "\r\n" + lines[line];
			// With $ anchored at the end of the line, only a URL that ends the caret's line is
			// matched and opened.
			Regex reg = new Regex(@"(https*|ftp)://[-_!~';:@&=,%#/a-zA-Z0-9\$\*\+\?\.\(\)]+$", RegexOptions.IgnoreCase);
				
			Match ma = reg.Match(text);
			line = 1;
			ncount = 0;
			while (ma.Success)
			{
				// On Unix the URL is handed to xdg-open; elsewhere it is passed to Process.Start
				// directly.
				if (Environment.OSVersion.Platform == PlatformID.Unix) System.Diagnostics.Process.Start("xdg-open", ma.Value); else System.Diagnostics.Process.Start(ma.Value);
				ma = ma.NextMatch();
			}
		}


		private void all1_Click(object sender, System.EventArgs e)
		{
			mainText.SelectAll();
		}

		private void copy_Click(object sender, System.EventArgs e)
		{
			mainText.Copy();
		}
		public static void getaddr(string mail){
			Regex reg = new Regex(@"\b[A-Z0-9._%+-]+@[A-Z0-9.-]+\.[A-Z]{2,4}\b", RegexOptions.IgnoreCase);
			Match ma = reg.Match(mail);
			while (ma.Success)
			{
				mailaddr = ma.Value.ToString();
				System.Console.WriteLine(ma.Value);
				ma = ma.NextMatch();
			}
			if (rep22 == "fw")mailaddr = "";
		}


		//here'comes language

		private void japanese(){

			// Relabels every menu item, the label and the window title; english and arabic below
			// follow the same pattern.
			label1.Text = "参照";
			filemenu.Text = "ファイル";
			rep1.Text = "返信";
			rep2.Text = "転送";
			menuEnd.Text = "メール一覧に戻る";
			attachem.Text = "添付ファイル";
			txt1.Text = "名前をつけてテキスト保存";
			link.Text = "リンクを開く";
			addr.Text = "アドレス帳に追加";
			editmenu.Text = "編集";
			all1.Text = "全て選択";
			copy.Text = "コピー";
			this.Text = "本文参照";
		}
		private void english(){
			label1.Text = "massage";
			filemenu.Text = "file";
			rep1.Text = "reply";
			rep2.Text = "forWard";
			menuEnd.Text = "back";
			attachem.Text = "attachement";
			txt1.Text = "save as txt file";
			link.Text = "open link";
			addr.Text = "add to contacts";
			editmenu.Text = "edit";
			all1.Text = "select all";
			copy.Text = "copy";
			this.Text = "massage";
		}
		private void arabic(){
			label1.Text = "محتوى الرسالة";
			filemenu.Text = "قائمة";
			rep1.Text = "الرد على هذه الرسالة";
			rep2.Text = "إعادة توجيه";
			menuEnd.Text = "الذهاب إلى قائمة البريد";
			attachem.Text = "الملفات المرفقة";
			txt1.Text = "حفظ المحتوى";
			link.Text = "فتح الرابط";
			addr.Text = "إضافة إلى جهات الاتصال";
			editmenu.Text = "تحرير";
			all1.Text = "إختيار الكل";
			copy.Text = "نسخ";
			this.Text = "محتوى البريد";
		}

 



	}
}
