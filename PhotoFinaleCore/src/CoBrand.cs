/*
 * Loads dealer co-branding details into shared static fields and keeps them in step with a remote
 * source. LoadLocalProfile reads the profile file once per process, and the id it finds picks the
 * format: ids below 5000 use the old element names, others the new ones. Initialize calls it, then
 * asks the matching web service for a newer profile and downloads any logo still given as an http
 * URL. If anything changed, it rewrites the local file. The Id, Initialized and logo image
 * properties read the same static state; Id falls back to a registry value when no profile
 * supplies one.
 */
using System;
using System.Xml;
using System.Xml.Serialization;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Drawing;
using PhotoFinaleCore.CyneTia;
using System.IO;
using System.Windows.Forms;
using Microsoft.Win32;

namespace PhotoFinaleCore
{
	public partial class CoBrand
	{
		public const string RegKey = @"SOFTWARE\Normero\PhotoFinale";
		public const string RegValueName = "CoBrandID";

		/// <summary>
		/// Cached co-brand id; 0 means not yet known, and LoadLocalProfile resets it to 0 when
		/// reading fails.
		/// </summary>
		protected static int id;
		public static string AccountName;
		public static string Name, EMail, Phone, Fax;
		public static string WebSite;
		public static string OrderSite;
		public static string LogoMedium;
		public static string LogoLarge;
		public static string LogoSmall;
		public static string PromotionMessage;
		public static string PromotionSite;
		public static string OrderService;
		public static string OrderServiceUsername;
		public static string OrderServicePassword;
		public static DateTime LastUpdated;
		/// <summary>
		/// Set by LoadLocalProfile: true when the id is below 5000, choosing the old element names
		/// and the id-based web service.
		/// </summary>
		private static bool IsOldId;
		/// <summary>
		/// Set only after a complete successful read, so a missing file or a failed parse lets
		/// later calls try again.
		/// </summary>
		private static bool localProfileLoaded;

