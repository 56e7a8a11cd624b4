using System;
using System.IO;

namespace PhotoFinaleCore
{
	/// <summary>
	/// File queries used by the licence clock check.
	/// </summary>
	public class FileWrapper
	{
		private FileWrapper() {}

		public static bool Exists(string path)
		{
			return File.Exists(path);
		}

		public static DateTimeWrapper GetLastWriteTime(string path)
		{
			return new DateTimeWrapper(File.GetLastWriteTime(path));
		}
	}
}
