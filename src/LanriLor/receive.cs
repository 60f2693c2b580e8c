/*
 * Downloads mail from a POP server, either for one account or, when Form1.setflag is "all", for
 * every numbered folder under data, and files each message into that account's inbox. receive_Load
 * reads each account's setting.config through Settings, copies its connection fields onto this
 * form, then calls Open. Open connects, announces the message count by speech or sound, and
 * handles the messages in list order. For each message it writes a .mb text file named by a
 * millisecond timestamp, saves attachments under a folder of the same name, appends a summary line
 * to inbox.box, and can delete the message from the server. Per-message header values live in
 * instance fields that are cleared after each message, so the loop depends on that reset.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Net.Mail;
using TKMP.Reader;
using TKMP.Net;
using System.Security.Cryptography;

namespace LanriLor
{
public class receive : System.Windows.Forms.Form
{
/// <summary>
/// Set by Open to the number of messages on the server at the last fetch; being static, it keeps
/// its value across instances.
/// </summary>
public static int receive_mail = 0;
    /// <summary>
    /// Account folder number in "all" mode, parsed from the folder name in receive_Load; Open uses
    /// it to build every data path.
    /// </summary>
    private int counter;
    /// <summary>
    /// Next attachment subfolder number within one message; it starts at 1, rises with each saved
    /// attachment and goes back to 1 after each message.
    /// </summary>
    private int fileno = 1;
    /// <summary>
    /// Millisecond timestamp that names the current message's .mb file and attachment folder; it
    /// keeps the previous value so the next message can wait for a new one.
    /// </summary>
    public string fname;
    public string fname2;
    private string body;
    private string sender2;
    private string date;
    private string subject;
    private string to2;
    /// <summary>
    /// data2 is the full text written to the .mb file; data22 is the one-line summary appended to
    /// inbox.box.
    /// </summary>
    private string data2,data22;
    /// <summary>
    /// Current contents of inbox.box, re-read for every message so each write keeps the lines
    /// appended for earlier messages.
    /// </summary>
    private string[] lines7 = new string[0];


    public string inCommingServer;
    public int inCommingPort;
    public string passWord;
    public string userName;
	/// <summary>
	/// Compared with the exact string "true" in Open to switch the POP connection to SSL.
	/// </summary>
	public string ssl1;

	/// <summary>
	/// Compared with the exact string "true" in Open; any other value leaves messages on the
	/// server.
	/// </summary>
	public string delete_flag;
    public string cc;
    public string reply;
    public string uid;

    private int voicename = 0;

	private string attaching = "";

    TKMP.Net.PopClient pop;
	private System.ComponentModel.IContainer components = null;

	public receive()
	{
		InitializeComponent();

	}

	/// <summary>
	/// In "all" mode every top-level directory of data is treated as an account. For example,
	/// folder data/3 sets counter to 3 and loads data/3/setting.config. int.Parse throws if a
	/// folder name is not a number.
	/// </summary>
	void receive_Load(object sender, System.EventArgs e)
	{
		if (Form1.setflag == "all")
		{
            string[] dirs = Directory.GetDirectories("data", "*",
              SearchOption.TopDirectoryOnly);

            for (int i = 0; i <= dirs.Length - 1; i++)
            {
                counter = int.Parse(Path.GetFileName(dirs[i]));
                Settings.LoadFromXmlFile(dirs[i] + "/setting.config");

                delete_flag = Settings.Instance.delete;
                inCommingPort = Settings.Instance.inCommingPort;
                userName = Settings.Instance.userName;
                inCommingServer = Settings.Instance.inCommingServer;
                passWord = Settings.Instance.passWord;
                ssl1 = Settings.Instance.ssl1;
                Open();
            }
		}
		else
		{
            Settings.LoadFromXmlFile("data/" + Form1.account + "/setting.config");

           delete_flag = Settings.Instance.delete;
           inCommingPort = Settings.Instance.inCommingPort;
           userName = Settings.Instance.userName;
           inCommingServer = Settings.Instance.inCommingServer;
           passWord = Settings.Instance.passWord;
           ssl1 = Settings.Instance.ssl1;
            Open();
        }
    }

    /// <summary>
    /// Fetches and stores all messages for the account whose settings are in the fields. Any
    /// exception is shown in a message box, after which the connection is closed, the form hidden
    /// and disposed through owari.
    /// </summary>
    public void Open()
	{

		try
		{
            TKMP.Net.IPopLogon popLogon = new TKMP.Net.BasicPopLogon(userName, passWord);
            pop = new TKMP.Net.PopClient(popLogon, inCommingServer, inCommingPort);
            if (ssl1 == "true") pop.AuthenticationProtocol = TKMP.Net.AuthenticationProtocols.SSL;
            // On a failed connect the user sees an error and the form is disposed, returning
            // before the close at the end.
            if (!pop.Connect()) 
            {
                System.Windows.Forms.MessageBox.Show(lang.receive_error1);
                owari();
                return;
            }
            IMailData[] mails = pop.GetMailList();
            receive_mail = mails.Length;

            // With no messages the user gets a spoken notice if the screen reader runs, plus a
            // sound, and Open returns early.
            if (mails.Length == 0)
            {
                pop.Close();
           
                if (nvdaclient.IsRunning()) nvdaclient.SpeakText(lang.mail_no1);
                Form1.PlaySound(@"sound/bubu.wav");
                owari();
                return;
            }
            else
            {
                // Speaks the count through the screen reader when it runs; otherwise number_reader
                // plays the digits.
                if (nvdaclient.IsRunning()) nvdaclient.SpeakText(lang.mail_no2 + mails.Length.ToString() + lang.mail_no3); else number_reader.numberPlayer(mails.Length.ToString());
            }
            MailReader reader = null;
            Stream  stream = null ;

            int i6 = 0;

            for (i6 = 0; i6 <= mails.Length - 1; i6++)
            {
                if (Form1.setflag == "all")
                {
                    lines7 = System.IO.File.ReadAllLines("data/" + counter + "/inbox/inbox.box");
                }
                else
                {
                    lines7 = System.IO.File.ReadAllLines("data/"+Form1.account + "/inbox/inbox.box");
                }

                Form1.PlaySound(@"sound/receiving.wav");
                mails[i6].ReadBody();
                stream = mails[i6].DataStream;
                reader = new MailReader(stream, false);
                body = reader.MainText;
                // attaching is also cleared at the end of each message, so attachment names from
                // one message never carry into the next.
                if (reader.FileCount == 0)
                {
                    attaching = "";
                    Console.WriteLine("添付ファイルはありません");
                }
                // Each mail gets its own stamp: two mails in one millisecond would share a file.
                while (fname == DateTime.Now.ToString("yyyyMMddHHmmssfff")) { }
                fname = DateTime.Now.ToString("yyyyMMddHHmmssfff");

                // Each attachment goes into its own numbered subfolder, so two files land in
                // inbox/<fname>/1/ and inbox/<fname>/2/ and equal names don't clash. attaching
                // joins the names with no separator.
                foreach (TKMP.Reader.File file in reader.FileCollection)
                {
                    attaching = attaching + file.FileName;
                    string savePath = "data/" + (Form1.setflag == "all" ? counter.ToString() : Form1.account) + "/inbox/" + fname;
                    if (!System.IO.Directory.Exists(savePath))
                        System.IO.Directory.CreateDirectory(savePath);

                    if (!System.IO.Directory.Exists(savePath + "/" + fileno))
                        System.IO.Directory.CreateDirectory(savePath + "/" + fileno);

                    file.FileSave(savePath + "/" + fileno + "/");

                    fileno++;
                }

                // Header names must match exactly, case included, and a later match overwrites an
                // earlier one. Both mail-followup-to and Reply-To append to sender2 after a comma,
                // so From plus Reply-To yields "from,replyto".
                foreach (TKMP.Reader.Header.HeaderString header in reader.HeaderCollection)
                {
                    if (header.Name == "From") sender2 = header.Data;
                    if (header.Name == "Subject") subject = header.Data;
                    if (header.Name == "To") to2 = header.Data;
                    if (header.Name == "Date") date = header.Data;
                    if (header.Name == "Cc") cc = header.Data;  
                    if (header.Name == "mail-followup-to") { reply = header.Data; sender2 = sender2 + "," + reply; }
                    if (header.Name == "Reply-To") { reply = header.Data; sender2 = sender2 + "," + reply; }

                    if (header.Name == "Message-Id") uid = header.Data;
                }
                 // cc stays null unless a Cc header was seen, because it is set back to null after
                 // every message.
                 if (cc != null) to2 = to2 + "cc: " + cc;

                // The two branches differ only in adding the attachment label and names to both
                // the .mb text and the summary line.
                if (attaching == "")
                {
                      data2 = lang.flag + "\t\t\t" + lang.subject + subject + "\r\n" + lang.sender + sender2 + "\r\n" + lang.addr + to2 + "\r\n" + lang.time + date + "\r\n\r\n" + body + "\r\n";
                      // The summary ends with "uid" followed by the .mb file name, which links the
                      // inbox.box line to the stored message.
                      data22 = lang.flag + "\t\t\t" + lang.subject + subject + lang.sender + sender2 + lang.addr + to2 + lang.time + date + "uid" + fname + ".mb";
                    Array.Resize(ref lines7, lines7.Length + 1);
                    lines7[lines7.Length - 1] = data22;
                }
                else {
                      data2 = lang.flag + "\t\t\t" + lang.subject + subject + "\r\n" + lang.sender + sender2 + "\r\n" + lang.addr + to2 + "\r\n"  + lang.attachement + " \t " + attaching + "\r\n" + lang.time + date + "\r\n\r\n" + body + "\r\n";
                      data22 = lang.flag + "\t\t\t"  + lang.attachement +" "+ lang.subject + subject + lang.sender + sender2 +lang.addr  + to2  + lang.attachement + " \t " + attaching + lang.time + date +"uid" + fname + ".mb";
                    Array.Resize(ref lines7, lines7.Length + 1);
                    lines7[lines7.Length - 1] = data22;
                }
                if (Form1.setflag=="all"){
                    System.IO.File.WriteAllText("data/" + counter + "/inbox/" + fname + ".mb", data2);
                    System.IO.File.WriteAllLines("data/" + counter + "/inbox/inbox.box", lines7);
                }
                else{
                    System.IO.File.WriteAllText("data/" + Form1.account + "/inbox/" + fname + ".mb", data2);
                    System.IO.File.WriteAllLines("data/" + Form1.account + "/inbox/inbox.box", lines7);
                }
                // Clears the per-message fields; without this, a header missing from the next
                // message would show the previous message's value.
                to2 = "";
                reply = "";
                sender2 = "";
                subject = "";
                cc = null;
                attaching = "";
                fileno = 1;

                // Deletes by index in pop.MailDatas, taking i6 to be the same message as in the
                // list fetched earlier.
                if (delete_flag == "true") {
                    TKMP.Net.IMailData delmail = pop.MailDatas[i6];
				    delmail.Delete();
                }
            }
		}
		catch (Exception ex)
		{
			MessageBox.Show(ex.Message);
		}
        pop.Close();
        this.Hide();
        owari();
    }


    /// <summary>
    /// Disposes the form; every path out of Open reaches it.
    /// </summary>
    public void owari()
    {
        Dispose();
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {

        this.components = new System.ComponentModel.Container();
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.ClientSize = new System.Drawing.Size(640, 480);
        this.Text = "الإعدادات";
        //
        // receive
        //
        this.Load += new System.EventHandler(this.receive_Load);
        this.ShowInTaskbar = false;
        this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
        this.ResumeLayout(false);
        this.PerformLayout();
    }
}
}
