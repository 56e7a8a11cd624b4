using System;
using System.IO;

namespace PhotoFinaleCore
{
	/// <summary>
	/// Tests used while searching disks and cards for photo folders.
	/// </summary>
	public class Search
	{
		private Search() {}

		/// <summary>
		/// Directory names never searched: system, program and temporary trees.
		/// </summary>
		private static readonly string[] excludedNames = new string[] {
			"windows", "winnt", "program files", "program files (x86)", "programdata",
			"system volume information", "recycler", "$recycle.bin", "recycled", "temp", "tmp",
			"temporary internet files", "application data", "appdata", "local settings",
			"lost+found" };

		/// <summary>
		/// Top-level directories of a Unix system that hold no user photos.
		/// </summary>
		private static readonly string[] excludedRoots = new string[] {
			"/proc", "/sys", "/dev", "/usr", "/lib", "/lib32", "/lib64", "/libx32", "/bin", "/sbin",
			"/etc", "/var", "/boot", "/snap", "/run", "/opt" };

		/// <summary>
		/// True if the directory may hold the user's photos and may be searched.
		/// </summary>
		public static bool IsValidMediaDir(DirectoryInfo directory)
		{
			try
			{
				if (!directory.Exists)
					return false;
				if (directory.Parent != null && (directory.Attributes & (FileAttributes.Hidden | FileAttributes.System)) != 0)
					return false;
				string name = directory.Name.ToLower();
				if (name.StartsWith(".") && directory.Parent != null)
					return false;
				if (Array.IndexOf(excludedNames, name) >= 0)
					return false;
				if (Array.IndexOf(excludedRoots, directory.FullName.TrimEnd('/')) >= 0)
					return false;
				string fullName = directory.FullName.TrimEnd('\\', '/');
				if (PhotoSystem.ApplicationDataDirectory != null && String.Compare(fullName, PhotoSystem.ApplicationDataDirectory.TrimEnd('\\', '/'), true) == 0)
					return false;
				return true;
			}
			catch (Exception)
			{
				return false;
			}
		}

		/// <summary>
		/// True if the directory holds at least one photo file. largestImage is the pixel count
		/// (width x height) of its largest photo.
		/// </summary>
		public static bool DirContainsPhotos(DirectoryInfo directory, out int largestImage)
		{
			largestImage = 0;
			bool found = false;
			try
			{
				foreach (FileInfo fi in PhotoCollection.PhotoFiles(directory))
				{
					found = true;
					long pixels = PixelCount(fi);
					if (pixels > largestImage)
						largestImage = (int)Math.Min(pixels, int.MaxValue);
				}
			}
			catch (Exception)
			{
			}
			return found;
		}

		/// <summary>
		/// The pixel count of an image, from the size fields of its header where the format is
		/// known (JPEG, PNG, GIF, BMP), otherwise by opening the image.
		/// </summary>
		private static long PixelCount(FileInfo fi)
		{
			try
			{
				using (FileStream stream = new FileStream(fi.FullName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
				{
					BinaryReader reader = new BinaryReader(stream);
					byte[] head = reader.ReadBytes(26);
					if (head.Length >= 4 && head[0] == 0xFF && head[1] == 0xD8)
					{
						stream.Position = 2;
						return JpegPixelCount(reader);
					}
					if (head.Length >= 24 && head[0] == 0x89 && head[1] == 'P' && head[2] == 'N' && head[3] == 'G')
						return (long)BigEndian(head, 16, 4) * BigEndian(head, 20, 4);
					if (head.Length >= 10 && head[0] == 'G' && head[1] == 'I' && head[2] == 'F')
						return (long)(head[6] | head[7] << 8) * (head[8] | head[9] << 8);
					if (head.Length >= 26 && head[0] == 'B' && head[1] == 'M')
						return Math.Abs((long)BitConverter.ToInt32(head, 18) * BitConverter.ToInt32(head, 22));
				}
			}
			catch (Exception)
			{
				return 0;
			}
			PhotoInfo photoInfo = new PhotoInfo(fi);
			return (long)photoInfo.Width * photoInfo.Height;
		}

		/// <summary>
		/// Walks the JPEG markers up to the frame header (SOFn) and reads its size.
		/// </summary>
		private static long JpegPixelCount(BinaryReader reader)
		{
			while (true)
			{
				int b = reader.ReadByte();
				if (b != 0xFF)
					return 0;
				int marker = reader.ReadByte();
				while (marker == 0xFF)
					marker = reader.ReadByte();
				if (marker == 0xD8 || marker == 0x01 || (marker >= 0xD0 && marker <= 0xD7))
					continue;
				byte[] lengthBytes = reader.ReadBytes(2);
				int length = (int)BigEndian(lengthBytes, 0, 2);
				if (marker >= 0xC0 && marker <= 0xCF && marker != 0xC4 && marker != 0xC8 && marker != 0xCC)
				{
					byte[] frame = reader.ReadBytes(5);
					return (long)BigEndian(frame, 1, 2) * BigEndian(frame, 3, 2);
				}
				if (marker == 0xD9 || length < 2)
					return 0;
				reader.BaseStream.Seek(length - 2, SeekOrigin.Current);
			}
		}

		private static uint BigEndian(byte[] bytes, int offset, int count)
		{
			uint value = 0;
			for (int i = 0; i < count; i++)
				value = (value << 8) | bytes[offset + i];
			return value;
		}
	}
}
