using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;

namespace PhotoFinaleCore
{
	/// <summary>
	/// The on-disk store of cached images: each image is one PNG "segment" file in the cache's
	/// data directory.
	/// </summary>
	public class CacheSegment
	{
		internal const string SegmentExtension = ".pfseg";

		/// <summary>
		/// The directory of the segment files, ending with a separator.
		/// </summary>
		public static string dataDirectory;

		private CacheSegment() {}

		/// <summary>
		/// Writes the image to a new segment file and returns the file's name.
		/// </summary>
		internal static string Write(Bitmap bmp)
		{
			string name = Guid.NewGuid().ToString("N") + SegmentExtension;
			bmp.Save(dataDirectory + name, ImageFormat.Png);
			return name;
		}

		/// <summary>
		/// Reads the image of a segment file; null if it cannot be read.
		/// </summary>
		internal static Bitmap Read(string name)
		{
			try
			{
				byte[] data = File.ReadAllBytes(dataDirectory + name);
				using (MemoryStream stream = new MemoryStream(data))
				using (Bitmap bmp = new Bitmap(stream))
				{
					return new Bitmap(bmp);
				}
			}
			catch (Exception)
			{
				return null;
			}
		}

		/// <summary>
		/// Deletes the segment files whose names are not in use.
		/// </summary>
		internal static void DeleteUnused(System.Collections.Hashtable namesInUse)
		{
			foreach (string file in Directory.GetFiles(dataDirectory, "*" + SegmentExtension))
			{
				if (!namesInUse.ContainsKey(Path.GetFileName(file)))
				{
					try
					{
						File.Delete(file);
					}
					catch (Exception)
					{
					}
				}
			}
		}
	}
}
