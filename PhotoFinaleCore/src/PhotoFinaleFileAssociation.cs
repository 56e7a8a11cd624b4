using System;
using Microsoft.Win32;

namespace PhotoFinaleCore
{
	/// <summary>
	/// Opening a photo type with Photo Finale: the file type's entry under
	/// HKEY_CLASSES_ROOT\.ext names the program's own type, whose shell\open\command runs
	/// PhotoFinale.exe. The type that was there before is kept under that key as
	/// "PhotoFinale.Backup" and put back when the association is removed. (Mono keeps this
	/// registry in files, not in the desktop's own associations.)
	/// </summary>
	public class PhotoFinaleFileAssociation
	{
		private const string ProgId = "PhotoFinale.Photo";
		private const string BackupValue = "PhotoFinale.Backup";

		private PhotoFinaleFileAssociation()
		{
		}

		public static bool IsRegistered(string ext)
		{
			RegistryKey key = Registry.ClassesRoot.OpenSubKey(ext);
			if (key == null)
				return false;
			try
			{
				return ProgId.Equals(key.GetValue(""));
			}
			finally
			{
				key.Close();
			}
		}

		public static void Register(string ext, bool register)
		{
			if (register)
			{
				RegistryKey command = Registry.ClassesRoot.CreateSubKey(ProgId + @"\shell\open\command");
				try
				{
					command.SetValue("", "\"" + System.IO.Path.Combine(PhotoSystem.ApplicationDirectory, "PhotoFinale.exe") + "\" \"%1\"");
				}
				finally
				{
					command.Close();
				}

				RegistryKey key = Registry.ClassesRoot.CreateSubKey(ext);
				try
				{
					object previous = key.GetValue("");
					if (previous != null && !ProgId.Equals(previous))
						key.SetValue(BackupValue, previous);
					key.SetValue("", ProgId);
				}
				finally
				{
					key.Close();
				}
			}
			else
			{
				RegistryKey key = Registry.ClassesRoot.OpenSubKey(ext, true);
				if (key == null)
					return;
				try
				{
					if (!ProgId.Equals(key.GetValue("")))
						return;
					object previous = key.GetValue(BackupValue);
					if (previous != null)
					{
						key.SetValue("", previous);
						key.DeleteValue(BackupValue, false);
					}
					else
					{
						key.DeleteValue("", false);
					}
				}
				finally
				{
					key.Close();
				}
			}
		}
	}
}
