using System;
using System.IO;
using Microsoft.Win32;
using PhotoFinaleCore;
using Xunit;

// The tests share one process-wide core (settings, registry, caches): run them one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace PhotoFinale.Tests.Core
{
	/// <summary>
	/// Runs the core as a fresh install in a temporary home: the per-user folders
	/// (XDG_CONFIG_HOME, XDG_DATA_HOME) and Mono's machine registry (MONO_REGISTRY_PATH, where the
	/// trial stamp is kept) point into one temporary folder before PhotoSystem.Initialize runs.
	/// </summary>
	public static class CoreEnvironment
	{
		public const string StampKey = @"SOFTWARE\Microsoft\ODBC";
		public const string StampValue = "CurrentVersion";

		private static readonly object sync = new object();
		private static string root;
		private static Exception failure;

		/// <summary>
		/// The temporary folder. The first call sets the environment and initialises the core
		/// (unless another test did that already in this process).
		/// </summary>
		public static string Root
		{
			get
			{
				lock (sync)
				{
					if (failure != null)
						throw new InvalidOperationException("The core could not be initialised.", failure);
					if (root == null)
					{
						string path = Path.Combine(Path.GetTempPath(), "pf-core-tests-" + Guid.NewGuid().ToString("N"));
						Directory.CreateDirectory(path);
						Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Path.Combine(path, "config"));
						Environment.SetEnvironmentVariable("XDG_DATA_HOME", Path.Combine(path, "data"));
						Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", Path.Combine(path, "registry"));
						AppDomain.CurrentDomain.ProcessExit += delegate
						{
							try { Directory.Delete(path, true); } catch { }
						};
						try
						{
							if (PhotoSystem.ApplicationDataDirectory == null)
								PhotoSystem.Initialize();
						}
						catch (Exception ex)
						{
							failure = ex;
							throw;
						}
						root = path;
					}
					return root;
				}
			}
		}

		/// <summary>
		/// Runs the action with the trial stamp set to the bytes (null: no stamp, as on a fresh
		/// install), and puts back whatever was there before.
		/// </summary>
		public static void WithTrialStamp(byte[] stamp, Action action)
		{
			string unused = Root;
			RegistryKey key = Registry.LocalMachine.CreateSubKey(StampKey);
			object previous = key.GetValue(StampValue);
			try
			{
				if (stamp == null)
					key.DeleteValue(StampValue, false);
				else
					key.SetValue(StampValue, stamp);
				key.Close();
				action();
			}
			finally
			{
				// Mono drops a key's handle for every holder when any one of them closes it, so
				// the key is opened again after the action.
				key = Registry.LocalMachine.CreateSubKey(StampKey);
				if (previous == null)
					key.DeleteValue(StampValue, false);
				else
					key.SetValue(StampValue, previous);
				key.Close();
			}
		}
	}

	[CollectionDefinition("PhotoSystem", DisableParallelization = true)]
	public class PhotoSystemCollection
	{
	}
}
