namespace LanriLor
{
	/// <summary>
	/// The strings shared between forms. flag, subject and attachement are written into mail files
	/// and box indexes: flag has no space or tab, subject and attachement have one space at each
	/// end and none inside.
	/// </summary>
	public static class lang
	{
		public static string message_del1;
		public static string message_del3;
		public static string message_del4;
		public static string receive_error1;
		public static string mail_no1;
		public static string mail_no2;
		public static string mail_no3;
		public static string flag;
		public static string subject;
		public static string sender;
		public static string addr;
		public static string time;
		public static string attachement;

		public static void japanese()
		{
			message_del1 = "削除";
			message_del3 = "選択した";
			message_del4 = "件のメールを削除しますか？";
			receive_error1 = "受信できませんでした。パスワードとサーバーを確かめてください。";
			mail_no1 = "新着メールはありません";
			mail_no2 = "新着メールが";
			mail_no3 = "件あります";
			flag = "未読";
			subject = " 件名: ";
			sender = " 差出人: ";
			addr = " 宛先: ";
			time = " 日付: ";
			attachement = " 添付: ";
		}

		public static void english()
		{
			message_del1 = "delete";
			message_del3 = "do you want to delete ";
			message_del4 = " mails?";
			receive_error1 = "could not receive: check the password and the server";
			mail_no1 = "no new mail";
			mail_no2 = "you have ";
			mail_no3 = " new mails";
			flag = "unread";
			subject = " subject: ";
			sender = " from: ";
			addr = " to: ";
			time = " date: ";
			attachement = " attachment: ";
		}

		public static void arabic()
		{
			message_del1 = "حذف";
			message_del3 = "هل تريد حذف ";
			message_del4 = " من الرسائل؟";
			receive_error1 = "تعذر استلام البريد: تحقق من كلمة المرور والخادم";
			mail_no1 = "لا توجد رسائل جديدة";
			mail_no2 = "لديك ";
			mail_no3 = " رسائل جديدة";
			flag = "جديد";
			subject = " الموضوع: ";
			sender = " المرسل: ";
			addr = " إلى: ";
			time = " التاريخ: ";
			attachement = " المرفقات: ";
		}
	}
}
