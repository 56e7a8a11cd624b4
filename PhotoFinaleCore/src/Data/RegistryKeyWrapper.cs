/*
 * Wraps a Microsoft.Win32 RegistryKey: the public constructor picks a root hive from a short code,
 * and each method forwards to the RegistryKey member of the same name. Subkeys come back wrapped,
 * so callers never hold a RegistryKey directly.
 */
using System;
using Microsoft.Win32;

namespace PhotoFinaleCore
{
	/// <summary>
	/// A registry key reached through Microsoft.Win32.Registry. The root is named by its short
	/// hive name ("LM" = local machine).
	/// </summary>
	public class RegistryKeyWrapper
	{
		private RegistryKey key;

		public RegistryKeyWrapper(string hive)
		{
			switch (hive)
			{
				case "LM":
					key = Registry.LocalMachine;
					break;
				case "CU":
					key = Registry.CurrentUser;
					break;
				case "CR":
					key = Registry.ClassesRoot;
					break;
				case "U":
					key = Registry.Users;
					break;
				default:
					// Any other code, including null, ends in this exception.
					throw new ArgumentException("Unknown registry hive: " + hive, "hive");
			}
		}

		private RegistryKeyWrapper(RegistryKey key)
		{
			this.key = key;
		}

		/// <summary>
		/// A null key passes through as null, so a subkey that does not exist gives null from
		/// OpenSubKey and callers must check for it.
		/// </summary>
		private static RegistryKeyWrapper Wrap(RegistryKey key)
		{
			if (key == null)
				return null;
			return new RegistryKeyWrapper(key);
		}

		public RegistryKeyWrapper OpenSubKey(string name)
		{
			return Wrap(key.OpenSubKey(name));
		}

		public RegistryKeyWrapper OpenSubKey(string name, bool writable)
		{
			return Wrap(key.OpenSubKey(name, writable));
		}

		public RegistryKeyWrapper CreateSubKey(string name)
		{
			return Wrap(key.CreateSubKey(name));
		}

		public object GetValue(string name)
		{
			return key.GetValue(name);
		}

		public void SetValue(string name, object value)
		{
			key.SetValue(name, value);
		}

		public void Flush()
		{
			key.Flush();
		}

		public void Close()
		{
			key.Close();
		}
	}
}
