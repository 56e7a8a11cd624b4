// Part of the web-service stand-in (see Program.cs): what it stores, in its data folder.
//   dealers.xml            dealer profiles, catalogues and the newest version (copied at the first start
//                          from data/dealers.xml next to the exe; UpdateDealer/UpdateService write it)
//   mail/<id>/             one mail message: message.txt (headers and text), its attachments, and after
//                          SendMessage message.eml (the MIME message as sent)
//   orders/<id>/           one order: account.txt, order.xml, photos/<file name>
//   smtp/<n>.eml           each message taken by the SMTP listener
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Text;
using System.Xml;

namespace ServiceStandIn
{
	public class Store
	{
		public const string VendorNs = "http://www.vendor.example";

		private readonly object gate = new object();
		private readonly string root;
		private readonly string dealersPath;
		private readonly XmlDocument dealers = new XmlDocument();

		private class Message
		{
			public string Directory, Sender, Subject, Body;
			public List<Attachment> Attachments = new List<Attachment>();
		}

		private class Attachment
		{
			public string Path, Name;
			public long DeclaredSize, Written;
			public int NextSection;
		}

		private readonly Dictionary<int, Message> messages = new Dictionary<int, Message>();
		private readonly Dictionary<int, Attachment> attachments = new Dictionary<int, Attachment>();
		private int nextAttachmentId = 1;

		public Store(string root)
		{
			this.root = root;
			Directory.CreateDirectory(root);
			dealersPath = Path.Combine(root, "dealers.xml");
			if (!File.Exists(dealersPath))
			{
				File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data", "dealers.xml"), dealersPath);
			}
			dealers.XmlResolver = null;
			dealers.Load(dealersPath);
		}

		public string Root
		{
			get { return root; }
		}

		// ---- dealers -------------------------------------------------------------------------

		private XmlElement DealerById(int id)
		{
			foreach (XmlElement dealer in dealers.DocumentElement.SelectNodes("Dealer"))
			{
				if (dealer.GetAttribute("Id") == id.ToString(CultureInfo.InvariantCulture))
				{
					return dealer;
				}
			}
			return null;
		}

		// The listed account name, or else the dealer whose Id equals the name's trailing digits.
		private XmlElement DealerByAccount(string account)
		{
			if (string.IsNullOrEmpty(account))
			{
				return null;
			}
			foreach (XmlElement dealer in dealers.DocumentElement.SelectNodes("Dealer"))
			{
				if (string.Equals(dealer.GetAttribute("AccountName"), account, StringComparison.OrdinalIgnoreCase))
				{
					return dealer;
				}
			}
			int start = account.Length;
			while (start > 0 && char.IsDigit(account[start - 1]))
			{
				start--;
			}
			int id;
			if (start < account.Length && int.TryParse(account.Substring(start), out id))
			{
				return DealerById(id);
			}
			return null;
		}

		private XmlElement KnownDealer(string account)
		{
			XmlElement dealer = DealerByAccount(account);
			if (dealer == null)
			{
				throw new StandInError(404, "Unknown account: " + account);
			}
			return dealer;
		}

		private static XmlElement Profile(XmlElement dealer)
		{
			XmlElement profile = (XmlElement)dealer.SelectSingleNode("Profile");
			if (profile == null)
			{
				profile = dealer.OwnerDocument.CreateElement("Profile");
				dealer.AppendChild(profile);
			}
			return profile;
		}

		private static string Field(XmlElement dealer, string name)
		{
			XmlNode node = Profile(dealer).SelectSingleNode(name);
			return node == null ? null : node.InnerText;
		}

		private static bool IsLogo(string name)
		{
			return name == "LogoSmall" || name == "LogoMedium" || name == "LogoLarge";
		}

		// A logo that is not a URL is served by this server: it becomes a URL on the address the request came to.
		private static string Value(XmlElement field, string origin)
		{
			string value = field.InnerText;
			if (IsLogo(field.LocalName) && value.Length > 0 && !value.StartsWith("http"))
			{
				return origin + "/" + value.TrimStart('/');
			}
			return value;
		}

