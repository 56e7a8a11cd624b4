using System;
using System.Collections;
using System.Drawing;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;

namespace PhotoFinaleCore
{
	/// <summary>
	/// The thumbnails and scaled photos of the image cache. Each image is kept in a segment file
	/// (CacheSegment); imageList maps a cache key (see ImageCache.ThumbKey/PhotoKey) to its
	/// CacheImageDescriptor. Recently used images stay decoded in memory up to ForcedMemoryLimit
	/// megabytes. Flush writes the dictionary to ImageCache.dataFilePath.
	/// </summary>
	[Serializable()]
	public class CacheEntryDictionary
	{
		public Hashtable imageList = new Hashtable();

		private float forcedMemoryLimit = 32.0F;

		// Decoded images by segment file name, most recently used last.
		[NonSerialized()]
		private Hashtable loadedImages;
		[NonSerialized()]
		private ArrayList loadedOrder;
		[NonSerialized()]
		private long loadedBytes;

		public CacheEntryDictionary()
		{
		}

		/// <summary>
		/// The memory, in megabytes, that decoded images may take.
		/// </summary>
		public float ForcedMemoryLimit
		{
			get { return forcedMemoryLimit; }
			set
			{
				lock (this)
				{
					forcedMemoryLimit = value;
					TrimMemory();
				}
			}
		}

		#region Reading
		/// <summary>
		/// A copy of the cached thumbnail of the photo, or null.
		/// </summary>
		public Bitmap GetCachedThumbnail(PhotoInfo photoInfo)
		{
			lock (this)
			{
				bool segmentCached;
				Bitmap bmp = GetImage(ImageCache.ThumbKey(photoInfo), photoInfo, out segmentCached);
				return bmp == null ? null : new Bitmap(bmp);
			}
		}

		/// <summary>
		/// A copy of the photo cached for the size constraint, or null.
		/// </summary>
		public Bitmap GetCachedPhoto(PhotoInfo photoInfo, Size constraint)
		{
			lock (this)
			{
				bool segmentCached;
				Bitmap bmp = GetImage(ImageCache.PhotoKey(photoInfo, constraint), photoInfo, out segmentCached);
				return bmp == null ? null : new Bitmap(bmp);
			}
		}

		/// <summary>
		/// Draws the cached thumbnail fitted into the constraint at the location. size is the drawn
		/// size (for a photo not cached, the size its thumbnail will have); imageCached tells
		/// whether a thumbnail was cached, segmentCached whether it was drawn without a disk read.
		/// </summary>
		public void DrawCachedThumbnail(PhotoInfo photoInfo, Graphics g, Point location, Size constraint, Size photoSize, out Size size, out bool segmentCached, out bool imageCached)
		{
			lock (this)
			{
				Bitmap bmp = GetImage(ImageCache.ThumbKey(photoInfo), photoInfo, out segmentCached);
				imageCached = bmp != null;
				if (bmp == null)
				{
					size = Fit(photoSize, constraint, photoSize);
					return;
				}
				size = Fit(bmp.Size, constraint, photoSize);
				g.DrawImage(bmp, new Rectangle(location, size));
			}
		}

		/// <summary>
		/// Draws the photo cached for the size constraint at the location; false if none is cached.
		/// </summary>
		public bool DrawCachedPhoto(PhotoInfo photoInfo, Graphics g, Point location, Size constraint, out Size size)
		{
			lock (this)
			{
				bool segmentCached;
				Bitmap bmp = GetImage(ImageCache.PhotoKey(photoInfo, constraint), photoInfo, out segmentCached);
				if (bmp == null)
				{
					size = Size.Empty;
					return false;
				}
				size = Fit(bmp.Size, constraint, bmp.Size);
				g.DrawImage(bmp, new Rectangle(location, size));
				return true;
			}
		}
		#endregion

		#region Writing
		/// <summary>
		/// Stores a copy of the image under the key, replacing any image stored there.
		/// </summary>
		public void CacheImage(Bitmap bmp, PhotoInfo photoInfo, string key, bool isThumbnail)
		{
			if (bmp == null)
				return;
			lock (this)
			{
				Bitmap copy = new Bitmap(bmp);
				string segmentFile = CacheSegment.Write(copy);
				CacheImageDescriptor old = (CacheImageDescriptor)imageList[key];
				if (old != null)
					DropSegment(old.segmentFile);
				imageList[key] = new CacheImageDescriptor(segmentFile, copy.Size, isThumbnail, new FileInfo(photoInfo.FileInfo.FullName));
				Remember(segmentFile, copy);
			}
		}