		public static void Initialize()
		{
			bool bChanged = false;
			FileStream fs = null;
			XmlSerializer serializer = null;
			CyneTia.DealerProfile odp = null;

			XmlDocument profile = null;
			XmlNamespaceManager nm = null;
			// This local shadows the static id field within Initialize; the code writes CoBrand.id
			// wherever it means the static.
			int id = 0;

			try
			{
				// If no local profile check configuration for cobrand id
				if (!File.Exists(@DealerProfile.DefaultPath))
				{
					// Only reached when no local profile file exists; a configured id of 0 or less
					// leaves the program without co-branding and stops here.
					id = (int)Config.GetValue("CoBranding ID");
					if (id > 0)
					{
						SaveID(id);
					}
					else
					{
						return;
					}
				}

				// Returns at once if the profile was already loaded, so Initialize sees the same
				// static values as earlier callers.
				LoadLocalProfile();

				// if the profile is old style (client) then update the local profile from the web
				if (IsOldId)
				{
					Dealer remoteService = new Dealer();
					remoteService.Url = (string)Config.GetValue("Dealer Service URL");
					remoteService.Timeout = 100000;

					odp = remoteService.GetProfile(CoBrand.id);
					if (odp == null)
					{
						return;
					}

					// Remote values are copied only when strictly newer than the local timestamp;
					// equal timestamps keep the local values.
					if (LastUpdated < odp.LastUpdated)
					{
						bChanged = true;
						CoBrand.id = odp.Id;
						Name = odp.Name;
						EMail = odp.EMail;
						Phone = odp.Phone;
						Fax = odp.Fax;
						WebSite = odp.WebSite;
						OrderSite = odp.OrderSite;
						LogoSmall = odp.Icon != null ? odp.Icon : "";
						LogoMedium = odp.Logo != null ? odp.Logo : "";
						LogoLarge = odp.OrderLogo != null ? odp.OrderLogo : "";
						PromotionMessage = odp.PromotionMessage;
						PromotionSite = odp.PromotionSite;
						OrderServiceUsername = odp.OrderServiceUserName != null ? odp.OrderServiceUserName : "";
						OrderServicePassword = odp.OrderServicePassword;
						// The old profile format has no service field, so a non-empty user name
						// alone selects the integrated ordering service.
						if (OrderServiceUsername != "")
						{
							OrderService = "Photogize";
						}
					}
				}
				// otherwise new style, just read from profile
				else
				{
					profile = new XmlDocument();
					// Stops the parser from fetching external resources named in the remote
					// document.
					profile.XmlResolver = null;
					NormeroProfile.Profile remoteService = new NormeroProfile.Profile();

					string profileString = remoteService.GetDealer(AccountName);
					if (profileString == "")
					{
						return;
					}
					profile.LoadXml(profileString);

					nm = new XmlNamespaceManager(profile.NameTable);
					// XPath 1.0 cannot match elements in a namespace without a prefix, so the
					// profile's namespace is bound to "ns" for the paths below.
					nm.AddNamespace("ns", "http://www.vendor.example");

					// PathText returns "" for a missing element, and Convert.ToDateTime throws
					// FormatException on "", so a profile without LastUpdate ends Initialize
					// through the outer catch.
					DateTime LastUpdate = Convert.ToDateTime(PathText(profile, "ns:DealerProfile/ns:LastUpdate", nm));

					// get the full profile if necessary
					if (LastUpdated < LastUpdate)
					{
						bChanged = true;
						Name = PathText(profile, "ns:DealerProfile/ns:Name", nm);
						EMail = PathText(profile, "ns:DealerProfile/ns:EMail", nm);
						Phone = PathText(profile, "ns:DealerProfile/ns:Phone", nm);
						Fax = PathText(profile, "ns:DealerProfile/ns:Fax", nm);
						WebSite = PathText(profile, "ns:DealerProfile/ns:WebSite", nm);
						OrderSite = PathText(profile, "ns:DealerProfile/ns:OrderSite", nm);
						LogoSmall = PathText(profile, "ns:DealerProfile/ns:LogoSmall", nm);
						LogoMedium = PathText(profile, "ns:DealerProfile/ns:LogoMedium", nm);
						LogoLarge = PathText(profile, "ns:DealerProfile/ns:LogoLarge", nm);
						PromotionMessage = PathText(profile, "ns:DealerProfile/ns:PromotionMessage", nm);
						PromotionSite = PathText(profile, "ns:DealerProfile/ns:PromotionSite", nm);
						OrderService = PathText(profile, "ns:DealerProfile/ns:OrderService", nm);
						OrderServiceUsername = PathText(profile, "ns:DealerProfile/ns:OrderServiceUsername", nm);
						OrderServicePassword = PathText(profile, "ns:DealerProfile/ns:OrderServicePassword", nm);
					}
				}

				// now always download the images if necessary

				// Icon
				if (LogoSmall.StartsWith("http"))
				{
					try
					{
						Utility.SaveWebImage(LogoSmall, DealerProfile.DefaultDirectory);
						// The field now holds only the file name, which the logo image properties
						// join to DefaultDirectory; the next run no longer sees an http prefix and
						// skips the download.
						LogoSmall = Utility.GetUrlFilename(LogoSmall);
						if (!IsOldId)
						{
							// The new-format file is saved from this XML document, so its node
							// must hold the local file name too.
							profile.SelectSingleNode("ns:DealerProfile/ns:LogoSmall", nm).InnerText = LogoSmall;
						}
						bChanged = true;
					}
					catch (Exception e) { Log.Exception(e); }
				}
				// Logo
				if (LogoMedium.StartsWith("http"))
				{
					try
					{
						Utility.SaveWebImage(LogoMedium, DealerProfile.DefaultDirectory);
						LogoMedium = Utility.GetUrlFilename(LogoMedium);
						if (!IsOldId)
						{
							profile.SelectSingleNode("ns:DealerProfile/ns:LogoMedium", nm).InnerText = LogoMedium;
						}
						bChanged = true;
					}
					catch (Exception e) { Log.Exception(e); }
				}
				// Order Logo
				if (LogoLarge.StartsWith("http"))
				{
					try
					{
						Utility.SaveWebImage(LogoLarge, DealerProfile.DefaultDirectory);
						LogoLarge = Utility.GetUrlFilename(LogoLarge);
						if (!IsOldId)
						{
							profile.SelectSingleNode("ns:DealerProfile/ns:LogoLarge", nm).InnerText = LogoLarge;
						}
						bChanged = true;
					}
					catch (Exception e) { Log.Exception(e); }
				}

				if ( bChanged)
				{
					// In the new format the saved XML keeps the remote LastUpdate value, so the
					// next load reads the remote timestamp, not this time.
					LastUpdated = DateTime.Now;

					// FileMode.Create truncates any existing profile before it is rewritten.
					fs = new FileStream(DealerProfile.DefaultPath, FileMode.Create, FileAccess.Write);
					if (IsOldId)
					{
						DealerProfile defaultProfile = new DealerProfile();
						defaultProfile.Id = CoBrand.id;
						defaultProfile.Name = Name;
						defaultProfile.EMail = EMail;
						defaultProfile.Phone = Phone;
						defaultProfile.Fax = Fax;
						defaultProfile.WebSite = WebSite;
						defaultProfile.OrderSite = OrderSite;
						defaultProfile.Icon = LogoSmall;
						defaultProfile.Logo = LogoMedium;
						defaultProfile.OrderLogo = LogoLarge;
						defaultProfile.PromotionMessage = PromotionMessage;
						defaultProfile.PromotionSite = PromotionSite;
						defaultProfile.OrderServiceUserName = OrderServiceUsername;
						defaultProfile.OrderServicePassword = OrderServicePassword;
						defaultProfile.LastUpdated = LastUpdated;

						serializer = new XmlSerializer(typeof(DealerProfile));
						XmlSerializerNamespaces namespaces = new XmlSerializerNamespaces(new XmlQualifiedName[] { new XmlQualifiedName("t", "http://www.vendor.example") });
						serializer.Serialize(fs, defaultProfile, namespaces);
					}
					else
					{
						profile.Save(fs);
					}
				}
			}
			catch (Exception e)
			{
				Log.Exception(e);
			}
			finally
			{
				if (fs != null)
				{
					fs.Close();
				}
			}
		}
		public static string Promo
		{
			get{ return PromotionMessage; }
		}
		public static string PromoUrl
		{
			get{ return PromotionSite; }
		}
		public static string LogoUrl
		{
			get{ return WebSite; }
		}
		public static Bitmap LogoSmallImage
		{
			get
			{
				// The file is copied and the original disposed, because a GDI+ bitmap opened from
				// a file keeps the file locked until it is disposed.
				Bitmap temp = new Bitmap(DealerProfile.DefaultDirectory + CoBrand.LogoSmall);
				Bitmap bitmap = Utility.CopyBitmap(temp);
				temp.Dispose();

				return bitmap;
			}
		}