		// The new-style profile document: DealerProfile in the vendor namespace, AccountName first.
		private static string ProfileXml(XmlElement dealer, string origin)
		{
			StringWriter text = new StringWriter();
			XmlWriterSettings settings = new XmlWriterSettings();
			settings.OmitXmlDeclaration = true;
			using (XmlWriter w = XmlWriter.Create(text, settings))
			{
				w.WriteStartElement("DealerProfile", VendorNs);
				w.WriteElementString("AccountName", VendorNs, dealer.GetAttribute("AccountName"));
				foreach (XmlNode node in Profile(dealer).ChildNodes)
				{
					if (node is XmlElement)
					{
						w.WriteElementString(node.LocalName, VendorNs, Value((XmlElement)node, origin));
					}
				}
				w.WriteEndElement();
			}
			return text.ToString();
		}

		/// <summary>Profile.GetDealer: the dealer's profile document, "" for an unknown account.</summary>
		public string GetDealer(string account, string origin)
		{
			lock (gate)
			{
				XmlElement dealer = DealerByAccount(account);
				return dealer == null ? "" : ProfileXml(dealer, origin);
			}
		}

		/// <summary>Profile.UpdateDealer: replaces the profile, if the user name and password are the dealer's.</summary>
		public void UpdateDealer(string account, string profileXml, string userName, string password, string origin)
		{
			lock (gate)
			{
				XmlElement dealer = KnownDealer(account);
				if (userName != Field(dealer, "OrderServiceUsername") || password != Field(dealer, "OrderServicePassword"))
				{
					throw new StandInError(403, "Invalid user name or password");
				}
				XmlDocument given = Parse(profileXml, "DealerProfile");
				XmlElement profile = Profile(dealer);
				XmlElement old = (XmlElement)profile.CloneNode(true);
				profile.RemoveAll();
				foreach (XmlNode node in given.DocumentElement.ChildNodes)
				{
					if (node is XmlElement && node.LocalName != "AccountName" && node.LocalName != "LastUpdate")
					{
						XmlElement field = dealers.CreateElement(node.LocalName);
						field.InnerText = node.InnerText;
						XmlElement oldField = (XmlElement)old.SelectSingleNode(node.LocalName);
						if (IsLogo(node.LocalName) && oldField != null)
						{
							// a logo this server serves keeps its path and size
							if (node.InnerText == Value(oldField, origin))
							{
								field.InnerText = oldField.InnerText;
							}
							foreach (XmlAttribute attribute in oldField.Attributes)
							{
								field.SetAttribute(attribute.Name, attribute.Value);
							}
						}
						profile.AppendChild(field);
					}
				}
				XmlElement lastUpdate = dealers.CreateElement("LastUpdate");
				lastUpdate.InnerText = DateTime.Now.ToString("s", CultureInfo.InvariantCulture);
				profile.PrependChild(lastUpdate);
				SaveDealers();
			}
		}

		/// <summary>Profile.GetUser: the profile of the dealer whose order-service login this is.</summary>
		public string GetUser(string userName, string password, string origin)
		{
			lock (gate)
			{
				foreach (XmlElement dealer in dealers.DocumentElement.SelectNodes("Dealer"))
				{
					if (!string.IsNullOrEmpty(userName) && userName == Field(dealer, "OrderServiceUsername") && password == Field(dealer, "OrderServicePassword"))
					{
						return ProfileXml(dealer, origin);
					}
				}
				throw new StandInError(403, "Invalid user name or password");
			}
		}

		/// <summary>CyneTia.Dealer.GetProfile: the profile in the old field names, null for an unknown id.</summary>
		public List<KeyValuePair<string, string>> GetProfile(int dealerId, string origin)
		{
			lock (gate)
			{
				XmlElement dealer = DealerById(dealerId);
				if (dealer == null)
				{
					return null;
				}
				// old name -> new-style field
				string[,] names = {
					{ "Name", "Name" }, { "EMail", "EMail" }, { "Phone", "Phone" }, { "Fax", "Fax" },
					{ "WebSite", "WebSite" }, { "OrderSite", "OrderSite" }, { "Icon", "LogoSmall" },
					{ "Logo", "LogoMedium" }, { "OrderLogo", "LogoLarge" }, { "PromotionMessage", "PromotionMessage" },
					{ "PromotionSite", "PromotionSite" }, { "OrderServiceUserName", "OrderServiceUsername" },
					{ "OrderServicePassword", "OrderServicePassword" } };
				List<KeyValuePair<string, string>> profile = new List<KeyValuePair<string, string>>();
				profile.Add(new KeyValuePair<string, string>("Id", dealerId.ToString(CultureInfo.InvariantCulture)));
				for (int i = 0; i < names.GetLength(0); i++)
				{
					XmlElement field = (XmlElement)Profile(dealer).SelectSingleNode(names[i, 1]);
					profile.Add(new KeyValuePair<string, string>(names[i, 0], field == null ? null : Value(field, origin)));
				}
				string lastUpdate = Field(dealer, "LastUpdate");
				profile.Add(new KeyValuePair<string, string>("LastUpdated", XmlConvert.ToString(lastUpdate == null ? DateTime.MinValue : DateTime.Parse(lastUpdate, CultureInfo.InvariantCulture), "yyyy-MM-ddTHH:mm:ss")));
				return profile;
			}
		}

