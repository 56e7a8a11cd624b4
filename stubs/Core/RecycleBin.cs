// Replacement of outside code: the Windows recycle bin (SHFileOperation with FOF_ALLOWUNDO) that
// Utility.ShellMultiDelete hands deleted photos to. Here the files go to the freedesktop.org trash of
// the user, from where the desktop's file manager restores them. Compiled into PhotoFinaleCore.
using System;
using System.Collections;
using System.Globalization;
using System.IO;
using System.Text;

namespace PhotoFinaleCore
{
	public partial class Utility
	{
		/// <summary>
		/// Deletes the files of the list (UTF-8 paths, each ended by a zero byte, the list by one
		/// more) to the trash, from where the user can restore them. This replaces the Windows
		/// recycle bin: the files go to the freedesktop.org trash of the user
		/// ($XDG_DATA_HOME/Trash, ~/.local/share/Trash), each with its .trashinfo record.
		/// </summary>
		public static void ShellMultiDelete(byte[] fileList)
		{
			ArrayList paths = new ArrayList();
			int start = 0;
			for (int i = 0; i < fileList.Length; i++)
			{
				if (fileList[i] != 0)
					continue;
				if (i == start)
					break;
				paths.Add(Encoding.UTF8.GetString(fileList, start, i - start));
				start = i + 1;
			}

			foreach (string path in paths)
			{
				try
				{
					MoveToTrash(path);
				}
				catch (Exception ex)
				{
					Log.Exception(ex);
				}
			}
		}

		private static void MoveToTrash(string path)
		{
			string fullPath = Path.GetFullPath(path);
			if (!File.Exists(fullPath) && !Directory.Exists(fullPath))
				return;

			string dataHome = Environment.GetEnvironmentVariable("XDG_DATA_HOME");
			if (dataHome == null || dataHome == "")
				dataHome = Path.Combine(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), ".local"), "share");
			string trash = Path.Combine(dataHome, "Trash");
			string filesDirectory = Path.Combine(trash, "files");
			string infoDirectory = Path.Combine(trash, "info");
			Directory.CreateDirectory(filesDirectory);
			Directory.CreateDirectory(infoDirectory);

			// The info file is made first, with CreateNew, so two deletes never take one name.
			string name = Path.GetFileName(fullPath);
			string trashName = name;
			FileStream info = null;
			for (int i = 2; info == null; i++)
			{
				if (!File.Exists(Path.Combine(filesDirectory, trashName)) && !Directory.Exists(Path.Combine(filesDirectory, trashName)))
				{
					try
					{
						info = new FileStream(Path.Combine(infoDirectory, trashName + ".trashinfo"), FileMode.CreateNew, FileAccess.Write);
						break;
					}
					catch (IOException)
					{
					}
				}
				trashName = Path.GetFileNameWithoutExtension(name) + "." + i + Path.GetExtension(name);
			}

			using (StreamWriter w = new StreamWriter(info, new UTF8Encoding(false)))
			{
				w.Write("[Trash Info]\nPath=" + TrashPathEncode(fullPath) + "\nDeletionDate=" +
					DateTime.Now.ToString("yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture) + "\n");
			}

			string target = Path.Combine(filesDirectory, trashName);
			try
			{
				if (Directory.Exists(fullPath))
					Directory.Move(fullPath, target);
				else
					MoveFile(fullPath, target);
			}
			catch
			{
				File.Delete(Path.Combine(infoDirectory, trashName + ".trashinfo"));
				throw;
			}
		}

		private static void MoveFile(string source, string target)
		{
			try
			{
				File.Move(source, target);
			}
			catch (IOException)
			{
				// another file system: copy, then delete
				File.Copy(source, target);
				File.Delete(source);
			}
		}

		/// <summary>
		/// The path as the trash records it: UTF-8, with every byte but the unreserved characters
		/// and '/' as %XX.
		/// </summary>
		private static string TrashPathEncode(string path)
		{
			StringBuilder sb = new StringBuilder();
			foreach (byte b in Encoding.UTF8.GetBytes(path))
			{
				char c = (char)b;
				if ((c >= 'a' && c <= 'z') || (c >= 'A' && c <= 'Z') || (c >= '0' && c <= '9') ||
					c == '/' || c == '-' || c == '_' || c == '.' || c == '~')
					sb.Append(c);
				else
					sb.Append('%').Append(b.ToString("X2"));
			}
			return sb.ToString();
		}
	}
}
