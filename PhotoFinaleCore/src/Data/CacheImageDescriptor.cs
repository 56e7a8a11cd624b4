using System;
using System.Drawing;
using System.IO;

namespace PhotoFinaleCore
{
	/// <summary>
	/// One cached image: its segment file, its size, and the length and write time of the photo
	/// file it was made from, so that an image of a since changed file counts as missing.
	/// </summary>
	[Serializable()]
	public class CacheImageDescriptor
	{
		internal string segmentFile;
		internal Size size;
		internal bool isThumbnail;
		internal long sourceLength;
		internal long sourceLastWriteTicks;

		internal CacheImageDescriptor(string segmentFile, Size size, bool isThumbnail, FileInfo source)
		{
			this.segmentFile = segmentFile;
			this.size = size;
			this.isThumbnail = isThumbnail;
			this.sourceLength = source.Length;
			this.sourceLastWriteTicks = source.LastWriteTimeUtc.Ticks;
		}

		/// <summary>
		/// True if the photo file is unchanged since the image was cached.
		/// </summary>
		internal bool Matches(FileInfo source)
		{
			return source.Exists && source.Length == sourceLength && source.LastWriteTimeUtc.Ticks == sourceLastWriteTicks;
		}
	}
}
