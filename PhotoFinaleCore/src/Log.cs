using System;
using System.IO;

namespace PhotoFinaleCore
{
	/// <summary>
	/// The program's log file, PhotoFinale.log in the application data directory. Exceptions and
	/// TraceAlways lines are always written; Trace lines only while TracingEnabled is set (it is
	/// not saved, so every run starts in standard mode). Writing never throws, and the calls may
	/// come from any thread.
	/// </summary>
	public class Log
	{
		private const string fileName = "PhotoFinale.log";
		private static readonly object sync = new object();
		private static bool tracingEnabled = false;

		private Log()
		{
		}

		public static bool TracingEnabled
		{
			get { return tracingEnabled; }
			set { tracingEnabled = value; }
		}

		/// <summary>
		/// The log lives beside the settings. Before PhotoSystem.Initialize has named the data
		/// directory (Config logs while it loads) the same directory is worked out here.
		/// </summary>
		public static string LogFilePath
		{
			get
			{
				string directory = PhotoSystem.ApplicationDataDirectory;
				if (directory == null)
					directory = PhotoSystem.DefaultApplicationDataDirectory;
				return Path.Combine(directory, fileName);
			}
		}

		public static void Exception(Exception ex)
		{
			if (ex == null)
				return;
			Write("Exception: " + ex.ToString());
		}

		public static void Trace(string message)
		{
			if (tracingEnabled)
				Write(message);
		}

		public static void TraceAlways(string message)
		{
			Write(message);
		}

		private static void Write(string message)
		{
			try
			{
				lock (sync)
				{
					string path = LogFilePath;
					Directory.CreateDirectory(Path.GetDirectoryName(path));
					using (StreamWriter w = new StreamWriter(path, true))
					{
						w.WriteLine(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff") + " [" +
							System.Threading.Thread.CurrentThread.ManagedThreadId + "] " + message);
					}
				}
			}
			catch
			{
				// A log that cannot be written is not worth stopping the program for.
			}
		}
	}
}
