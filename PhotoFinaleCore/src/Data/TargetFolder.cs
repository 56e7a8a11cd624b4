using System;
using System.IO;

namespace PhotoFinaleCore
{
	/// <summary>
	/// A folder created to receive transferred photos. Creating one creates the directory.
	/// </summary>
	public class TargetFolder
	{
		private string path;

		public TargetFolder(string path)
		{
			this.path = System.IO.Directory.CreateDirectory(path).FullName;
		}

		public string Path
		{
			get { return path; }
		}

		/// <summary>
		/// Removes the folder and what was copied into it (a cancelled or empty transfer).
		/// </summary>
		public void Delete()
		{
			try
			{
				if (System.IO.Directory.Exists(path))
					System.IO.Directory.Delete(path, true);
			}
			catch {}
		}
	}
}
