/*
 * Saves body.rep as a text file under the typed name, then closes; cancel and Escape close without
 * writing. The name is used as a path as given, so a bare name lands in the process's working
 * directory.
 */
using System;
using System.Configuration;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace LanriLor
{
	/// <summary>
	/// Saves the mail's text, body.rep, as a text file under the name the user gives.
	/// </summary>
	public class txt : Form
	{
		private Label label1;
		private TextBox fileName;
		private Button OKButton;
		private Button cancelButton;
		private System.ComponentModel.IContainer components = null;

		public txt()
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

		private void txt_Load(object sender, EventArgs e)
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
			// With focus in the name box, the user can type and press Enter, which triggers the
			// AcceptButton and saves at once.
			fileName.Focus();
		}

		private void OKButton_Click(object sender, EventArgs e)
		{
			string name = fileName.Text;
			// The check is case-sensitive: "notes.TXT" becomes "notes.TXT.txt", and an empty name
			// gives ".txt".
			if (!name.EndsWith(".txt")) name = name + ".txt";
			// WriteAllText replaces any file of that name without asking and writes UTF-8 without
			// a byte order mark.
			File.WriteAllText(name, body.rep);
			owari();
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
			label1.Text = "ファイル名";
			OKButton.Text = "保存";
			cancelButton.Text = "キャンセル";
			Text = "名前をつけてテキスト保存";
		}

		private void english()
		{
			label1.Text = "file name";
			OKButton.Text = "save";
			cancelButton.Text = "cancel";
			Text = "save as txt file";
		}

		private void arabic()
		{
			label1.Text = "اسم الملف";
			OKButton.Text = "حفظ";
			cancelButton.Text = "إلغاء الأمر";
			Text = "حفظ المحتوى";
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
			fileName = new TextBox();
			OKButton = new Button();
			cancelButton = new Button();

			label1.AutoSize = true;
			label1.Location = new Point(18, 23);
			label1.Name = "label1";
			label1.TabIndex = 0;

			fileName.Location = new Point(20, 47);
			fileName.Name = "fileName";
			fileName.Size = new Size(400, 20);
			fileName.TabIndex = 1;

			OKButton.Location = new Point(183, 259);
			OKButton.Name = "OKButton";
			OKButton.TabIndex = 2;
			OKButton.UseVisualStyleBackColor = true;
			OKButton.Click += new EventHandler(OKButton_Click);

			cancelButton.Location = new Point(349, 259);
			cancelButton.Name = "cancelButton";
			cancelButton.TabIndex = 3;
			cancelButton.UseVisualStyleBackColor = true;
			cancelButton.Click += new EventHandler(cancelButton_Click);

			AcceptButton = OKButton;
			AutoScaleMode = AutoScaleMode.Font;
			ClientSize = new Size(640, 480);
			Controls.Add(label1);
			Controls.Add(fileName);
			Controls.Add(OKButton);
			Controls.Add(cancelButton);
			Text = "LanriLor";
			Load += new EventHandler(txt_Load);
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterScreen;
			ResumeLayout(false);
			PerformLayout();
		}
	}
}
