// Part of the web-service stand-in (see Program.cs): the SOAP 1.1 document/literal actions of the four
// proxies in PhotoFinaleCore, with their request and reply elements as the proxies' attributes give
// them (Mail and CyneTia.Dealer: Wrapped; Profile and OrderService: Bare, one body element per
// argument, the reply in <Method>Result).
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Xml;

namespace ServiceStandIn
{
	public class SoapServices
	{
		public const string SoapNs = "http://schemas.xmlsoap.org/soap/envelope/";
		public const string MailNs = "http://mailservices.example/";
		public const string WsNs = "http://www.photoservices.example/ws";
		public const string CyNs = "http://www.cynetia.example";

		private readonly Store store;

		public SoapServices(Store store)
		{
			this.store = store;
		}

		/// <summary>Answers one SOAP request; fault is set when the reply is a SOAP fault (HTTP 500).</summary>
		public byte[] Answer(string action, byte[] request, string origin, out bool fault)
		{
			fault = false;
			try
			{
				XmlDocument document = new XmlDocument();
				document.XmlResolver = null;
				document.Load(new MemoryStream(request));
				XmlElement body = Child(document.DocumentElement, "Body");
				if (body == null)
				{
					throw new StandInError(400, "no soap:Body");
				}
				return Envelope(w => Dispatch(action, body, origin, w));
			}
			catch (Exception e)
			{
				fault = true;
				if (!(e is StandInError) && !(e is XmlException))
				{
					Console.Error.WriteLine(e);
				}
				string code = (e is StandInError || e is XmlException) ? "soap:Client" : "soap:Server";
				return Envelope(w =>
				{
					w.WriteStartElement("soap", "Fault", SoapNs);
					w.WriteElementString("faultcode", code);
					w.WriteElementString("faultstring", e.Message);
					w.WriteElementString("detail", "");
					w.WriteEndElement();
				});
			}
		}

		private void Dispatch(string action, XmlElement body, string origin, XmlWriter w)
		{
			XmlElement m;
			switch (action)
			{
				// NormeroMail.Mail (Wrapped)
				case MailNs + "CreateMessage":
					m = Wrapper(body, "CreateMessage");
					int messageId = store.CreateMessage(Text(m, "sender"), Text(m, "subject"), Text(m, "body"));
					WrappedResult(w, "CreateMessage", MailNs, messageId.ToString());
					break;
				case MailNs + "AddAttachment":
					m = Wrapper(body, "AddAttachment");
					int attachmentId = store.AddAttachment(Int(m, "messageID"), Text(m, "filename"), XmlConvert.ToInt64(Required(m, "filesize")));
					WrappedResult(w, "AddAttachment", MailNs, attachmentId.ToString());
					break;
				case MailNs + "AddAttachmentData":
					m = Wrapper(body, "AddAttachmentData");
					string data = Text(m, "data");
					store.AddAttachmentData(Int(m, "attachmentID"), Int(m, "dataSection"), Convert.FromBase64String(data == null ? "" : data));
					WrappedResult(w, "AddAttachmentData", MailNs, null);
					break;
				case MailNs + "SendMessage":
					m = Wrapper(body, "SendMessage");
					store.SendMessage(Int(m, "messageID"), Strings(Child(m, "recipients")));
					WrappedResult(w, "SendMessage", MailNs, null);
					break;

				// NormeroProfile.Profile (Bare)
				case WsNs + "/GetDealer":
					w.WriteElementString("GetDealerResult", WsNs, store.GetDealer(Text(body, "accountName"), origin));
					break;
				case WsNs + "/UpdateDealer":
					store.UpdateDealer(Text(body, "accountName"), Text(body, "profileXml"), Text(body, "userName"), Text(body, "password"), origin);
					break;
				case WsNs + "/GetUser":
					w.WriteElementString("GetUserResult", WsNs, store.GetUser(Text(body, "userName"), Text(body, "password"), origin));
					break;

				// CyneTia.Dealer (Wrapped)
				case CyNs + "/GetProfile":
					m = Wrapper(body, "GetProfile");
					w.WriteStartElement("GetProfileResponse", CyNs);
					List<KeyValuePair<string, string>> profile = store.GetProfile(Int(m, "dealerId"), origin);
					if (profile != null)
					{
						w.WriteStartElement("GetProfileResult", CyNs);
						foreach (KeyValuePair<string, string> field in profile)
						{
							if (field.Value != null)
							{
								w.WriteElementString(field.Key, CyNs, field.Value);
							}
						}
						w.WriteEndElement();
					}
					w.WriteEndElement();
					break;

				// NormeroOrderService.OrderService (Bare)
				case WsNs + "/GetService":
					w.WriteElementString("GetServiceResult", WsNs, store.GetService(Text(body, "accountName")));
					break;
				case WsNs + "/UpdateService":
					store.UpdateService(Text(body, "accountName"), Text(body, "orderServiceXml"));
					break;
				case WsNs + "/GetOrders":
					w.WriteElementString("GetOrdersResult", WsNs, store.GetOrders(Text(body, "accountName")));
					break;
				case WsNs + "/GetOrderPhotos":
					w.WriteStartElement("GetOrderPhotosResult", WsNs);
					foreach (string name in store.GetOrderPhotos(Strings(Child(body, "orderIds"))))
					{
						w.WriteElementString("string", WsNs, name);
					}
					w.WriteEndElement();
					break;

				default:
					throw new StandInError(400, "Unknown SOAPAction: " + action);
			}
		}

