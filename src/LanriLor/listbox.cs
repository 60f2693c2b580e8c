/*
 * Shows the mails of one box of one account as a list and lets the user open, search and delete
 * them. The list comes from the index file data/<account>/<box>/inbox.box, one line per mail, each
 * ending in "uid" and the name of the mail's file in the same folder. main shows every line and
 * finding shows only lines whose mail file holds KeyWord; find_flag records which is showing, so
 * returning from a mail or pressing Escape goes to the right one. Opening a mail hides this form
 * behind a modal dialog and reloads the list afterwards. Deleting moves files and index lines into
 * the account's resyclebox, or removes them for good inside resyclebox, while the static indexer
 * carries the selected row across reloads and instances.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Configuration;
using System.Windows.Forms; 
using System.IO;
using TKMP;


namespace LanriLor
{
	public class listBox: Form
	{
		/// <summary>
		/// fname takes the row text after "uid", the mail's file name; fname2 is fname up to its
		/// first dot, which getdel also uses as the name of a folder beside the file.
		/// </summary>
		public static string fname="";
		public static string fname2="";
		public static string fname3="";
		/// <summary>
		/// Row to select on the next load; values past the end are clamped to the last row, so
		/// 10000 means the last mail.
		/// </summary>
		public static int indexer=10000;
		public static string KeyWord = "";
		/// <summary>
		/// "main" while the full list is shown, "find" while search hits are shown.
		/// </summary>
		public static string find_flag = "main";
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.ListBox listBox1;
		private System.Windows.Forms.MenuStrip menuStrip1;
		private System.Windows.Forms.ToolStripMenuItem filemenu;
		private System.Windows.Forms.ToolStripMenuItem menubod;
		private System.Windows.Forms.ToolStripMenuItem menubod2;
		private System.Windows.Forms.ToolStripMenuItem menuEnd;
		private System.Windows.Forms.ToolStripMenuItem editmenu;
		private System.Windows.Forms.ToolStripMenuItem selall;
		private System.Windows.Forms.ToolStripMenuItem delete;
		private System.Windows.Forms.ToolStripMenuItem findm;
		private System.Windows.Forms.ToolStripMenuItem find2;
		private string[] lines7 = new string[0];
		private System.Media.SoundPlayer player = null;
		/// <summary>
		/// "all" only from select-all until the next handled key or delete; it makes getdel empty
		/// the whole box and silences the edge sound while every row gets selected.
		/// </summary>
		private string delete_flag = "";
		private System.ComponentModel.IContainer components = null;
		
		public listBox()
		{
			//
			// The InitializeComponent() call is required for Windows Forms designer support.
			//
			InitializeComponent();
			player = new System.Media.SoundPlayer();
		}
			
		void listBox_Load(object sender, EventArgs e)
		{
			// The configured language sets this form's texts and, through lang, the messages
			// getdel shows; any other value keeps the Arabic texts from InitializeComponent.
			if (ConfigurationManager.AppSettings["program language"] == "arabic"){
			arabic();lang.arabic();}
			if (ConfigurationManager.AppSettings["program language"] == "english"){
			english();lang.english();}
			if (ConfigurationManager.AppSettings["program language"] == "japanese"){
			japanese();lang.japanese();}
			
			this.KeyPreview = true;
			listBox1.SelectionMode = SelectionMode.MultiExtended;   // SelectionMode.MultiExtended の設定を行う
			// An empty index is created so main can read it; WriteAllText creates no folders, so
			// data/<account>/<box> must already exist.
			if (!File.Exists("data/"+Form1.account+"/"+Form1.boxName+"/"+"inbox.box" )){
			File.WriteAllText("data/"+Form1.account+"/"+Form1.boxName+"/"+"inbox.box","");}
			

			main();
		}
		
		void main(){
			find_flag="main";
			listBox1.Items.Clear();
			string SelfPath = "data/"+Form1.account+"/"+Form1.boxName+"/"+"inbox.box";
			lines7 = File.ReadAllLines(SelfPath);   
			int   no2 = 1;
			listBox1.BeginUpdate();
			for (int o = 0; o <= lines7.Length-1; ++o){
				// The 1-based number is glued to the index line with no space, so row 3 reads "3"
				// followed by the line.
				listBox1.Items.Add(no2 + lines7[o].ToString());  // ここでは配列を格納しています。
				no2++;
			}
			listBox1.EndUpdate();
			
			// An empty box closes the form at once.
			if (lines7.Length<1){owari();}else{
			if(indexer >=listBox1.Items.Count){indexer =listBox1.Items.Count-1;}
			// After receiving into inbox, the first of the last receive_mail rows is selected: 10
			// rows and receive_mail 3 give indexer 7, the eighth row; the counter is cleared so
			// later reloads keep the remembered row.
			if(Form1.boxName=="inbox"){if(receive.receive_mail !=0){indexer =listBox1.Items.Count;indexer =indexer- receive.receive_mail;receive.receive_mail=0;}}
			if(listBox1.Items.Count !=0){
				listBox1.SetSelected(indexer,true);}
				listBox1.Focus();
			}
		}
		
		
		
		void getBody(){
			
			int index2 = listBox1.SelectedIndex;
			string SelfPath = "data/"+Form1.account+"/"+Form1.boxName+"/"+"inbox.box";
			string[] lines = File.ReadAllLines(SelfPath);
			string[] lines1=new string[0];
			// A row holding a run of three tabs and a space has its index line rewritten, the part
			// before the run replaced by one space, so "X\t\t\t a" becomes " \t\t\t a". The row
			// number precedes the line, so findex is above 0 even when the line starts with the
			// run, and an already rewritten line stays the same.
			int findex = listBox1.Text.IndexOf("\t\t\t ");
				if (findex > 0){
				for(int o=0;o<=lines.Length-1;o++){
					// The line is found by its ending, from "uid20" to the end of the row; other
					// lines are copied unchanged.
					if ( !lines[o].EndsWith(listBox1.Text.Substring(listBox1.Text.IndexOf("uid20")))){
					Array.Resize(ref lines1,lines1.Length + 1);
					lines1[lines1.Length - 1] = lines[o].ToString();}else{
					string au2leave= lines[o].ToString().Substring(lines[o].IndexOf("\t\t\t "));
					Array.Resize(ref lines1,lines1.Length + 1);
					lines1[lines1.Length - 1]= " " +au2leave;}}
					File.WriteAllLines(SelfPath,lines1);}
			
			int numb = listBox1.Text.IndexOf("uid20");
			// Adding 3 skips "uid": a row ending "uid20ab.cd" gives fname "20ab.cd" and fname2
			// "20ab"; with no dot, fname2 keeps its previous value.
			fname=listBox1.Text.Substring(numb + 3);
			int feindx = fname.IndexOf(".");
			if(feindx >0){fname2=fname.Substring(0,feindx); }
			// Drafts open in the compose dialog instead of the reader, marked through body.rep22.
			if(Form1.boxName=="draftbox"){body.rep22="draft";newmail form10= new newmail();form10.ShowDialog();form10.Dispose();}else{
			
			this.Hide();
			
			body form2= new body();form2.ShowDialog();form2.Dispose();
			
			base.Show();}
			
			
			// The opened row is restored and whichever list was showing is rebuilt, since the
			// index file may have changed.
			indexer=index2;
			if (find_flag=="main"){main();}else{finding();}
		}
		// キー押し下げイベントを処理するメソッド。
		void listBox1_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			
			// Right and Return open the selected mail, Left closes, and Escape closes from the
			// full list but goes from search results back to the full list.
			if(e.KeyCode == System.Windows.Forms.Keys.Right){this.Hide();getBody();e.Handled = true;}
			if(e.KeyCode == System.Windows.Forms.Keys.Left){this.Hide();owari();e.Handled = true;}
			if(e.KeyCode == System.Windows.Forms.Keys.Escape){if (find_flag=="main"){owari();}else{main();}}
			if(e.KeyCode == System.Windows.Forms.Keys.Delete){getdel();}
			if(e.KeyCode == System.Windows.Forms.Keys.Return){this.Hide();getBody();}


			// Every key reaching this handler clears the select-all mode, so the whole-box delete
			// needs Delete or the delete menu item to follow select-all before any other key
			// arrives here.
			delete_flag="no";
		}
		
		void getdel(){
			
			// The first selected row is remembered; whatever the answer, the mode is reset and the
			// full list reloaded, so deleting from search results returns to the full list.
			indexer = listBox1.SelectedIndex;
			System.Windows.Forms.DialogResult r = MessageBox.Show(lang.message_del3+listBox1.SelectedItems.Count+lang.message_del4, lang.message_del1,System.Windows.Forms.MessageBoxButtons.YesNo,System.Windows.Forms.MessageBoxIcon.Exclamation,System.Windows.Forms.MessageBoxDefaultButton.Button1);
			if (r == System.Windows.Forms.DialogResult.Yes) {
			if (delete_flag=="all"){
			if(Form1.boxName=="resyclebox"){
			// Inside resyclebox, select-all wipes the folder and recreates it with an empty index.
			Form1.DeleteDirectory("data/"+Form1.account+"/"+Form1.boxName);if(!Directory.Exists("data/"+Form1.account+"/"+Form1.boxName)){Directory.CreateDirectory("data/"+Form1.account+"/"+Form1.boxName);}File.WriteAllText("data/"+Form1.account+"/"+Form1.boxName+"/inbox.box","");
			}else{
			//----------リサイクルボックス移動用の部分
				string SelfPath = "data/"+Form1.account+"/"+Form1.boxName+"/"+"inbox.box";
				string data = File.ReadAllText(SelfPath);
				// The box's index is appended to the recycle index and then deleted before the
				// folder copy, so the copy, which overwrites same-named files, cannot replace
				// resyclebox/inbox.box.
				StreamWriter writer = new StreamWriter("data/"+Form1.account+"/resyclebox/inbox.box",true);  
				writer.Write(data);
				writer.Close();
				File.Delete("data/"+Form1.account+"/"+Form1.boxName+"/inbox.box");
				CopyDirectory("data/"+Form1.account+"/"+Form1.boxName,"data/"+Form1.account+"/resyclebox/");
				if(Directory.Exists("data/"+Form1.account+"/"+Form1.boxName)){Form1.DeleteDirectory("data/"+Form1.account+"/"+Form1.boxName);}
				// The box is recreated empty so it stays usable.
				Directory.CreateDirectory("data/"+Form1.account+"/"+Form1.boxName);
				File.WriteAllText("data/"+Form1.account+"/"+Form1.boxName+"/inbox.box","");
			}
			}else{
			
			// Each pass removes the line that ends in the handled mail's "uid" and file name, so
			// several rows and search results each remove their own line.
			for (int a = 0; a < listBox1.SelectedItems.Count; a++){
			
			int numb = listBox1.SelectedItems[a].ToString().IndexOf("uid20");
			fname=listBox1.SelectedItems[a].ToString().Substring(numb + 3);
			int feindx = fname.IndexOf(".");
			string fname2=fname.Substring(0,feindx);
			// In resyclebox a mail is removed for good: its folder, its file and its index line.
			if(Form1.boxName=="resyclebox"){if(Directory.Exists("data/"+Form1.account+"/"+Form1.boxName+"/"+fname2)){Form1.DeleteDirectory("data/"+Form1.account+"/"+Form1.boxName+"/"+fname2);}File.Delete("data/"+Form1.account+"/"+Form1.boxName+"/"+fname);
			
			
			string SelfPath = "data/"+Form1.account+"/"+Form1.boxName+"/"+"inbox.box";
			String[] lines = File.ReadAllLines(SelfPath);
			String[] lines1=new String[0];
			for(int o=0;o<=lines.Length-1;o++){
				// Every line ending in "uid" plus fname is dropped, duplicates included.
				if ( !lines[o].EndsWith("uid"+fname)){
				Array.Resize(ref lines1,lines1.Length + 1);
				lines1[lines1.Length - 1] = lines[o].ToString();}}
				File.WriteAllLines(SelfPath,lines1);
				
			
			}else{
			
			// Outside resyclebox the mail file and its folder move into resyclebox.
			File.Move("data/"+Form1.account+"/"+Form1.boxName+"/"+fname,"data/"+Form1.account+"/resyclebox/"+fname);
			
			if(Directory.Exists("data/"+Form1.account+"/"+Form1.boxName+"/"+fname2)){Directory.Move("data/"+Form1.account+"/"+Form1.boxName+"/"+fname2,"data/"+Form1.account+"/resyclebox/"+fname2);}
			
			string SelfPath = "data/"+Form1.account+"/"+Form1.boxName+"/"+"inbox.box";
			string[] lines = File.ReadAllLines(SelfPath);
			string[] lines1=new string[0];
			for(int o=0;o<=lines.Length-1;o++){
				if ( !lines[o].EndsWith("uid"+fname)){
					Array.Resize(ref lines1,lines1.Length + 1);
					lines1[lines1.Length - 1] = lines[o].ToString();}else{
					// The removed line is appended to the recycle index in UTF-8, so the moved
					// mail is listed there.
					StreamWriter writer1 = new StreamWriter("data/"+Form1.account+"/resyclebox/inbox.box",true,System.Text.Encoding.GetEncoding("UTF-8"));
					writer1.Write(lines[o].ToString()+"\r\n");
					writer1.Close();}}
			File.WriteAllLines(SelfPath,lines1);}
			
			fname="";}
			
			}
			
		}
		delete_flag="no";
		main();
	}
		void findm_Click(object sender, System.EventArgs e)
		{
			// The find dialog opens while this form is hidden, and the search then uses whatever
			// KeyWord holds.
			this.Hide();
			find form11= new find();form11.ShowDialog();form11.Dispose();base.Show();
			indexer=100;
			finding();
		}
		
		void find2_Click(object sender, System.EventArgs e)
		{
			// Find next asks only while no keyword is set; otherwise it reruns the last keyword.
			if(KeyWord==""){find form11= new find();form11.ShowDialog();form11.Dispose();}
			indexer=100;
			finding();
		}
		
		void finding(){
			find_flag="find";
			string SelfPath = "data/" + Form1.account+ "/"+Form1.boxName +"/"+ "inbox.box";
			string[] lines11 = File.ReadAllLines(SelfPath);
			listBox1.Items.Clear();
			int names=1;
			for(int a =0;a<=lines11.Length-1;a++){
			// LastIndexOf takes the final "uid20" in the line, and this local fname hides the
			// static one; every mail file is read on each search.
			int m = lines11[a].ToString().LastIndexOf("uid20");
			string fname = lines11[a].ToString().Substring(m + 3);
			string str = File.ReadAllText("data/" + Form1.account + "/"+Form1.boxName + "/"+ fname);
			// A hit is a keyword found anywhere in the mail text; an empty keyword finds nothing.
			// Matching rows are renumbered from 1, with a space after the number.
			int num = str.ToString().IndexOf(KeyWord);if (num>=0 && KeyWord!=""){listBox1.Items.Add(names +" "+lines11[a].ToString());names++;}}
			// The search selects row indexer, clamped below to the last hit: a new search sets 100,
			// so the last hit, and a return from a mail its own row. When there are no hits, the
			// full list is shown again.
			if(listBox1.Items.Count ==0){main();}else{
			if(indexer >=listBox1.Items.Count){indexer =listBox1.Items.Count-1;}
			listBox1.SetSelected(indexer,true);
			listBox1.Focus();}
		
		}
		void listBox1_SelectedIndexChanged(object sender, EventArgs e)
		{
			if(delete_flag !="all"){
			// With several rows selected SelectedIndex is the lowest one; the sound marks reaching
			// the first or last row.
			if(listBox1.SelectedIndex ==0 || listBox1.SelectedIndex == listBox1.Items.Count-1){Form1.PlaySound("sound/list.wav");}}
		}
		
		void menubod_Click(object sender, System.EventArgs e)
		{
			// body.body_flag chooses plain text here and HTML in menubod2_Click before the same
			// path as Return.
			body.body_flag="text";
			getBody();
		}
		
		void menubod2_Click(object sender, System.EventArgs e)
		{
			body.body_flag="html";
			getBody();
		}
		
		void menuEnd_Click(object sender, System.EventArgs e)
		{
			owari();
		}
		
		void selall_Click(object sender, System.EventArgs e)
		{
			// The mode is set before selecting, so the selection handler stays silent and getdel
			// empties the box.
			delete_flag ="all";
			for (int a =0;a<listBox1.Items.Count;a++){
			listBox1.SetSelected(a,true);}
		}
		
		void delete_Click(object sender, System.EventArgs e)
		{
			getdel();
		}
		void owari(){
			Form1.PlaySound("sound/close.wav");
			// Closing raises FormClosing, which stores the selected row.
			this.Hide();
			this.Close();
		}	
		void listBox_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
		{
			indexer =listBox1.SelectedIndex;
			// With no selection, 10000 makes the next load select the last row.
			if(indexer==-1){indexer =10000;}
		}
		private void japanese(){
			label1.Text = "メール一覧";
			filemenu.Text = "ファイル";
			menuEnd.Text ="ボックス一覧に戻る";
			menubod.Text="本文参照";
			menubod2.Text="ブラウザとして参照";
			editmenu.Text ="編集";
			selall.Text = "全て選択";
			delete.Text = "削除";
			findm.Text = "検索";
			find2.Text = "次検索";
			this.Text="メール一覧";
			
		}
		private void english(){
			label1.Text = "mail list";
			filemenu.Text = "file";
			menuEnd.Text = "back";
			menubod.Text="read a body";
			menubod2.Text="view in browser";
			editmenu.Text = "edit";
			selall.Text = "select all";
			delete.Text = "delete";
			findm.Text = "find";
			find2.Text = "find next";
			this.Text="view mail";
			
		}
		private void arabic(){
			label1.Text = "قائمة البريد";
			filemenu.Text = "القائمة";
			menuEnd.Text = "الذهاب إلى القائمة الرئيسية";
			menubod.Text="قراءة النص";
			menubod2.Text="قراءة باستخدام المتصفح";
			editmenu.Text = "تحرير";
			selall.Text = "إختيار الكل";
			delete.Text = "حزف";
			findm.Text = "البحث";
			find2.Text = "بحث التالي";
			this.Text="قائمة البريد";
			
		}
		
		/// <summary>
		/// Copies files and subfolders recursively, overwriting same-named files; a newly created
		/// destination takes the source folder's attributes.
		/// </summary>
		public static void CopyDirectory(string sourceDirName, string destDirName)
		{
			//移動先ディレクトリがなければ作成する
			if (Directory.Exists(destDirName) == false)
			{
				Directory.CreateDirectory(destDirName);
				File.SetAttributes(destDirName, File.GetAttributes(sourceDirName));
			}
			// A trailing separator lets file names be appended directly.
			if (destDirName[destDirName.Length - 1] != Path.DirectorySeparatorChar)
				destDirName = destDirName + Path.DirectorySeparatorChar;

			//コピー先のディレクトリにファイルをコピー（同名の場合は常に上書き）
			string[] files = Directory.GetFiles(sourceDirName);
			foreach (string file in files)
				System.IO.File.Copy(file, destDirName + Path.GetFileName(file), true);

			//コピー先のディレクトリにあるディレクトリをコピー（再帰を使用）
			string[] dirs = Directory.GetDirectories(sourceDirName);
			foreach (string dir in dirs)
				CopyDirectory(dir, destDirName + Path.GetFileName(dir));
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null)) {
					components.Dispose();
			}
			base.Dispose(disposing);
		}
		/// <summary>
		/// Builds the controls with Arabic texts, which Load replaces for English or Japanese;
		/// Ctrl+Q, Ctrl+A, Ctrl+F and F3 route to close, select-all, find and find next.
		/// </summary>
		void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.label1 = new System.Windows.Forms.Label();
			this.listBox1 = new System.Windows.Forms.ListBox();
			label1.AutoSize = true;
			label1.Location = new System.Drawing.Point(18, 23);
			label1.Name = "label1";
			label1.Size = new System.Drawing.Size(66, 12);
			label1.TabIndex = 0;
			label1.Text = "قائمة البريد";
			// 
			// listBox1
			// 
			this.listBox1.Font = new System.Drawing.Font("Calibri", 12F, System.Drawing.FontStyle.Bold);
			this.listBox1.FormattingEnabled = true;
			this.listBox1.Location = new System.Drawing.Point(0, 0);
			this.listBox1.Name = "listBox1";
			this.listBox1.Anchor = System.Windows.Forms.AnchorStyles.Left|System.Windows.Forms.AnchorStyles.Right|System.Windows.Forms.AnchorStyles.Top|System.Windows.Forms.AnchorStyles.Bottom;  
			this.listBox1.Size = new System.Drawing.Size(640, 480);
			this.listBox1.TabIndex = 0;
			this.listBox1.MultiColumn = true;
			this.listBox1.SelectedIndexChanged += new System.EventHandler(this.listBox1_SelectedIndexChanged);
			this.listBox1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.listBox1_KeyDown);
			this.menuStrip1 = new System.Windows.Forms.MenuStrip();
			this.filemenu = new System.Windows.Forms.ToolStripMenuItem();
			this.editmenu = new System.Windows.Forms.ToolStripMenuItem();
			this.menubod = new System.Windows.Forms.ToolStripMenuItem();
			this.menubod2 = new System.Windows.Forms.ToolStripMenuItem();
			this.menuEnd = new System.Windows.Forms.ToolStripMenuItem();
			this.selall = new System.Windows.Forms.ToolStripMenuItem();
			this.delete = new System.Windows.Forms.ToolStripMenuItem();
			this.findm = new System.Windows.Forms.ToolStripMenuItem();
			this.find2 = new System.Windows.Forms.ToolStripMenuItem();
			this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.filemenu,
			this.editmenu});
			this.menuStrip1.Location = new System.Drawing.Point(0, 0);
			this.menuStrip1.Name = "menuStrip1";
			this.menuStrip1.Size = new System.Drawing.Size(702, 24);
			this.menuStrip1.TabIndex = 0;
			this.menuStrip1.Text = "menuStrip1";
			// 
			// filemenu
			// 
			this.filemenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.menubod,
			this.menubod2,
			this.menuEnd});
			this.filemenu.Name = "filemenu";
			this.filemenu.Size = new System.Drawing.Size(36, 20);
			this.filemenu.Text = "ملف";
			// 
			// menuEnd
			// 
			this.menuEnd.Name = "menuEnd";
			this.menuEnd.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Q)));
			this.menuEnd.Size = new System.Drawing.Size(158, 22);
			this.menuEnd.Text = "الرجوع إلى صندوق الخيارات";
			this.menuEnd.Click += new System.EventHandler(this.menuEnd_Click);
			// 
			// menubod
			// 
			this.menubod.Name = "menubod";
			this.menubod.Size = new System.Drawing.Size(158, 22);
			this.menubod.Text = "قراءة النص";
			this.menubod.Click += new System.EventHandler(this.menubod_Click);
			// 
			// menubod2
			// 
			this.menubod2.Name = "menubod2";
			this.menubod2.Size = new System.Drawing.Size(158, 22);
			this.menubod2.Text = "قراءة النص";
			this.menubod2.Click += new System.EventHandler(this.menubod2_Click);
			// 
			// editmenu
			// 
			this.editmenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.selall,
			this.delete,
			this.findm,
			this.find2});
			this.editmenu.Name = "editmenu";
			this.editmenu.Size = new System.Drawing.Size(36, 20);
			this.editmenu.Text = "تحرير";
			// 
			// selall
			// 
			this.selall.Name = "selall";
			this.selall.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.A)));
			this.selall.Size = new System.Drawing.Size(158, 22);
			this.selall.Text = "إختيار الكل";
			this.selall.Click += new System.EventHandler(this.selall_Click);
			// 
			// delete
			// 
			this.delete.Name = "delete";
			this.delete.Size = new System.Drawing.Size(158, 22);
			this.delete.Text = "حزف";
			this.delete.Click += new System.EventHandler(this.delete_Click);
			// 
			// findm
			// 
			this.findm.Name = "findm";
			this.findm.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.F)));
			this.findm.Size = new System.Drawing.Size(158, 22);
			this.findm.Text = "البحث في الرسائل";
			this.findm.Click += new System.EventHandler(this.findm_Click);
			// 
			// find2
			// 
			this.find2.Name = "find2";
			this.find2.ShortcutKeys = System.Windows.Forms.Keys.F3;
			this.find2.Size = new System.Drawing.Size(158, 22);
			this.find2.Text = "البحث في الرسائل";
			this.find2.Click += new System.EventHandler(this.find2_Click);
			// 
			// listBox
			//                
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(640, 480);
			this.Controls.Add(this.label1 );
			this.Controls.Add(this.listBox1);
			this.Controls.Add(this.menuStrip1);
			this.Text = "قائمة البريد";
			this.FormClosing += new FormClosingEventHandler(this.listBox_FormClosing);
			this.Load += new EventHandler(this.listBox_Load);
			this.menuStrip1.ResumeLayout(false);
			this.menuStrip1.PerformLayout();
        	this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterScreen;
			this.ResumeLayout(false);
			this.PerformLayout();

		}

	}
}
