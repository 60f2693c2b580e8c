namespace LanriLor
{
    partial class body
    {
        /// <summary>
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナーで生成されたコード

        /// <summary>
        /// デザイナー サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディターで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.webBrowser1 = new System.Windows.Forms.WebBrowser();
            this.label1 = new System.Windows.Forms.Label();
            this.mainText = new System.Windows.Forms.TextBox();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.filemenu = new System.Windows.Forms.ToolStripMenuItem();
            this.rep1 = new System.Windows.Forms.ToolStripMenuItem();
            this.rep2 = new System.Windows.Forms.ToolStripMenuItem();
            this.addr = new System.Windows.Forms.ToolStripMenuItem();
            this.menuEnd = new System.Windows.Forms.ToolStripMenuItem();
            this.attachem = new System.Windows.Forms.ToolStripMenuItem();
            this.txt1 = new System.Windows.Forms.ToolStripMenuItem();
            this.link = new System.Windows.Forms.ToolStripMenuItem();
            this.editmenu = new System.Windows.Forms.ToolStripMenuItem();
            this.all1 = new System.Windows.Forms.ToolStripMenuItem();
            this.copy = new System.Windows.Forms.ToolStripMenuItem();
            // 
            // webBrowser1
            // 
            this.webBrowser1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.webBrowser1.Location = new System.Drawing.Point(0, 25);
            this.webBrowser1.MinimumSize = new System.Drawing.Size(20, 20);
            this.webBrowser1.Name = "webBrowser1";
            this.webBrowser1.Size = new System.Drawing.Size(971, 366);
            this.webBrowser1.TabIndex = 0;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(18, 23);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(66, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "محتوى الرسالة";
            // 
            // mainText
            // 
            this.mainText.Location = new System.Drawing.Point(0, 0);
            this.mainText.Multiline = true;
            this.mainText.Name = "mainText";
            this.mainText.ReadOnly = true;
            this.mainText.Size = new System.Drawing.Size(640, 480);
            this.mainText.Anchor =
                (System.Windows.Forms.AnchorStyles)
                    (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left |
                     System.Windows.Forms.AnchorStyles.Right);
            this.mainText.TabIndex = 0;
            this.mainText.Text = "";
            this.mainText.WordWrap = false;
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {this.filemenu, this.editmenu});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(702, 24);
            this.menuStrip1.TabIndex = 0;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // filemenu
            // 
            this.filemenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[]
                                                     {
                                                         this.rep1, this.rep2, this.attachem, this.txt1, this.link, this.addr,
                                                         this.menuEnd
                                                     });
            this.filemenu.Name = "filemenu";
            this.filemenu.Size = new System.Drawing.Size(36, 20);
            this.filemenu.Text = "ملف";
            // 
            // rep1
            // 
            this.rep1.Name = "rep1";
            this.rep1.Size = new System.Drawing.Size(158, 22);
            this.rep1.Text = "الرد على الرسالة";
            this.rep1.Click += new System.EventHandler(this.rep1_Click);
            // 
            // rep2
            // 
            this.rep2.Name = "rep2";
            this.rep2.ShortcutKeys = ((System.Windows.Forms.Keys) ((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.F)));
            this.rep2.Size = new System.Drawing.Size(158, 22);
            this.rep2.Text = "تحويل الرسالة";
            this.rep2.Click += new System.EventHandler(this.rep2_Click);
            // 
            // menuEnd
            // 
            this.menuEnd.Name = "menuEnd";
            this.menuEnd.ShortcutKeys = ((System.Windows.Forms.Keys) ((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Q)));
            this.menuEnd.Size = new System.Drawing.Size(158, 22);
            this.menuEnd.Text = "الرجوع إلى قائمة البريد";
            this.menuEnd.Click += new System.EventHandler(this.menuEnd_Click);
            // 
            // attachem
            // 
            this.attachem.Name = "attachem";
            this.attachem.ShortcutKeys = ((System.Windows.Forms.Keys) ((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.T)));
            this.attachem.Size = new System.Drawing.Size(158, 22);
            this.attachem.Text = "المرفقات";
            this.attachem.Click += new System.EventHandler(this.attachem_Click);
            // 
            // txt1
            // 
            this.txt1.Name = "txt1";
            this.txt1.Size = new System.Drawing.Size(158, 22);
            this.txt1.Text = "حفظ المحتوى";
            this.txt1.Click += new System.EventHandler(this.txt1_Click);
            // 
            // link
            // 
            this.link.Name = "link";
            this.link.ShortcutKeys = System.Windows.Forms.Keys.F5;
            this.link.Size = new System.Drawing.Size(158, 22);
            this.link.Text = "فتح الرابط";
            this.link.Click += new System.EventHandler(this.link_Click);
            // 
            // addr
            // 
            this.addr.Name = "addr";
            this.addr.ShortcutKeys = ((System.Windows.Forms.Keys) ((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.B)));
            this.addr.Size = new System.Drawing.Size(158, 22);
            this.addr.Text = "إضافة إلى جهة الاتصال";
            this.addr.Click += new System.EventHandler(this.addr_Click);
            // 
            // editmenu
            // 
            this.editmenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {this.all1, this.copy});
            this.editmenu.Name = "editmenu";
            this.editmenu.Size = new System.Drawing.Size(36, 20);
            this.editmenu.Text = "تحرير";
            // 
            // all1
            // 
            this.all1.Name = "all1";
            this.all1.Size = new System.Drawing.Size(158, 22);
            this.all1.Text = "إختيار الكل";
            this.all1.Click += new System.EventHandler(this.all1_Click);
            // 
            // copy
            // 
            this.copy.Name = "copy";
            this.copy.ShortcutKeys = ((System.Windows.Forms.Keys) ((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.C)));
            this.copy.Size = new System.Drawing.Size(158, 22);
            this.copy.Text = "نسخ";
            this.copy.Click += new System.EventHandler(this.copy_Click);
            // 
            // body
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(640, 480);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.mainText);
            this.Controls.Add(this.menuStrip1);
            this.Controls.Add(this.webBrowser1);
            this.Text = "المحتوى";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.body_FormClosing);
            this.Load += new System.EventHandler(this.body_Load);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.ResumeLayout(false);
            this.PerformLayout();
        }





        #endregion

        private System.Windows.Forms.WebBrowser webBrowser1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox mainText;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem filemenu;
        private System.Windows.Forms.ToolStripMenuItem menuEnd;
        private System.Windows.Forms.ToolStripMenuItem rep1;
        private System.Windows.Forms.ToolStripMenuItem rep2;
        private System.Windows.Forms.ToolStripMenuItem attachem;
        private System.Windows.Forms.ToolStripMenuItem addr;
        private System.Windows.Forms.ToolStripMenuItem txt1;
        private System.Windows.Forms.ToolStripMenuItem link;
        private System.Windows.Forms.ToolStripMenuItem editmenu;
        private System.Windows.Forms.ToolStripMenuItem all1;
        private System.Windows.Forms.ToolStripMenuItem copy;
    }
}