		public static Bitmap LogoMediumImage
		{
			get
			{
				Bitmap temp = new Bitmap(DealerProfile.DefaultDirectory + CoBrand.LogoMedium);
				Bitmap bitmap = Utility.CopyBitmap(temp);
				temp.Dispose();

				return bitmap;
			}
		}

		public static Bitmap LogoLargeImage
		{
			get
			{
				Bitmap temp = new Bitmap(DealerProfile.DefaultDirectory + CoBrand.LogoLarge);
				Bitmap bitmap = Utility.CopyBitmap(temp);
				temp.Dispose();

				return bitmap;
			}
		}
		public static string OrderUrl
		{
			get{ return OrderSite; }
		}
		public static bool SupportsIntegratedOrdering
		{
			get
			{
				// Exact, case-sensitive match on one of two service names; an empty or null
				// OrderService gives false.
				if (OrderService == "PhotoOffice" || OrderService == "Photogize")
				{
					return true;
				}
				return false;
			}
		}
		public static bool Initialized
		{
			get
			{
				try
				{
					LoadLocalProfile();

					// A missing or unreadable profile leaves LastUpdated at DateTime's default
					// (year 1), so only a profile with a real timestamp counts.
					if (LastUpdated > new DateTime(2000, 1, 1))
					{
						return true;
					}
					return false;
				}
				catch (Exception e)
				{
					Log.Exception(e);
					return false;
				}
			}
		}

