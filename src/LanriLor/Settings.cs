/*
 * Keeps one account's settings in the single static Instance and reads or writes them as XML with
 * XmlSerializer. LoadFromXmlFile replaces Instance with the file's contents. SaveToXmlFile writes
 * Instance to setting.config inside the folder named by setting.setFile, so that folder must be
 * set first.
 */
using System.IO;
using System.Xml.Serialization;

namespace LanriLor
{
	/// <summary>
	/// One account's settings, kept in data/&lt;n&gt;/setting.config. ssl1, ssl2 and delete hold
	/// "true" or "false".
	/// </summary>
	public class Settings
	{
		public static Settings Instance = new Settings();

		public string names;
		public string mails;
		public string userName;
		public string passWord;
		public string inCommingServer;
		public string outCommingServer;
		public int inCommingPort;
		public int outCommingPort;
		public string ssl1;
		public string ssl2;
		public string delete;

		public static void LoadFromXmlFile(string path)
		{
			using (StreamReader reader = new StreamReader(path))
				Instance = (Settings)new XmlSerializer(typeof(Settings)).Deserialize(reader);
		}

		public static void SaveToXmlFile()
		{
			using (StreamWriter writer = new StreamWriter(setting.setFile + "/setting.config"))
				new XmlSerializer(typeof(Settings)).Serialize(writer, Instance);
		}
	}
}
