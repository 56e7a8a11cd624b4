using System;
using System.IO;
using System.Drawing;
using System.Threading;

namespace PhotoFinaleCore
{
	/// <summary>
	/// Start and end of the program's services, and the directories it works in. Initialize must
	/// run before anything reads a setting: it loads Config first, then the image cache, the web
	/// site and the photo archive. Shutdown saves each of them again.
	/// </summary>
	public class PhotoSystem
	{
		private PhotoSystem()
		{
		}

		public const string RetailPackage = "Retail";

		private const string CompanyFolder = "Normero";
		private const string ProductFolder = "PhotoFinale";

		private static string applicationDirectory;
		private static string applicationDataDirectory;
		private static string tempDataDirectory;
		private static string cacheDirectory;
		private static string webPageDirectory;
		private static string webPreviewDirectory;
		private static string textureDirectory;
		private static string musicDirectory;

		/// <summary>
		/// The folder of the program's files, without a trailing separator.
		/// </summary>
		public static string ApplicationDirectory
		{
			get
			{
				if (applicationDirectory == null)
					applicationDirectory = AppDomain.CurrentDomain.BaseDirectory.TrimEnd(Path.DirectorySeparatorChar);
				return applicationDirectory;
			}
		}

		/// <summary>
		/// The user's data directory (settings, archive, web site, cache, log), without a trailing
		/// separator. Null until Initialize has run.
		/// </summary>
		public static string ApplicationDataDirectory
		{
			get { return applicationDataDirectory; }
		}

		/// <summary>
		/// Where the user's data directory is: the per-user application data folder (~/.config on
		/// Linux) plus the product's folder.
		/// </summary>
		public static string DefaultApplicationDataDirectory
		{
			get
			{
				return Path.Combine(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData),
					CompanyFolder), ProductFolder);
			}
		}

		/// <summary>
		/// Working files; ends with a separator.
		/// </summary>
		public static string TempDataDirectory
		{
			get { return tempDataDirectory; }
		}

		/// <summary>
		/// Parent of the web page directories; ends with a separator.
		/// </summary>
		public static string WebPageDirectory
		{
			get { return webPageDirectory; }
		}

		/// <summary>
		/// The page preview is written here, and the directory is emptied on every preview. Ends
		/// with a separator.
		/// </summary>
		public static string WebPreviewDirectory
		{
			get { return webPreviewDirectory; }
		}

		/// <summary>
		/// The web page background textures shipped with the program; ends with a separator.
		/// </summary>
		public static string TextureDirectory
		{
			get { return textureDirectory; }
		}

		/// <summary>
		/// The slide show music shipped with the program; ends with a separator.
		/// </summary>
		public static string MusicDirectory
		{
			get { return musicDirectory; }
		}

		/// <summary>
		/// "Retail", "Bundle" or "Viewer", from the settings.
		/// </summary>
		public static string Package
		{
			get { return Config.GetValue("Package") as string; }
		}

		public static string VersionString
		{
			get { return "2.00"; }
		}

		public static string UpgradeUrl
		{
			get { return "http://www.photo-finale.example/upgrade/"; }
		}

		public static string LearnMoreUrl
		{
			get { return "http://www.photo-finale.example/"; }
		}

		public static void Initialize()
		{
			string sep = Path.DirectorySeparatorChar.ToString();

			applicationDataDirectory = DefaultApplicationDataDirectory;
			tempDataDirectory = Path.Combine(applicationDataDirectory, "Temp") + sep;
			cacheDirectory = Path.Combine(applicationDataDirectory, "Cache") + sep;
			webPageDirectory = Path.Combine(applicationDataDirectory, "Web Pages") + sep;
			webPreviewDirectory = Path.Combine(applicationDataDirectory, "Web Preview") + sep;
			textureDirectory = Path.Combine(ApplicationDirectory, "Textures") + sep;
			musicDirectory = Path.Combine(ApplicationDirectory, "Music") + sep;

			Directory.CreateDirectory(applicationDataDirectory);

			// Settings first: nearly everything after this reads them.
			Config.Initialize(applicationDataDirectory + sep);

			Directory.CreateDirectory(tempDataDirectory);
			Directory.CreateDirectory(webPreviewDirectory);
			try
			{
				// The program's own folder may be read only; then only what ships there is used.
				Directory.CreateDirectory(textureDirectory);
				Directory.CreateDirectory(musicDirectory);
			}
			catch (Exception ex)
			{
				Log.Exception(ex);
			}

			ImageCache.Sync = new Mutex();
			ImageCache.DefaultThumbnailSize = new Size(256, 256);
			ImageCache.Initialize(cacheDirectory);

			WebSite.Initialize(applicationDataDirectory + sep);

			PhotoArchive.Initialize(applicationDataDirectory + sep);

			Log.TraceAlways("Photo Finale " + VersionString + " started");
		}

		/// <summary>
		/// Saves the settings, the image cache, the web site and the photo archive. Each is saved
		/// on its own, so one failure does not lose the others.
		/// </summary>
		public static void Shutdown()
		{
			Config.UnInitialize();

			try
			{
				ImageCache.Flush();
			}
			catch (Exception ex)
			{
				Log.Exception(ex);
			}

			try
			{
				WebSite.Save();
			}
			catch (Exception ex)
			{
				Log.Exception(ex);
			}

			try
			{
				PhotoArchive.Save();
			}
			catch (Exception ex)
			{
				Log.Exception(ex);
			}
		}
	}
}