		public static int Id
		{
			get
			{
				RegistryKeyWrapper lk = null, rk = null;
				try
				{
					// return already retrieved id
					if (CoBrand.id != 0)
					{
						return CoBrand.id;
					}

					// try getting id from profile
					LoadLocalProfile();
					if (CoBrand.id != 0)
					{
						return CoBrand.id;
					}

					// otherwise get id from registry
					int id;

					// Any failure here, such as a missing subkey or value making the cast fail, is
					// logged and the getter returns 0.
					lk = new RegistryKeyWrapper("LM");
					rk = lk.OpenSubKey(RegKey);
					id = (int)rk.GetValue(RegValueName);

					// A stored 0 falls through to the final return 0, so it is not saved or
					// cached.
					if ( id != 0)
					{
						// save value for later use
						SaveID(id);

						return id;
					}
				}
				catch (Exception e)
				{
					Log.Exception(e);
				}
				finally
				{
					if (lk != null)
					{
						// close open keys for good practice
						lk.Close();
					}

					if (rk != null)
					{
						// close open keys for good practice
						rk.Close();
					}
				}

				// there is no value present.
				return 0;
			}
		}

		/// <summary>
		/// Returns "" rather than null for a missing node, so callers can use string methods on the
		/// result directly.
		/// </summary>
		private static string PathText(XmlNode document, string path, XmlNamespaceManager nm)
		{
			XmlNode node = document.SelectSingleNode(path, nm);
			if (node != null)
			{
				return node.InnerText;
			}
			else
			{
				return "";
			}
		}

