/*
 * Edits the search keyword held in listBox.KeyWord. On load it sets its texts from the "program
 * language" app setting and copies the current keyword into the text box. OK writes the box back
 * to listBox.KeyWord and closes. Cancel and Escape close without writing anything.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Configuration;

namespace LanriLor
{
	public class find : Form
	{
		private Label label2;
		private TextBox finder;
		private Button OKButton;
		private Button cancelButton;
		private System.ComponentModel.IContainer components = null;
		
		public find() 
		{
			
			InitializeComponent();
		}
		private void find_Load(object sender, EventArgs e)
		{
			// Each language is its own check, so a missing or unknown value leaves the texts that
			// InitializeComponent set.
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
			// KeyPreview lets the form see keys before the focused text box does.
			KeyPreview = true;
			main();
		}

		private void main() 
		{
			finder.Text = listBox.KeyWord;
		}
		private void OKButton_Click(object sender, EventArgs e)
		{
			// The keyword changes only here. Every other way of closing leaves it as it was.
			listBox.KeyWord = finder.Text;
			owari();
		}
		
		private void CancelButton_Click(object sender, EventArgs e)
		{
			this.owari();
		}
		private void owari() 
		{
			this.Close();
		}
		protected override bool ProcessDialogKey(System.Windows.Forms.Keys keyData){
			// Escape closes only when no modifier is held. The base call still runs afterwards.
			if(ModifierKeys == 0 && keyData == Keys.Escape){
				owari();
			}
			return base.ProcessDialogKey(keyData);
		}
		private void find_FormClosing(object sender, FormClosingEventArgs e)
		{
			
		}
		
		private void japanese() 
		{
			label2.Text = ("検索キーワード");
			OKButton.Text = "検索する";
			cancelButton.Text = "キャンセル";
			Text = "検索";
		}

		private void english() {
			label2.Text = "find what";
			OKButton.Text = "find";
			cancelButton.Text = "cancel";
			Text = "find";
		}

		private void arabic() {
			label2.Text = "إبحث عن";
			OKButton.Text = "البحث";
			cancelButton.Text = "إلغاء الأمر";
			Text = "البحث";
		}

		protected override void Dispose(bool disposing)
		{
			if(disposing && components != null) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
			label2 = new Label();
			finder = new TextBox();
			OKButton = new Button();
			cancelButton = new Button();
			
			label2.AutoSize = true;
			label2.Location = new Point(18, 23);
			label2.Name = "label2";
			label2.Size = new Size(66, 12);
			label2.TabIndex = 0;
			label2.Text = "検索キーワード";
			
			finder.Location = new Point(20, 47);
			finder.Name = "finder";
			finder.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			finder.TabIndex = 0;
			finder.Text = "";
			
			OKButton.Location = new Point(183, 259);
			OKButton.Name = "OKButton";
			OKButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			OKButton.TabIndex = 3;
			OKButton.Text = "検索する";
			OKButton.UseVisualStyleBackColor = true;
			OKButton.Click += new EventHandler(OKButton_Click);
			
			cancelButton.DialogResult = DialogResult.Cancel;
			cancelButton.Location = new Point(349, 259);
			cancelButton.Name = "cancelButton";
			cancelButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			cancelButton.TabIndex = 4;
			cancelButton.Text = "閉じる";
			cancelButton.UseVisualStyleBackColor = true;
			cancelButton.Click += new EventHandler(CancelButton_Click);
			
			AcceptButton = OKButton;
			CancelButton = cancelButton;
			AutoScaleMode = AutoScaleMode.Font;
			ClientSize = new Size(640, 480);
			Controls.Add(label2);
			Controls.Add(finder);
			Controls.Add(OKButton);
			Controls.Add(cancelButton);
			Text = "メール検索";
			FormClosing += new FormClosingEventHandler(find_FormClosing);
			Load += new EventHandler(find_Load);
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterScreen;
			ResumeLayout(false);
			PerformLayout();
		}
	}
}
