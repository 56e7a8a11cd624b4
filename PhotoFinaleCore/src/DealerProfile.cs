using System;
using System.IO;
using System.Xml.Serialization;

namespace PhotoFinaleCore
{
	/// <summary>
	/// The co-brand dealer's profile as CoBrand keeps it on disk (old-style ids, below 5000): the
	/// fields of the dealer service's profile, written with XmlSerializer in the vendor's
	/// namespace. DefaultPath is that file and DefaultDirectory the folder of the dealer's logo
	/// files, both in the user's data directory.
	/// </summary>
	[XmlRoot("DealerProfile", Namespace = "http://www.vendor.example")]
	public class DealerProfile
	{
		private const string fileName = "DealerProfile.xml";

		public int Id;
		public string Name;
		public string EMail;
		public string Phone;
		public string Fax;
		public string WebSite;
		public string OrderSite;
		public string Icon;
		public string Logo;
		public string OrderLogo;
		public string PromotionMessage;
		public string PromotionSite;
		public string OrderServiceUserName;
		public string OrderServicePassword;
		public DateTime LastUpdated;

		public DealerProfile()
		{
		}

		/// <summary>
		/// Ends with a separator: logo file names are appended to it.
		/// </summary>
		public static string DefaultDirectory
		{
			get
			{
				string directory = PhotoSystem.ApplicationDataDirectory;
				if (directory == null)
					directory = PhotoSystem.DefaultApplicationDataDirectory;
				return directory + Path.DirectorySeparatorChar;
			}
		}

		public static string DefaultPath
		{
			get { return DefaultDirectory + fileName; }
		}
	}
}
