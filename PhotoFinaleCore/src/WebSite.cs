#region Using directives

using System;
using System.IO;
using System.Collections;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using Microsoft.Win32;

#endregion


namespace PhotoFinaleCore
{
	/// <summary>
	/// Process-wide page set held in static state. Initialize must run first, because webPageList
	/// and dataFullPath stay null until then.
	/// </summary>
	public class WebSite
	{
		//----I/O files of the page data------------------
		private const string dataFileName = "data.pfweb";
		private static string dataFullPath;

		#region Dynamic data files and directories
		/// <summary>
		/// The base directory for temporal or user specific data.
		/// </summary>
		public static string dataBasePath;

		/// <summary>
		/// The base directory for user data.
		/// </summary>
		public static string userBasePath;
		#endregion

		#region Events
		public static WebSiteEvents Events = new WebSiteEvents();
		#endregion

		#region WebPages

		/// <summary>
		/// Keyed by page Name. AddPage keeps names unique, so Hashtable.Add never meets a duplicate
		/// key.
		/// </summary>
		static Hashtable webPageList;

		public static Hashtable WebPages
		{
			get { return webPageList; }
		}
		
		#endregion

		/// <summary>
		/// The width of the browser in pixels wihtout scroll.
		/// This should be changed according to the resolution and other settings of the user computer.
		/// </summary>
		public static int BrowserResolutionX
		{
			get { return (int)Config.GetValue("Optimal Browser Width"); }
		}

		#region Methods

		/// <summary>
		/// Initialize the web site. 
		/// Call only once to restore the last site configuration.
		/// </summary>
		/// <param name="dataBasePath"></param>
		public static void Initialize(string dataBasePath)
		{
			WebSite.dataBasePath = dataBasePath;
			WebSite.userBasePath = PhotoSystem.WebPageDirectory;

			Directory.CreateDirectory(dataBasePath);
			Directory.CreateDirectory(userBasePath);

			// Plain concatenation, so dataBasePath must end with a directory separator: "C:\Data\"
			// gives "C:\Data\data.pfweb", but "C:\Data" gives "C:\Datadata.pfweb".
			dataFullPath = dataBasePath + dataFileName;

			//----Restore (deserialize) the previous web hierarchy
			if(File.Exists(dataFullPath))
			{
				FileStream stream = new FileStream(dataFullPath, FileMode.Open, FileAccess.Read);
				BinaryFormatter formatter = new BinaryFormatter();
				try 
				{
					// Only a SerializationException falls back to an empty site. Other read errors
					// propagate, and the stream is still closed.
					webPageList = (Hashtable)formatter.Deserialize(stream);
				}
				catch(System.Runtime.Serialization.SerializationException)
				{
					// Probably this was triggered by a binary file conflict among different framework versions
					webPageList = new Hashtable();
				}
				finally
				{
					stream.Close();
				}
			}
			else // Create a new site
			{
				webPageList = new Hashtable();
			}
		}

		public static PhotoAlbumWebPage AddPage()
		{
			// Count plus one can repeat a surviving number: with pages numbered 1 and 3, Count + 1
			// is 3 again. The overload below resolves that clash.
			string webPageNumber = (WebPages.Count + 1).ToString();
			
			string webPageInitialName = PhotoAlbumWebPage.InitialFriendlyName + " " + webPageNumber;
			
			return AddPage(webPageInitialName);
		}

		public static PhotoAlbumWebPage AddPage(string name)
		{
			string webPageName = name;

			// Keeps incrementing until no page has the name.
			while (ContainsName(webPageName))
				webPageName = Utility.GetIncrementedName(webPageName);

			PhotoAlbumWebPage webPage = new PhotoAlbumWebPage(webPageName);

			WebPages.Add(webPage.Name, webPage);

			return webPage;
		}

		public static void RemovePage(PhotoAlbumWebPage webPage)
		{
			try
			{
				if (WebPages.ContainsKey(webPage.Name))
				{
					// The entry is removed before the folder. Any failure is swallowed, so a
					// folder that cannot be deleted leaves the page out of the list but its files
					// on disk.
					WebPages.Remove(webPage.Name);
					
					if (Directory.Exists(webPage.PageDirectory))
						Directory.Delete(webPage.PageDirectory, true);
				}
			}
			catch {}
		}

		public static void RemovePhoto(PhotoInfo photoInfo)
		{
			PhotoAlbumWebPage webPage;

			// Only the pages change here, not the table, so enumerating webPageList stays valid.
			foreach (DictionaryEntry item in webPageList)
			{
				webPage = (PhotoAlbumWebPage)item.Value;

				if (webPage.Contains(photoInfo))
					webPage.Remove(photoInfo);
			}
		}

		public static void ReplacePhoto(PhotoInfo photoInfo, PhotoInfo newPhotoInfo)
		{
			PhotoAlbumWebPage webPage;

			foreach (DictionaryEntry item in webPageList)
			{
				webPage = (PhotoAlbumWebPage)item.Value;

				if (webPage.Contains(photoInfo))
				{
					// The old photo comes out before the new one goes in, and the replacement is
					// added by its full file path.
					webPage.Remove(photoInfo);
					webPage.Add(newPhotoInfo.FileInfo.FullName, false, false);
				}
			}
		}

		public static void Save()
		{
			FileStream stream = null;

			try
			{
				//----Serialize the hierarchy for permanent storage
				stream = new FileStream(dataFullPath, FileMode.Create, FileAccess.Write);
				BinaryFormatter formatter = new BinaryFormatter();
				formatter.Serialize(stream, webPageList);
			}
			finally
			{
				if (stream != null)
					stream.Close();
			}
		}

		/// <summary>
		/// String equality is ordinal and case-sensitive, so "Album" and "album" are different
		/// names.
		/// </summary>
		static bool ContainsName(string name)
		{
			foreach (DictionaryEntry item in webPageList)
				if (((PhotoAlbumWebPage)item.Value).Name == name)
					return true;

			return false;
		}
		#endregion
	}

	#region Supporting classes for the WebSite class

	/// <summary>
	/// The ISerializable members read and write nothing, so neither subscribers nor Parent are ever
	/// persisted.
	/// </summary>
	[Serializable()]
	public class WebSiteEvents : ISerializable
	{
		public delegate void RootWebPageChangedEventHandler(PhotoAlbumWebPage newRootPage);
		public event RootWebPageChangedEventHandler RootWebPageChanged;

		public WebSite Parent = null;

		public WebSiteEvents()
		{
		}

		protected WebSiteEvents(SerializationInfo info, StreamingContext context)
		{
		}

		public void GetObjectData(SerializationInfo info, StreamingContext context)
		{
		}

		public void Fire_RootWebPageChanged(PhotoAlbumWebPage newRootPage)
		{
			// The event field is null while nobody is subscribed.
			if (RootWebPageChanged != null)
				RootWebPageChanged(newRootPage);
		}
	}

	[Serializable()]
	public class WebSiteCollection : Hashtable, ISerializable
	{
		public WebSiteCollection()
		{
		}
	}
	#endregion

}