		/// <summary>A blank PNG for a logo path that some dealer's profile names, else null.</summary>
		public byte[] Logo(string path)
		{
			int width = 0, height = 0;
			lock (gate)
			{
				foreach (XmlElement dealer in dealers.DocumentElement.SelectNodes("Dealer"))
				{
					foreach (XmlNode node in Profile(dealer).ChildNodes)
					{
						XmlElement field = node as XmlElement;
						if (field != null && IsLogo(field.LocalName) && field.InnerText.TrimStart('/') == path)
						{
							int.TryParse(field.GetAttribute("Width"), out width);
							int.TryParse(field.GetAttribute("Height"), out height);
							width = width > 0 ? Math.Min(width, 1000) : 32;
							height = height > 0 ? Math.Min(height, 1000) : 32;
						}
					}
				}
			}
			if (width == 0 || path.Length == 0)
			{
				return null;
			}
			using (Bitmap bitmap = new Bitmap(width, height))
			using (Graphics g = Graphics.FromImage(bitmap))
			using (MemoryStream png = new MemoryStream())
			{
				g.Clear(Color.White);
				bitmap.Save(png, ImageFormat.Png);
				return png.ToArray();
			}
		}

		/// <summary>The update check: the newest version, then the download address.</summary>
		public string UpdateInfo(Uri request)
		{
			lock (gate)
			{
				XmlElement update = (XmlElement)dealers.DocumentElement.SelectSingleNode("Update");
				if (update == null)
				{
					throw new StandInError(404, "no version information");
				}
				string download = update.GetAttribute("Download");
				if (!download.StartsWith("http"))
				{
					download = "http://" + request.Authority + "/" + download.TrimStart('/');
				}
				return update.GetAttribute("Version") + "\n" + download + "\n";
			}
		}

		// ---- order service -------------------------------------------------------------------

		/// <summary>OrderService.GetService: the account's catalogue.</summary>
		public string GetService(string account)
		{
			lock (gate)
			{
				XmlNode service = KnownDealer(account).SelectSingleNode("OrderService");
				if (service == null)
				{
					throw new StandInError(404, "No order service for account " + account);
				}
				return service.OuterXml;
			}
		}

		/// <summary>OrderService.UpdateService: replaces the account's catalogue.</summary>
		public void UpdateService(string account, string orderServiceXml)
		{
			lock (gate)
			{
				XmlElement dealer = KnownDealer(account);
				XmlDocument given = Parse(orderServiceXml, "OrderService");
				XmlNode imported = dealers.ImportNode(given.DocumentElement, true);
				XmlNode old = dealer.SelectSingleNode("OrderService");
				if (old != null)
				{
					dealer.ReplaceChild(imported, old);
				}
				else
				{
					dealer.AppendChild(imported);
				}
				SaveDealers();
			}
		}

		/// <summary>POST ?op=SubmitOrder: records the order and returns its new id.</summary>
		public string SubmitOrder(string account, byte[] orderXml)
		{
			string accountName;
			lock (gate)
			{
				accountName = KnownDealer(account).GetAttribute("AccountName");
			}
			try
			{
				new XmlDocument { XmlResolver = null }.Load(new MemoryStream(orderXml));
			}
			catch (XmlException e)
			{
				throw new StandInError(400, "The order is not XML: " + e.Message);
			}
			lock (gate)
			{
				string ordersDirectory = Path.Combine(root, "orders");
				int id = NextNumber(ordersDirectory, 1001);
				string directory = Path.Combine(ordersDirectory, id.ToString(CultureInfo.InvariantCulture));
				Directory.CreateDirectory(Path.Combine(directory, "photos"));
				File.WriteAllBytes(Path.Combine(directory, "order.xml"), orderXml);
				File.WriteAllText(Path.Combine(directory, "account.txt"), accountName);
				return id.ToString(CultureInfo.InvariantCulture);
			}
		}

