// Replacement of outside code: Simple MAPI (mapi32.dll), through which the program hands a photo
// e-mail to the user's mail client. There is no MAPI on Linux, so MAPISendMail builds the message
// itself (recipients, subject, text and the photos as attachments) and sends it with
// System.Net.Mail to the SMTP server named by the setting "SMTP Server" (host:port, default
// 127.0.0.1:25), from the address in the setting "My EMail Address" (MAPI sent from the mail
// profile's own address).
using System;
using System.Net.Mail;
using PhotoFinaleCore;

namespace PhotoFinale
{
	public class SimpleMAPI
	{
		public const int SUCCESS_SUCCESS = 0;
		public const int MAPI_LOGON_UI = 0x1;
		public const int MAPI_LOGOFF_SHARED = 0x1;
		public const int MAPI_DIALOG = 0x8;
		public const int MAPI_TO = 1;

		private const int MAPI_E_FAILURE = 2;
		private const int MAPI_E_INVALID_SESSION = 19;

		private static int lastSession = 0;

		public struct MapiRecipDesc
		{
			public int Reserved;
			public int RecipClass;
			public string szName;
			public string szAddress;
			public int cbEID;
			public byte[] lpEID;
		}

		public struct MapiFileDesc
		{
			public int Reserved;
			public int Flags;
			public int nPosition;
			public string szPathName;
			public string szFileName;
			public object lpFileType;
		}

		public struct MapiMessage
		{
			public int Reserved;
			public string szSubject;
			public string szNoteText;
			public string szMessageType;
			public string szDateReceived;
			public string szConversationID;
			public int Flags;
			public object lpOriginator;
			public int nRecipCount;
			public MapiRecipDesc[] lpRecips;
			public int nFileCount;
			public MapiFileDesc[] lpFiles;
		}

		/// <summary>Opens a mail session; the session number is never 0.</summary>
		public static int MAPILogon(int ulUIParam, string profile, string password, int flags, int reserved, out int session)
		{
			session = System.Threading.Interlocked.Increment(ref lastSession);
			return SUCCESS_SUCCESS;
		}

		public static int MAPILogoff(int session, int ulUIParam, int flags, int reserved)
		{
			return session != 0 ? SUCCESS_SUCCESS : MAPI_E_INVALID_SESSION;
		}

		/// <summary>
		/// Sends the message through the SMTP server of the "SMTP Server" setting. Returns
		/// SUCCESS_SUCCESS, or MAPI_E_FAILURE when the message cannot be built or sent.
		/// </summary>
		public static int MAPISendMail(int session, int ulUIParam, MapiMessage message, int flags, int reserved)
		{
			if (session == 0)
				return MAPI_E_INVALID_SESSION;
			try
			{
				using (MailMessage mail = new MailMessage())
				{
					string sender = (string)Config.GetValue("My EMail Address");
					string senderName = (string)Config.GetValue("My Name");
					mail.From = new MailAddress(sender, senderName == null ? "" : senderName);

					for (int i = 0; i < message.nRecipCount; i++)
					{
						MapiRecipDesc recip = message.lpRecips[i];
						string address = recip.szAddress;
						if (address.StartsWith("SMTP:", StringComparison.OrdinalIgnoreCase))
							address = address.Substring(5);
						mail.To.Add(new MailAddress(address, recip.szName == null ? "" : recip.szName));
					}

					mail.Subject = message.szSubject == null ? "" : message.szSubject;
					mail.Body = message.szNoteText == null ? "" : message.szNoteText;

					for (int i = 0; i < message.nFileCount; i++)
					{
						MapiFileDesc file = message.lpFiles[i];
						Attachment attachment = new Attachment(file.szPathName);
						if (file.szFileName != null && file.szFileName.Length > 0)
							attachment.Name = file.szFileName;
						mail.Attachments.Add(attachment);
					}

					string host;
					int port;
					ParseServer((string)Config.GetValue("SMTP Server"), out host, out port);
					using (SmtpClient client = new SmtpClient(host, port))
					{
						client.DeliveryMethod = SmtpDeliveryMethod.Network;
						client.Send(mail);
					}
				}
				return SUCCESS_SUCCESS;
			}
			catch (Exception ex)
			{
				Log.Exception(ex);
				return MAPI_E_FAILURE;
			}
		}

		/// <summary>"host:port" or "host" (port 25); empty means 127.0.0.1:25.</summary>
		private static void ParseServer(string server, out string host, out int port)
		{
			host = "127.0.0.1";
			port = 25;
			if (server == null || server.Trim().Length == 0)
				return;
			server = server.Trim();
			int colon = server.LastIndexOf(':');
			if (colon > 0 && server.IndexOf(':') == colon)
			{
				host = server.Substring(0, colon);
				port = int.Parse(server.Substring(colon + 1));
			}
			else
				host = server;
		}
	}
}
