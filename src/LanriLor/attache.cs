/*
 * Lists the files stored for the open mail and copies the chosen one to a place the user picks.
 * main walks the numbered subfolders of the mail's folder in sorted order; the folder is built
 * from Form1.account, Form1.boxName and listBox.fname2. It keeps each file's full path in paths
 * while the list shows only the file name, so the same index reads both. OK opens a save dialog
 * named after the selection and copies the file there.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace LanriLor
{
	/// <summary>
	/// Lists the files that receive saved for the open mail under
	/// data/&lt;account&gt;/&lt;boxName&gt;/&lt;listBox.fname2&gt;/&lt;n&gt;/ and saves the chosen one where the user says.
	/// </summary>
	public class attache : Form
	{
		private Label label1;
		private ListBox files;
		private Button OKButton;
		private Button cancelButton;
		/// <summary>
		/// Full paths, in the same order as the names in the list.
		/// </summary>
		private List<string> paths = new List<string>();
		private System.ComponentModel.IContainer components = null;

		public attache()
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

		private void attache_Load(object sender, EventArgs e)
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
			string folder = "data/" + Form1.account + "/" + Form1.boxName + "/" + listBox.fname2;
			if (Directory.Exists(folder)) {
				string[] numbers = Directory.GetDirectories(folder);
				// The folders are sorted as strings, not numbers: folders 1, 2 and 10 come out as
				// 1, 10, 2.
				Array.Sort(numbers);
				// Only files directly inside each numbered folder are taken; deeper folders are
				// not searched.
				foreach (string number in numbers) paths.AddRange(Directory.GetFiles(number));
			}
			foreach (string path in paths) files.Items.Add(Path.GetFileName(path));
			// Selecting the first file lets Enter (the AcceptButton) save it at once.
			if (files.Items.Count > 0) files.SelectedIndex = 0;
			files.Focus();
		}

		private void OKButton_Click(object sender, EventArgs e)
		{
			SaveFileDialog dialog = new SaveFileDialog();
			// files.Text is the selected name, so the dialog offers the attachment's own name.
			dialog.FileName = files.Text;
			if (dialog.ShowDialog() == DialogResult.OK) {
				// Overwrite is true, so a file already at the chosen place is replaced. The form
				// closes only after a copy; a cancelled dialog leaves it open for another choice.
				File.Copy(paths[files.SelectedIndex], dialog.FileName, true);
				owari();
			}
			dialog.Dispose();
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
			label1.Text = "添付ファイル";
			OKButton.Text = "保存";
			cancelButton.Text = "キャンセル";
			Text = "添付ファイル";
		}

		private void english()
		{
			label1.Text = "attachments";
			OKButton.Text = "save";
			cancelButton.Text = "cancel";
			Text = "attachments";
		}

		private void arabic()
		{
			label1.Text = "الملفات المرفقة";
			OKButton.Text = "حفظ";
			cancelButton.Text = "إلغاء الأمر";
			Text = "الملفات المرفقة";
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
			files = new ListBox();
			OKButton = new Button();
			cancelButton = new Button();

			label1.AutoSize = true;
			label1.Location = new Point(18, 10);
			label1.Name = "label1";
			label1.TabIndex = 0;

			files.Location = new Point(18, 30);
			files.Name = "files";
			files.Size = new Size(602, 380);
			files.TabIndex = 1;

			OKButton.Location = new Point(183, 430);
			OKButton.Name = "OKButton";
			OKButton.TabIndex = 2;
			OKButton.UseVisualStyleBackColor = true;
			OKButton.Click += new EventHandler(OKButton_Click);

			cancelButton.Location = new Point(349, 430);
			cancelButton.Name = "cancelButton";
			cancelButton.TabIndex = 3;
			cancelButton.UseVisualStyleBackColor = true;
			cancelButton.Click += new EventHandler(cancelButton_Click);

			AcceptButton = OKButton;
			AutoScaleMode = AutoScaleMode.Font;
			ClientSize = new Size(640, 480);
			Controls.Add(label1);
			Controls.Add(files);
			Controls.Add(OKButton);
			Controls.Add(cancelButton);
			Text = "LanriLor";
			Load += new EventHandler(attache_Load);
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterScreen;
			ResumeLayout(false);
			PerformLayout();
		}
	}
}