		/// <summary>POST ?op=SubmitPhoto: stores one photo of a recorded order.</summary>
		public void SubmitPhoto(string orderId, string name, byte[] photo)
		{
			string directory = OrderDirectory(orderId);
			string fileName = SafeName(name);
			if (fileName == null)
			{
				throw new StandInError(400, "no photo name");
			}
			lock (gate)
			{
				File.WriteAllBytes(Path.Combine(directory, "photos", fileName), photo);
			}
		}

		/// <summary>OrderService.GetOrders: &lt;Orders&gt; with one &lt;Order Id=".."&gt; per recorded order of the account, holding its XML.</summary>
		public string GetOrders(string account)
		{
			lock (gate)
			{
				string accountName = KnownDealer(account).GetAttribute("AccountName");
				XmlDocument result = new XmlDocument();
				XmlElement orders = result.CreateElement("Orders");
				orders.SetAttribute("Account", accountName);
				result.AppendChild(orders);
				foreach (int id in Numbers(Path.Combine(root, "orders")))
				{
					string directory = Path.Combine(root, "orders", id.ToString(CultureInfo.InvariantCulture));
					string accountFile = Path.Combine(directory, "account.txt");
					if (!File.Exists(accountFile) || File.ReadAllText(accountFile) != accountName)
					{
						continue;
					}
					XmlElement order = result.CreateElement("Order");
					order.SetAttribute("Id", id.ToString(CultureInfo.InvariantCulture));
					XmlDocument orderXml = new XmlDocument();
					orderXml.XmlResolver = null;
					orderXml.Load(Path.Combine(directory, "order.xml"));
					order.AppendChild(result.ImportNode(orderXml.DocumentElement, true));
					orders.AppendChild(order);
				}
				return result.OuterXml;
			}
		}

		/// <summary>OrderService.GetOrderPhotos: the file names of the photos stored for these orders.</summary>
		public string[] GetOrderPhotos(string[] orderIds)
		{
			List<string> names = new List<string>();
			lock (gate)
			{
				foreach (string orderId in orderIds)
				{
					string[] files = Directory.GetFiles(Path.Combine(OrderDirectory(orderId), "photos"));
					Array.Sort(files, StringComparer.Ordinal);
					foreach (string file in files)
					{
						names.Add(Path.GetFileName(file));
					}
				}
			}
			return names.ToArray();
		}

		private string OrderDirectory(string orderId)
		{
			int id;
			string directory = null;
			if (int.TryParse(orderId, NumberStyles.None, CultureInfo.InvariantCulture, out id))
			{
				directory = Path.Combine(root, "orders", id.ToString(CultureInfo.InvariantCulture));
			}
			if (directory == null || !Directory.Exists(directory))
			{
				throw new StandInError(404, "Unknown order: " + orderId);
			}
			return directory;
		}

		// ---- mail service --------------------------------------------------------------------

		/// <summary>Mail.CreateMessage: a new message in mail/&lt;id&gt;/.</summary>
		public int CreateMessage(string sender, string subject, string body)
		{
			lock (gate)
			{
				string mailDirectory = Path.Combine(root, "mail");
				int id = NextNumber(mailDirectory, 1);
				Message message = new Message();
				message.Directory = Path.Combine(mailDirectory, id.ToString(CultureInfo.InvariantCulture));
				message.Sender = sender ?? "";
				message.Subject = subject ?? "";
				message.Body = body ?? "";
				Directory.CreateDirectory(message.Directory);
				WriteMessageText(message, null);
				messages[id] = message;
				return id;
			}
		}