		private static void LoadLocalProfile()
		{
			TextReader tr = null;
			if (localProfileLoaded)
			{
				return;
			}

			try
			{
				// Load Local Profile (in 'My Documents or my profile')
				if (!File.Exists(@DealerProfile.DefaultPath))
				{
					return;
				}

				DealerProfile tempDealerProfile = new DealerProfile();
				tr = new StreamReader(DealerProfile.DefaultPath, true);
				NameTable nameTable = new NameTable();
				XmlNamespaceManager nm = new XmlNamespaceManager(nameTable);
				nm.AddNamespace("ns", "http://www.vendor.example");
				XmlTextReader reader = new XmlTextReader(tr, nameTable);
				reader.XmlResolver = null;

				string curName = "";
				bool found = false;

				// Read() runs before the found test, so one more node is consumed after the id is
				// found; the format-specific loops continue from there. Elements before Id or
				// AccountName are skipped.
				while ( reader.Read() && !found)
				{
					if ( reader.IsStartElement() )
					{
						// Text nodes that follow are credited to the most recent start element.
						curName = reader.LocalName;
					}

					if ( reader.HasValue)
					{
						if (curName == "Id")
						{
							int id = Convert.ToInt32(reader.Value);
							tempDealerProfile.Id = id;
							CoBrand.id = id;
							found = true;
						}
						if (curName == "AccountName")
						{
							CoBrand.AccountName = reader.Value;
							// In the new format the id comes from the account name; the result
							// decides the format below.
							CoBrand.id = Utility.GetCoBrandFromAccountName(CoBrand.AccountName);
							found = true;
						}
					}
				}

				// Example: an id of 4200 reads the rest of the file with the old element names;
				// 5000 or more uses the new names.
				if (CoBrand.id < 5000)
				{
					IsOldId = true;
				}
				else
				{
					IsOldId = false;
				}

				if ( IsOldId)
				{
					while ( reader.Read())
					{
						if ( reader.IsStartElement() )
						{
							curName = reader.LocalName;
						}

						if ( reader.HasValue)
						{
							switch (curName)
							{
								case "Name":
									tempDealerProfile.Name = reader.Value;
									break;
								case "EMail":
									tempDealerProfile.EMail = reader.Value;
									break;
								case "Phone":
									tempDealerProfile.Phone = reader.Value;
									break;
								case "Fax":
									tempDealerProfile.Fax = reader.Value;
									break;
								case "WebSite":
									tempDealerProfile.WebSite = reader.Value;
									break;
								case "OrderSite":
									tempDealerProfile.OrderSite = reader.Value;
									break;
								case "Icon":
									tempDealerProfile.Icon = reader.Value;
									break;
								case "Logo":
									tempDealerProfile.Logo = reader.Value;
									break;
								case "OrderLogo":
									tempDealerProfile.OrderLogo = reader.Value;
									break;
								case "PromotionMessage":
									tempDealerProfile.PromotionMessage = reader.Value;
									break;
								case "PromotionSite":
									tempDealerProfile.PromotionSite = reader.Value;
									break;
								case "OrderServiceUserName":
									tempDealerProfile.OrderServiceUserName = reader.Value;
									break;
								case "OrderServicePassword":
									tempDealerProfile.OrderServicePassword = reader.Value;
									break;
								case "LastUpdated":
									tempDealerProfile.LastUpdated = Convert.ToDateTime(reader.Value);
									break;
								default:
									break;
							}
						}
					}

					// Old names are read into a temporary DealerProfile first, then mapped onto
					// the static fields with the same null handling as the web path.
					UpdateFromOldProfile(tempDealerProfile);
				}
				else
				{
					while ( reader.Read())
					{
						if ( reader.IsStartElement() )
						{
							curName = reader.LocalName;
						}

						if ( reader.HasValue)
						{
							switch (curName)
							{
								case "Name":
									Name = reader.Value;
									break;
								case "EMail":
									EMail = reader.Value;
									break;
								case "Phone":
									Phone = reader.Value;
									break;
								case "Fax":
									Fax = reader.Value;
									break;
								case "WebSite":
									WebSite = reader.Value;
									break;
								case "OrderSite":
									OrderSite = reader.Value;
									break;
								case "LogoSmall":
									LogoSmall = reader.Value;
									break;
								case "LogoMedium":
									LogoMedium = reader.Value;
									break;
								case "LogoLarge":
									LogoLarge = reader.Value;
									break;
								case "PromotionMessage":
									PromotionMessage = reader.Value;
									break;
								case "PromotionSite":
									PromotionSite = reader.Value;
									break;
								case "OrderService":
									OrderService = reader.Value;
									break;
								case "OrderServiceUsername":
									OrderServiceUsername = reader.Value;
									break;
								case "OrderServicePassword":
									OrderServicePassword = reader.Value;
									break;
								case "LastUpdate":
									// The new format names this element LastUpdate, while the old
									// format uses LastUpdated.
									LastUpdated = Convert.ToDateTime(reader.Value);
									break;
								default:
									break;
							}
						}
					}
				}

				localProfileLoaded = true;
			}
			catch (Exception e)
			{
				Log.Exception(e);
				// A partly read profile may leave other fields set, but a zeroed id makes the Id
				// getter look again, first in the file and then in the registry.
				CoBrand.id = 0;
			}
			finally
			{
				if ( tr != null)
				{
					tr.Close();
				}
			}
		}
		private static void UpdateFromOldProfile(DealerProfile oldProfile)
		{
			id = oldProfile.Id;
			Name = oldProfile.Name;
			EMail = oldProfile.EMail;
			Phone = oldProfile.Phone;
			Fax = oldProfile.Fax;
			WebSite = oldProfile.WebSite;
			OrderSite = oldProfile.OrderSite;
			// Logo names and the user name become "" instead of null, so Initialize's StartsWith
			// checks and the service test below can use them safely.
			LogoSmall = oldProfile.Icon != null ? oldProfile.Icon : "";
			LogoMedium = oldProfile.Logo != null ? oldProfile.Logo : "";
			LogoLarge = oldProfile.OrderLogo != null ? oldProfile.OrderLogo : "";
			PromotionMessage = oldProfile.PromotionMessage;
			PromotionSite = oldProfile.PromotionSite;
			OrderServiceUsername = oldProfile.OrderServiceUserName != null ? oldProfile.OrderServiceUserName : "";
			OrderServicePassword = oldProfile.OrderServicePassword;
			if (OrderServiceUsername != "")
			{
				OrderService = "Photogize";
			}
			else
			{
				OrderService = "";
			}
			// The old format stores no account name, so it is derived from the id.
			AccountName = Utility.GetAccountNameFromCoBrand(id);
			LastUpdated = oldProfile.LastUpdated;
		}
	}
}
