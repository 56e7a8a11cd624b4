using System;
using System.IO;
using System.Xml;
using System.Xml.Serialization;

namespace PhotoFinaleCore
{
	public partial class CoBrand
	{
		/// <summary>
		/// Makes id the co-brand dealer: writes a local profile holding only the dealer's id (an
		/// old-style id) or account name (a new-style id, 5000 and up), which Initialize then
		/// completes from the dealer's service, and keeps the id in the settings.
		/// </summary>
		public static void SaveID(int id)
		{
			Directory.CreateDirectory(DealerProfile.DefaultDirectory);
			FileStream fs = new FileStream(DealerProfile.DefaultPath, FileMode.Create, FileAccess.Write);
			try
			{
				if (id < 5000)
				{
					DealerProfile profile = new DealerProfile();
					profile.Id = id;
					XmlSerializer serializer = new XmlSerializer(typeof(DealerProfile));
					XmlSerializerNamespaces namespaces = new XmlSerializerNamespaces(new XmlQualifiedName[] { new XmlQualifiedName("t", "http://www.vendor.example") });
					serializer.Serialize(fs, profile, namespaces);
				}
				else
				{
					XmlDocument profile = new XmlDocument();
					XmlElement root = profile.CreateElement("DealerProfile", "http://www.vendor.example");
					XmlElement accountName = profile.CreateElement("AccountName", "http://www.vendor.example");
					accountName.InnerText = Utility.GetAccountNameFromCoBrand(id);
					root.AppendChild(accountName);
					profile.AppendChild(root);
					profile.Save(fs);
				}
			}
			finally
			{
				fs.Close();
			}

			CoBrand.id = id;
			// The new file is read on the next look at the profile; until the dealer's service has
			// filled it the profile counts as not yet updated.
			LastUpdated = DateTime.MinValue;
			localProfileLoaded = false;
			Config.SetValue("CoBranding ID", id);
		}
	}
}