		/// <summary>Mail.AddAttachment: announces a file of the message; its data follows in sections.</summary>
		public int AddAttachment(int messageId, string fileName, long fileSize)
		{
			lock (gate)
			{
				Message message = KnownMessage(messageId);
				string name = SafeName(fileName);
				if (name == null)
				{
					throw new StandInError(400, "no attachment file name");
				}
				Attachment attachment = new Attachment();
				attachment.Name = name;
				attachment.DeclaredSize = fileSize;
				attachment.Path = Path.Combine(message.Directory, name);
				if (File.Exists(attachment.Path) || name == "message.txt" || name == "message.eml")
				{
					attachment.Path = Path.Combine(message.Directory, nextAttachmentId + "-" + name);
				}
				File.WriteAllBytes(attachment.Path, new byte[0]);
				message.Attachments.Add(attachment);
				attachments[nextAttachmentId] = attachment;
				return nextAttachmentId++;
			}
		}

		/// <summary>Mail.AddAttachmentData: appends section n (0, 1, ... in order) to the attachment.</summary>
		public void AddAttachmentData(int attachmentId, int section, byte[] data)
		{
			lock (gate)
			{
				Attachment attachment;
				if (!attachments.TryGetValue(attachmentId, out attachment))
				{
					throw new StandInError(404, "Unknown attachment: " + attachmentId);
				}
				if (section != attachment.NextSection)
				{
					throw new StandInError(400, "Attachment " + attachmentId + ": section " + attachment.NextSection + " expected, got " + section);
				}
				if (attachment.Written + data.Length > attachment.DeclaredSize)
				{
					throw new StandInError(400, "Attachment " + attachmentId + " is larger than declared");
				}
				using (FileStream file = new FileStream(attachment.Path, FileMode.Append, FileAccess.Write))
				{
					file.Write(data, 0, data.Length);
				}
				attachment.Written += data.Length;
				attachment.NextSection++;
			}
		}

		/// <summary>Mail.SendMessage: completes the message for the recipients and writes it as message.eml.</summary>
		public void SendMessage(int messageId, string[] recipients)
		{
			lock (gate)
			{
				Message message = KnownMessage(messageId);
				if (recipients.Length == 0)
				{
					throw new StandInError(400, "No recipients");
				}
				foreach (Attachment attachment in message.Attachments)
				{
					if (attachment.Written != attachment.DeclaredSize)
					{
						throw new StandInError(400, "Attachment " + attachment.Name + " is incomplete: " + attachment.Written + " of " + attachment.DeclaredSize + " bytes");
					}
				}
				string to = string.Join(", ", recipients);
				WriteMessageText(message, to);
				File.WriteAllText(Path.Combine(message.Directory, "message.eml"), Mime(message, to, messageId), Encoding.ASCII);
				messages.Remove(messageId);
			}
		}

		private Message KnownMessage(int messageId)
		{
			Message message;
			if (!messages.TryGetValue(messageId, out message))
			{
				throw new StandInError(404, "Unknown message: " + messageId);
			}
			return message;
		}

		private static void WriteMessageText(Message message, string to)
		{
			StringBuilder text = new StringBuilder();
			text.Append("From: ").Append(message.Sender).Append("\r\n");
			if (to != null)
			{
				text.Append("To: ").Append(to).Append("\r\n");
			}
			text.Append("Subject: ").Append(message.Subject).Append("\r\n\r\n").Append(message.Body);
			File.WriteAllText(Path.Combine(message.Directory, "message.txt"), text.ToString(), new UTF8Encoding(false));
		}

		private static string Mime(Message message, string to, int messageId)
		{
			string boundary = "----=_ServiceStandIn_" + messageId;
			StringBuilder mime = new StringBuilder();
			mime.Append("From: ").Append(Header(message.Sender)).Append("\r\n");
			mime.Append("To: ").Append(Header(to)).Append("\r\n");
			mime.Append("Subject: ").Append(Header(message.Subject)).Append("\r\n");
			mime.Append("Date: ").Append(DateTime.UtcNow.ToString("ddd, dd MMM yyyy HH:mm:ss", CultureInfo.InvariantCulture)).Append(" +0000\r\n");
			mime.Append("MIME-Version: 1.0\r\n");
			mime.Append("Content-Type: multipart/mixed; boundary=\"").Append(boundary).Append("\"\r\n\r\n");
			mime.Append("--").Append(boundary).Append("\r\n");
			mime.Append("Content-Type: text/plain; charset=utf-8\r\nContent-Transfer-Encoding: base64\r\n\r\n");
			mime.Append(Base64(Encoding.UTF8.GetBytes(message.Body)));
			foreach (Attachment attachment in message.Attachments)
			{
				mime.Append("--").Append(boundary).Append("\r\n");
				mime.Append("Content-Type: ").Append(ContentType(attachment.Name)).Append("; name=\"").Append(Header(attachment.Name)).Append("\"\r\n");
				mime.Append("Content-Transfer-Encoding: base64\r\n");
				mime.Append("Content-Disposition: attachment; filename=\"").Append(Header(attachment.Name)).Append("\"\r\n\r\n");
				mime.Append(Base64(File.ReadAllBytes(attachment.Path)));
			}
			mime.Append("--").Append(boundary).Append("--\r\n");
			return mime.ToString();
		}

