// Stand-in for the TKMP mail library (POP3 client and mail reader), which is not served here.
// Only the members that LanriLor's receive form calls; the work is handed to MailKit and MimeKit.
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;
using MailKit.Net.Pop3;
using MailKit.Security;
using MimeKit;

namespace TKMP.Net
{
    public enum AuthenticationProtocols { None, SSL }

    public interface IPopLogon
    {
        void Logon(Pop3Client client);
    }

    public class BasicPopLogon : IPopLogon
    {
        private readonly string user;
        private readonly string password;

        public BasicPopLogon(string user, string password)
        {
            this.user = user;
            this.password = password;
        }

        public void Logon(Pop3Client client)
        {
            client.Authenticate(user, password);
        }
    }

    public interface IMailData
    {
        Stream DataStream { get; }
        void ReadBody();
        void Delete();
    }

    public class PopClient
    {
        private readonly Pop3Client client = new Pop3Client();
        private readonly IPopLogon logon;
        private readonly string server;
        private readonly int port;

        public PopClient(IPopLogon logon, string server, int port)
        {
            this.logon = logon;
            this.server = server;
            this.port = port;
        }

        public AuthenticationProtocols AuthenticationProtocol { get; set; }
        public IMailData[] MailDatas { get; private set; } = new IMailData[0];

        // False when the server can't be reached or refuses the logon.
        public bool Connect()
        {
            try
            {
                client.Connect(server, port, AuthenticationProtocol == AuthenticationProtocols.SSL ? SecureSocketOptions.SslOnConnect : SecureSocketOptions.None);
                logon.Logon(client);
                return true;
            }
            catch (System.Exception)
            {
                if (client.IsConnected) client.Disconnect(false);
                return false;
            }
        }

        public IMailData[] GetMailList()
        {
            MailDatas = new IMailData[client.Count];
            for (int i = 0; i < MailDatas.Length; i++) MailDatas[i] = new MailData(client, i);
            return MailDatas;
        }

        // QUIT commits the deletions.
        public void Close()
        {
            if (client.IsConnected) client.Disconnect(true);
        }

        private class MailData : IMailData
        {
            private readonly Pop3Client client;
            private readonly int index;

            public MailData(Pop3Client client, int index)
            {
                this.client = client;
                this.index = index;
            }

            public Stream DataStream { get; private set; }

            public void ReadBody()
            {
                MemoryStream data = new MemoryStream();
                using (Stream raw = client.GetStream(index)) raw.CopyTo(data);
                data.Position = 0;
                DataStream = data;
            }

            public void Delete()
            {
                client.DeleteMessage(index);
            }
        }
    }
}

namespace TKMP.Reader
{
    public class MailReader
    {
        private readonly MimeMessage message;

        public MailReader(Stream stream, bool headerOnly)
        {
            message = MimeMessage.Load(stream);
        }

        // The text part, else the HTML part, with Windows line ends as the program expects.
        public string MainText
        {
            get { return Regex.Replace(message.TextBody ?? message.HtmlBody ?? "", "\r?\n", "\r\n"); }
        }

        public List<File> FileCollection
        {
            get
            {
                List<File> files = new List<File>();
                foreach (MimeEntity entity in message.Attachments)
                    if (entity is MimePart) files.Add(new File((MimePart)entity));
                return files;
            }
        }

        public int FileCount
        {
            get { return FileCollection.Count; }
        }

        public List<Header.HeaderString> HeaderCollection
        {
            get
            {
                List<Header.HeaderString> headers = new List<Header.HeaderString>();
                foreach (MimeKit.Header header in message.Headers)
                    headers.Add(new Header.HeaderString(header.Field, header.Value));
                return headers;
            }
        }
    }

    public class File
    {
        private readonly MimePart part;

        public File(MimePart part)
        {
            this.part = part;
        }

        public string FileName
        {
            get { return part.FileName; }
        }

        // Writes the decoded file into folder under its own name.
        public void FileSave(string folder)
        {
            using (FileStream output = System.IO.File.Create(Path.Combine(folder, Path.GetFileName(FileName))))
                part.Content.DecodeTo(output);
        }
    }
}

namespace TKMP.Reader.Header
{
    public class HeaderString
    {
        public HeaderString(string name, string data)
        {
            Name = name;
            Data = data;
        }

        public string Name { get; private set; }
        public string Data { get; private set; }
    }
}