		private static byte[] Envelope(Action<XmlWriter> writeBody)
		{
			MemoryStream stream = new MemoryStream();
			XmlWriterSettings settings = new XmlWriterSettings();
			settings.Encoding = new UTF8Encoding(false);
			using (XmlWriter w = XmlWriter.Create(stream, settings))
			{
				w.WriteStartDocument();
				w.WriteStartElement("soap", "Envelope", SoapNs);
				w.WriteAttributeString("xmlns", "xsi", null, "http://www.w3.org/2001/XMLSchema-instance");
				w.WriteAttributeString("xmlns", "xsd", null, "http://www.w3.org/2001/XMLSchema");
				w.WriteStartElement("soap", "Body", SoapNs);
				writeBody(w);
				w.WriteEndElement();
				w.WriteEndElement();
				w.WriteEndDocument();
			}
			return stream.ToArray();
		}

		// <MethodResponse><MethodResult>value</MethodResult></MethodResponse>, or an empty response for void.
		private static void WrappedResult(XmlWriter w, string method, string ns, string value)
		{
			w.WriteStartElement(method + "Response", ns);
			if (value != null)
			{
				w.WriteElementString(method + "Result", ns, value);
			}
			w.WriteEndElement();
		}

		private static XmlElement Wrapper(XmlElement body, string name)
		{
			XmlElement element = Child(body, name);
			if (element == null)
			{
				throw new StandInError(400, "missing element " + name);
			}
			return element;
		}

		private static XmlElement Child(XmlElement parent, string localName)
		{
			if (parent == null)
			{
				return null;
			}
			foreach (XmlNode node in parent.ChildNodes)
			{
				if (node is XmlElement && node.LocalName == localName)
				{
					return (XmlElement)node;
				}
			}
			return null;
		}

		// null for a missing or xsi:nil element
		private static string Text(XmlElement parent, string localName)
		{
			XmlElement element = Child(parent, localName);
			if (element == null || element.GetAttribute("nil", "http://www.w3.org/2001/XMLSchema-instance") == "true")
			{
				return null;
			}
			return element.InnerText;
		}

		private static string Required(XmlElement parent, string localName)
		{
			string text = Text(parent, localName);
			if (text == null)
			{
				throw new StandInError(400, "missing element " + localName);
			}
			return text;
		}

		private static int Int(XmlElement parent, string localName)
		{
			return XmlConvert.ToInt32(Required(parent, localName));
		}

		// the <string> items of a string[] argument
		private static string[] Strings(XmlElement array)
		{
			List<string> items = new List<string>();
			if (array != null)
			{
				foreach (XmlNode node in array.ChildNodes)
				{
					if (node is XmlElement && node.LocalName == "string")
					{
						items.Add(node.InnerText);
					}
				}
			}
			return items.ToArray();
		}
	}
}
