using System;
using System.Collections;
using System.IO;

namespace PhotoFinaleCore
{
	/// <summary>
	/// A photo album that mirrors the photo files of one disk directory (not its subdirectories).
	/// </summary>
	[Serializable()]
	public class PhotoFolder : PhotoCollection
	{
		private string path;

		public PhotoFolder(string path) : this(path, false)
		{
		}

		/// <summary>
		/// Lists the photo files of the directory; readAttributes reads each photo's size and
		/// EXIF header at once, otherwise they are read when first needed.
		/// </summary>
		public PhotoFolder(string path, bool readAttributes)
		{
			this.path = NormalizePath(path);
			foreach (FileInfo fi in PhotoFiles(new DirectoryInfo(this.path)))
				AddFile(new PhotoInfo(fi), readAttributes);
		}

		#region Properties
		/// <summary>
		/// The full path of the directory.
		/// </summary>
		public string Path
		{
			get { return path; }
		}

		/// <summary>
		/// The full path of the directory (the same as Path).
		/// </summary>
		public string Directory
		{
			get { return path; }
		}

		/// <summary>
		/// The directory's own name.
		/// </summary>
		public override string Name
		{
			get
			{
				string name = System.IO.Path.GetFileName(path);
				return name == "" ? path : name;
			}
		}
		#endregion

		#region Methods
		public override void Save()
		{
			PhotoArchive.Save();
		}

		/// <summary>
		/// Brings the folder in line with the directory: photos whose files are gone are removed,
		/// new files are added; photos still present keep their PhotoInfo.
		/// </summary>
		public void Sync(string path)
		{
			ArrayList files = PhotoFiles(new DirectoryInfo(path));
			Hashtable present = new Hashtable();
			foreach (FileInfo fi in files)
				present[new PhotoInfo(fi)] = fi;

			for (int i = Count - 1; i >= 0; i--)
			{
				if (!present.ContainsKey(this[i]))
					RemoveAt(i);
			}
			foreach (FileInfo fi in files)
				AddFile(new PhotoInfo(fi), false);

			Events.Fire_CollectionChanged();
		}

		/// <summary>
		/// Removes every photo from the folder (the files stay on disk).
		/// </summary>
		public void RemoveAll()
		{
			Clear();
		}

		/// <summary>
		/// The full path without a trailing separator, the form the archive compares.
		/// </summary>
		internal static string NormalizePath(string path)
		{
			string full = System.IO.Path.GetFullPath(path);
			string root = System.IO.Path.GetPathRoot(full);
			if (full.Length > root.Length)
				full = full.TrimEnd(System.IO.Path.DirectorySeparatorChar, System.IO.Path.AltDirectorySeparatorChar);
			return full;
		}
		#endregion
	}
}
