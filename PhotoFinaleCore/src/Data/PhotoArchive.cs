using System;
using System.Collections;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;

namespace PhotoFinaleCore
{
	/// <summary>
	/// The photo folders the program shows, kept across runs in a file of the application data
	/// directory. Initialize must run first; PhotoFolders is null until then.
	/// </summary>
	public class PhotoArchive
	{
		private const string dataFileName = "data.pfarc";
		private static string dataFullPath;
		private static SortedList photoFolders;
		private static object sync = new object();

		private PhotoArchive() {}

		/// <summary>
		/// The folders keyed by their compared path (see Key), in path order.
		/// </summary>
		public static IDictionary PhotoFolders
		{
			get { return photoFolders; }
		}

		/// <summary>
		/// Loads the archive from the data directory; a missing or unreadable file gives an
		/// empty archive.
		/// </summary>
		public static void Initialize(string dataDirectory)
		{
			lock (sync)
			{
				Directory.CreateDirectory(dataDirectory);
				dataFullPath = Path.Combine(dataDirectory, dataFileName);
				photoFolders = null;
				if (File.Exists(dataFullPath))
				{
					FileStream stream = new FileStream(dataFullPath, FileMode.Open, FileAccess.Read);
					try
					{
						photoFolders = (SortedList)new BinaryFormatter().Deserialize(stream);
					}
					catch (SerializationException)
					{
					}
					finally
					{
						stream.Close();
					}
				}
				if (photoFolders == null)
					photoFolders = new SortedList();
			}
		}

		public static void Save()
		{
			lock (sync)
			{
				FileStream stream = null;
				try
				{
					stream = new FileStream(dataFullPath, FileMode.Create, FileAccess.Write);
					new BinaryFormatter().Serialize(stream, photoFolders);
				}
				finally
				{
					if (stream != null)
						stream.Close();
				}
			}
		}

		public static PhotoFolder FindPhotoFolder(string directory)
		{
			lock (sync)
			{
				return (PhotoFolder)photoFolders[Key(directory)];
			}
		}

		public static bool ContainsPhotoFolder(PhotoFolder photoFolder)
		{
			lock (sync)
			{
				return photoFolders.ContainsKey(Key(photoFolder.Path));
			}
		}

		/// <summary>
		/// Adds the folder unless a folder of the same path is already there.
		/// </summary>
		public static void AddPhotoFolder(PhotoFolder photoFolder)
		{
			lock (sync)
			{
				string key = Key(photoFolder.Path);
				if (!photoFolders.ContainsKey(key))
					photoFolders.Add(key, photoFolder);
			}
		}

		/// <summary>
		/// Creates a new, empty directory under the "Add Folder Start Directory" and adds it as a
		/// photo folder.
		/// </summary>
		public static PhotoFolder AddPhotoFolder()
		{
			string directory = Utility.GetNewPicturesFolder((string)Config.GetValue("Add Folder Start Directory"));
			Directory.CreateDirectory(directory);
			PhotoFolder photoFolder = new PhotoFolder(directory);
			AddPhotoFolder(photoFolder);
			return photoFolder;
		}

		/// <summary>
		/// Takes the folder out of the archive; the directory stays on disk.
		/// </summary>
		public static void RemovePhotoFolder(PhotoFolder photoFolder)
		{
			lock (sync)
			{
				photoFolders.Remove(Key(photoFolder.Path));
			}
		}

		/// <summary>
		/// Removes the photo from every folder, every web page and the image cache.
		/// </summary>
		public static void RemovePhotoGlobal(PhotoInfo photoInfo)
		{
			lock (sync)
			{
				foreach (PhotoFolder photoFolder in photoFolders.Values)
				{
					if (photoFolder.Contains(photoInfo))
						photoFolder.Remove(photoInfo);
				}
			}
			WebSite.RemovePhoto(photoInfo);
			ImageCache.RemoveFile(photoInfo);
			Save();
		}

		/// <summary>
		/// The folder holding the photo, or null.
		/// </summary>
		public static PhotoCollection FindPhoto(PhotoInfo photoInfo)
		{
			lock (sync)
			{
				PhotoFolder photoFolder = (PhotoFolder)photoFolders[Key(photoInfo.FileInfo.DirectoryName)];
				if (photoFolder != null && photoFolder.Contains(photoInfo))
					return photoFolder;
				return null;
			}
		}

		/// <summary>
		/// The form of a directory path the archive compares: full, without a trailing separator,
		/// and without case on Windows.
		/// </summary>
		private static string Key(string directory)
		{
			string key = PhotoFolder.NormalizePath(directory);
			if (Path.DirectorySeparatorChar == '\\')
				key = key.ToLower();
			return key;
		}
	}
}