		// non-ASCII header text as an RFC 2047 encoded word
		private static string Header(string text)
		{
			foreach (char c in text)
			{
				if (c > 126 || c < 32)
				{
					return "=?utf-8?B?" + Convert.ToBase64String(Encoding.UTF8.GetBytes(text)) + "?=";
				}
			}
			return text;
		}

		private static string Base64(byte[] data)
		{
			string text = Convert.ToBase64String(data);
			StringBuilder lines = new StringBuilder();
			for (int i = 0; i < text.Length; i += 76)
			{
				lines.Append(text, i, Math.Min(76, text.Length - i)).Append("\r\n");
			}
			return lines.ToString();
		}

		private static string ContentType(string name)
		{
			switch (Path.GetExtension(name).ToLowerInvariant())
			{
				case ".jpg":
				case ".jpeg":
					return "image/jpeg";
				case ".png":
					return "image/png";
				case ".gif":
					return "image/gif";
				case ".bmp":
					return "image/bmp";
				case ".tif":
				case ".tiff":
					return "image/tiff";
				default:
					return "application/octet-stream";
			}
		}

		// ---- SMTP ----------------------------------------------------------------------------

		/// <summary>Stores one message taken by the SMTP listener as smtp/&lt;n&gt;.eml; returns n.</summary>
		public int StoreSmtpMessage(string message)
		{
			lock (gate)
			{
				string directory = Path.Combine(root, "smtp");
				int n = NextNumber(directory, 1);
				File.WriteAllText(Path.Combine(directory, n + ".eml"), message, Encoding.GetEncoding("iso-8859-1"));
				return n;
			}
		}

		// ---- helpers -------------------------------------------------------------------------

		private void SaveDealers()
		{
			dealers.Save(dealersPath);
		}

		private static XmlDocument Parse(string xml, string rootName)
		{
			XmlDocument document = new XmlDocument();
			document.XmlResolver = null;
			try
			{
				document.LoadXml(xml ?? "");
			}
			catch (XmlException e)
			{
				throw new StandInError(400, "Not a " + rootName + " document: " + e.Message);
			}
			if (document.DocumentElement.LocalName != rootName)
			{
				throw new StandInError(400, "Not a " + rootName + " document");
			}
			return document;
		}

		// a plain file name (no directories) or null
		private static string SafeName(string name)
		{
			if (name == null)
			{
				return null;
			}
			name = name.Substring(Math.Max(name.LastIndexOf('/'), name.LastIndexOf('\\')) + 1).Trim();
			return name.Length == 0 || name == "." || name == ".." ? null : name;
		}

		// the numbers that name the entries of a folder (a file's name without its extension)
		private static List<int> Numbers(string directory)
		{
			List<int> numbers = new List<int>();
			if (Directory.Exists(directory))
			{
				foreach (string entry in Directory.GetFileSystemEntries(directory))
				{
					int n;
					if (int.TryParse(Path.GetFileNameWithoutExtension(entry), NumberStyles.None, CultureInfo.InvariantCulture, out n))
					{
						numbers.Add(n);
					}
				}
			}
			numbers.Sort();
			return numbers;
		}

		private static int NextNumber(string directory, int first)
		{
			Directory.CreateDirectory(directory);
			List<int> numbers = Numbers(directory);
			return numbers.Count == 0 ? first : Math.Max(first, numbers[numbers.Count - 1] + 1);
		}
	}
}
