// LowSystem: operating-system services of the program; compiled into PhotoFinaleCore.
// Replacement of Windows shell services (Windows HTML Help and SystemParametersInfo do not exist
// here): HtmlHelpContents, HtmlHelpIndex and HtmlHelpSearch open the help, shipped as HTML pages,
// in the desktop's browser through xdg-open; SetDesktopWallPaper sets the desktop background through gsettings
// (GNOME) or xfconf-query (Xfce), where the desktop offers it. BFFSetSelection goes to the folder
// browser replacement in BrinoVik.Win32.
using System;
using System.Diagnostics;
using System.IO;

namespace LowLib
{
	public class LowSystem
	{
		/// <summary>Opens the help's contents page; a "file.chm::/topic.htm" path opens that topic.</summary>
		public static void HtmlHelpContents(string path)
		{
			OpenHelp(path, "index.htm");
		}

		public static void HtmlHelpIndex(string path)
		{
			OpenHelp(path, "keywords.htm");
		}

		public static void HtmlHelpSearch(string path)
		{
			OpenHelp(path, "keywords.htm");
		}

		/// <summary>
		/// The help file "dir/name.chm" ships as HTML pages in the folder "dir/name": the topic a
		/// "::/topic.htm" suffix names, else the given page, opens in the desktop's browser.
		/// </summary>
		private static void OpenHelp(string path, string page)
		{
			path = path.Replace('\\', Path.DirectorySeparatorChar);
			int topic = path.IndexOf("::");
			if (topic >= 0)
			{
				page = path.Substring(topic + 2).TrimStart('/');
				path = path.Substring(0, topic);
			}
			path = Path.Combine(Path.Combine(Path.GetDirectoryName(path), Path.GetFileNameWithoutExtension(path)), page);
			if (!File.Exists(path))
				throw new FileNotFoundException("The help page is missing.", path);
			Process.Start(new ProcessStartInfo("xdg-open", Quote(path)) { UseShellExecute = false });
		}

		/// <summary>Selects a folder in the open folder browser (its initialisation callback).</summary>
		public static void BFFSetSelection(IntPtr hwnd, string path)
		{
			BrinoVik.Win32.SendMessage(hwnd, BrinoVik.Win32.BFFM_SETSELECTION, 1, path);
		}

		/// <summary>Makes the image file the desktop background.</summary>
		public static void SetDesktopWallPaper(string path)
		{
			path = Path.GetFullPath(path.Replace('\\', Path.DirectorySeparatorChar));
			string desktop = (Environment.GetEnvironmentVariable("XDG_CURRENT_DESKTOP") ?? "").ToLower();

			if (desktop.IndexOf("xfce") >= 0)
			{
				string properties;
				if (Run("xfconf-query", "-c xfce4-desktop -l", out properties))
				{
					bool set = false;
					foreach (string property in properties.Split('\n'))
					{
						if (property.Trim().EndsWith("/last-image"))
							set |= Run("xfconf-query", "-c xfce4-desktop -p " + property.Trim() + " -s " + Quote(path), out properties);
					}
					if (set) return;
				}
			}
			string output;
			string uri = Quote(new Uri(path).AbsoluteUri);
			if (desktop != "" && Run("gsettings", "set org.gnome.desktop.background picture-uri " + uri, out output))
			{
				Run("gsettings", "set org.gnome.desktop.background picture-uri-dark " + uri, out output);
				return;
			}
			throw new NotSupportedException("The desktop offers no way to set its background.");
		}

		/// <summary>Runs a tool and waits; false when it is missing or fails.</summary>
		private static bool Run(string file, string arguments, out string output)
		{
			output = "";
			try
			{
				ProcessStartInfo info = new ProcessStartInfo(file, arguments);
				info.UseShellExecute = false;
				info.RedirectStandardOutput = true;
				info.RedirectStandardError = true;
				using (Process process = Process.Start(info))
				{
					output = process.StandardOutput.ReadToEnd();
					process.StandardError.ReadToEnd();
					process.WaitForExit();
					return process.ExitCode == 0;
				}
			}
			catch (System.ComponentModel.Win32Exception)
			{
				return false;
			}
		}

		private static string Quote(string s)
		{
			return "\"" + s.Replace("\"", "\\\"") + "\"";
		}
	}
}
