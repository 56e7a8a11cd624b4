using System;
using System.Collections;
using System.IO;

namespace PhotoFinaleCore
{
	/// <summary>
	/// An ordered list of PhotoInfo items (a photo folder or a web page). A photo is held once:
	/// PhotoInfo compares by its file path. With a sort field set, the list is kept in that order.
	/// </summary>
	[Serializable()]
	public abstract class PhotoCollection : ArrayList
	{
		/// <summary>
		/// The file extensions of the photos a collection takes in.
		/// </summary>
		internal static readonly string[] PhotoExtensions = new string[] {
			".jpg", ".jpeg", ".jpe", ".jfif", ".bmp", ".gif", ".png", ".tif", ".tiff" };

		private PhotoCollectionEvents events;
		private PhotoAttributes sortField = PhotoAttributes.None;

		protected PhotoCollection()
		{
			events = new PhotoCollectionEvents();
		}

		#region Properties
		public PhotoCollectionEvents Events
		{
			get { return events; }
		}

		public abstract string Name
		{
			get;
		}

		/// <summary>
		/// The order of the photos. Setting it sorts the collection; None keeps the present order.
		/// </summary>
		public PhotoAttributes SortField
		{
			get { return sortField; }
			set
			{
				sortField = value;
				if (sortField != PhotoAttributes.None)
					base.Sort(new PhotoComparer(sortField));
				events.Fire_CollectionChanged();
			}
		}

		/// <summary>
		/// The total size in bytes of the photo files.
		/// </summary>
		public long StorageSize
		{
			get
			{
				long size = 0;
				foreach (PhotoInfo photoInfo in this)
				{
					try
					{
						FileInfo fi = new FileInfo(photoInfo.FileInfo.FullName);
						if (fi.Exists)
							size += fi.Length;
					}
					catch (Exception)
					{
					}
				}
				return size;
			}
		}
		#endregion

		#region Methods
		public abstract void Save();

		/// <summary>
		/// Adds a photo at its place in the sort order. A photo already held is not added again;
		/// its index is returned.
		/// </summary>
		public override int Add(object value)
		{
			int index = AddPhoto((PhotoInfo)value);
			events.Fire_CollectionChanged();
			return index;
		}

		/// <summary>
		/// Adds the photo file, or every photo file directly inside a directory.
		/// </summary>
		public void Add(string path)
		{
			Add(path, false, true);
		}

		/// <summary>
		/// Adds the photo file, or every photo file directly inside a directory. readAttributes
		/// reads each new photo's size and EXIF header at once; notify raises CollectionChanged.
		/// </summary>
		public void Add(string path, bool readAttributes, bool notify)
		{
			if (System.IO.Directory.Exists(path))
			{
				foreach (FileInfo fi in PhotoFiles(new DirectoryInfo(path)))
					AddFile(new PhotoInfo(fi), readAttributes);
			}
			else if (IsPhotoFile(path))
			{
				AddFile(new PhotoInfo(path), readAttributes);
			}
			if (notify)
				events.Fire_CollectionChanged();
		}

		public override void Remove(object obj)
		{
			base.Remove(obj);
			events.Fire_CollectionChanged();
		}

		public override void Clear()
		{
			base.Clear();
			events.Fire_CollectionChanged();
		}

		/// <summary>
		/// Renames the photo's file within its directory, keeping the extension, and puts the
		/// renamed photo in the old one's place. The image cache and the web pages follow.
		/// </summary>
		/// <exception cref="DuplicatePhotoException">A file of the new name already exists.</exception>
		public PhotoInfo RenamePhoto(PhotoInfo photoInfo, string newName, bool useCaption)
		{
			FileInfo fi = photoInfo.FileInfo;
			string newPath = System.IO.Path.Combine(fi.DirectoryName, newName + fi.Extension);
			if (File.Exists(newPath) || System.IO.Directory.Exists(newPath))
				throw new DuplicatePhotoException("The photo \"" + newName + "\" already exists.");

			File.Move(fi.FullName, newPath);

			PhotoInfo newPhotoInfo = new PhotoInfo(newPath);
			if (useCaption)
				newPhotoInfo.myTitle = newName;

			int index = IndexOf(photoInfo);
			if (index >= 0)
				base[index] = newPhotoInfo;

			ImageCache.RenameFile(photoInfo, newPhotoInfo);
			WebSite.ReplacePhoto(photoInfo, newPhotoInfo);

			Save();
			events.Fire_CollectionChanged();
			return newPhotoInfo;
		}
		#endregion

		#region Helpers
		internal static bool IsPhotoFile(string path)
		{
			string extension = System.IO.Path.GetExtension(path).ToLower();
			return Array.IndexOf(PhotoExtensions, extension) >= 0 && File.Exists(path);
		}

		/// <summary>
		/// The photo files directly inside the directory, in name order.
		/// </summary>
		internal static ArrayList PhotoFiles(DirectoryInfo directory)
		{
			ArrayList files = new ArrayList();
			foreach (FileInfo fi in directory.GetFiles())
			{
				if (Array.IndexOf(PhotoExtensions, fi.Extension.ToLower()) >= 0)
					files.Add(fi);
			}
			files.Sort(new FileNameComparer());
			return files;
		}

		/// <summary>
		/// Adds without raising CollectionChanged.
		/// </summary>
		internal int AddFile(PhotoInfo photoInfo, bool readAttributes)
		{
			if (readAttributes)
				photoInfo.ReadImageAttributes();
			return AddPhoto(photoInfo);
		}

		private int AddPhoto(PhotoInfo photoInfo)
		{
			int index = IndexOf(photoInfo);
			if (index >= 0)
				return index;
			if (sortField == PhotoAttributes.None)
				return base.Add(photoInfo);

			PhotoComparer comparer = new PhotoComparer(sortField);
			for (index = 0; index < Count; index++)
			{
				if (comparer.Compare(photoInfo, this[index]) < 0)
					break;
			}
			base.Insert(index, photoInfo);
			return index;
		}

		private class FileNameComparer : IComparer
		{
			public int Compare(object x, object y)
			{
				return String.Compare(((FileInfo)x).Name, ((FileInfo)y).Name, true);
			}
		}

		/// <summary>
		/// Orders photos by one attribute; photos equal in it are ordered by file name.
		/// </summary>
		private class PhotoComparer : IComparer
		{
			private PhotoAttributes field;

			public PhotoComparer(PhotoAttributes field)
			{
				this.field = field;
			}

			public int Compare(object x, object y)
			{
				PhotoInfo a = (PhotoInfo)x;
				PhotoInfo b = (PhotoInfo)y;
				int result = 0;
				switch (field)
				{
					case PhotoAttributes.FileSize:
						result = FileLength(a).CompareTo(FileLength(b));
						break;
					case PhotoAttributes.DateTaken:
						result = DateTime.Compare(a.DateTakenDateTime, b.DateTakenDateTime);
						break;
					case PhotoAttributes.MyTitle:
						result = String.Compare(a.MyTitle, b.MyTitle, true);
						break;
				}
				if (result == 0)
					result = String.Compare(a.FileName, b.FileName, true);
				return result;
			}

			private static long FileLength(PhotoInfo photoInfo)
			{
				try
				{
					return new FileInfo(photoInfo.FileInfo.FullName).Length;
				}
				catch (Exception)
				{
					return 0;
				}
			}
		}
		#endregion
	}
}