		/// <summary>
		/// Writes the dictionary to ImageCache.dataFilePath and deletes the segment files no entry
		/// uses any more.
		/// </summary>
		public void Flush()
		{
			lock (this)
			{
				FileStream stream = null;
				try
				{
					stream = new FileStream(ImageCache.dataFilePath, FileMode.Create, FileAccess.Write);
					new BinaryFormatter().Serialize(stream, this);
				}
				finally
				{
					if (stream != null)
						stream.Close();
				}

				Hashtable inUse = new Hashtable();
				foreach (CacheImageDescriptor descriptor in imageList.Values)
					inUse[descriptor.segmentFile] = null;
				CacheSegment.DeleteUnused(inUse);
			}
		}
		#endregion

		#region Helpers
		/// <summary>
		/// The image stored under the key, from memory or from its segment file; null if there is
		/// none, or if the photo file has changed since (the entry is then dropped).
		/// </summary>
		private Bitmap GetImage(string key, PhotoInfo photoInfo, out bool segmentCached)
		{
			segmentCached = false;
			CacheImageDescriptor descriptor = (CacheImageDescriptor)imageList[key];
			if (descriptor == null)
				return null;
			if (!descriptor.Matches(new FileInfo(photoInfo.FileInfo.FullName)))
			{
				imageList.Remove(key);
				DropSegment(descriptor.segmentFile);
				return null;
			}

			if (loadedImages == null)
			{
				loadedImages = new Hashtable();
				loadedOrder = new ArrayList();
				loadedBytes = 0;
			}
			Bitmap bmp = (Bitmap)loadedImages[descriptor.segmentFile];
			if (bmp != null)
			{
				segmentCached = true;
				loadedOrder.Remove(descriptor.segmentFile);
				loadedOrder.Add(descriptor.segmentFile);
				return bmp;
			}

			bmp = CacheSegment.Read(descriptor.segmentFile);
			if (bmp == null)
			{
				imageList.Remove(key);
				return null;
			}
			Remember(descriptor.segmentFile, bmp);
			return bmp;
		}

		private void Remember(string segmentFile, Bitmap bmp)
		{
			if (loadedImages == null)
			{
				loadedImages = new Hashtable();
				loadedOrder = new ArrayList();
				loadedBytes = 0;
			}
			DropSegment(segmentFile);
			loadedImages[segmentFile] = bmp;
			loadedOrder.Add(segmentFile);
			loadedBytes += ImageBytes(bmp);
			TrimMemory();
		}

		/// <summary>
		/// Frees the decoded image of a segment file, if loaded.
		/// </summary>
		private void DropSegment(string segmentFile)
		{
			if (loadedImages == null)
				return;
			Bitmap bmp = (Bitmap)loadedImages[segmentFile];
			if (bmp == null)
				return;
			loadedImages.Remove(segmentFile);
			loadedOrder.Remove(segmentFile);
			loadedBytes -= ImageBytes(bmp);
			bmp.Dispose();
		}

		/// <summary>
		/// Frees the least recently used images until the loaded ones fit the memory limit; the
		/// most recent one always stays.
		/// </summary>
		private void TrimMemory()
		{
			if (loadedImages == null)
				return;
			long limit = (long)(forcedMemoryLimit * 1024 * 1024);
			while (loadedBytes > limit && loadedOrder.Count > 1)
				DropSegment((string)loadedOrder[0]);
		}

		private static long ImageBytes(Bitmap bmp)
		{
			return (long)bmp.Width * bmp.Height * 4;
		}

		/// <summary>
		/// The size of an image of the given size fitted into the constraint, keeping its aspect
		/// ratio and never larger than the photo itself.
		/// </summary>
		private static Size Fit(Size image, Size constraint, Size photoSize)
		{
			if (image.Width <= 0 || image.Height <= 0)
				return Size.Empty;
			double scale = Math.Min((double)constraint.Width / image.Width, (double)constraint.Height / image.Height);
			if (photoSize.Width > 0 && photoSize.Height > 0)
				scale = Math.Min(scale, Math.Min((double)photoSize.Width / image.Width, (double)photoSize.Height / image.Height));
			return new Size(Math.Max(1, (int)Math.Round(image.Width * scale)), Math.Max(1, (int)Math.Round(image.Height * scale)));
		}
		#endregion
	}
}
