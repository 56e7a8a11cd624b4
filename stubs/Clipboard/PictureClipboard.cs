// Replacement of outside code: the picture formats of the Windows clipboard. Mono's X11 clipboard
// carries text only (a Bitmap given to Clipboard.SetDataObject never reaches the clipboard, and a
// picture on it is never offered by Clipboard.GetDataObject), so pictures go through the desktop's
// CLIPBOARD selection as image/png with the xclip tool (Debian package xclip); anything else is
// left to System.Windows.Forms.Clipboard.
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;

namespace Stubs.Clipboard
{
	public static class PictureClipboard
	{
		private const int Timeout = 5000;

		/// <summary>
		/// Puts the data on the clipboard: a picture as image/png, which xclip then offers to other
		/// programs until something else is copied.
		/// </summary>
		public static void SetDataObject(object data)
		{
			Image image = data as Image;
			if (image == null)
			{
				System.Windows.Forms.Clipboard.SetDataObject(data);
				return;
			}
			MemoryStream png = new MemoryStream();
			image.Save(png, ImageFormat.Png);
			byte[] output;
			if (!Xclip("-selection clipboard -t image/png -i", png.ToArray(), out output))
				throw new ExternalException("The picture could not be put on the clipboard (xclip is needed).");
		}

		/// <summary>
		/// The clipboard's data: a picture on it comes as a Bitmap (DataFormats.Bitmap), else what
		/// Mono's clipboard holds.
		/// </summary>
		public static IDataObject GetDataObject()
		{
			byte[] targets;
			if (Xclip("-selection clipboard -o -t TARGETS", null, out targets))
			{
				string list = System.Text.Encoding.UTF8.GetString(targets);
				foreach (string type in new string[] { "image/png", "image/bmp", "image/jpeg", "image/gif", "image/tiff" })
				{
					byte[] picture;
					if (list.IndexOf(type) >= 0 && Xclip("-selection clipboard -o -t " + type, null, out picture) && picture.Length > 0)
					{
						DataObject dataObject = new DataObject();
						dataObject.SetData(DataFormats.Bitmap, new Bitmap(new MemoryStream(picture)));
						return dataObject;
					}
				}
			}
			return System.Windows.Forms.Clipboard.GetDataObject();
		}

		/// <summary>
		/// Runs xclip, feeding it the input and reading all it writes. The window messages are
		/// pumped meanwhile, as this program may itself own the selection xclip asks for. False
		/// when xclip is missing, fails, or does not finish in time.
		/// </summary>
		private static bool Xclip(string arguments, byte[] input, out byte[] output)
		{
			output = new byte[0];
			ProcessStartInfo info = new ProcessStartInfo("xclip", arguments);
			info.UseShellExecute = false;
			// xclip -i leaves a child serving the selection, which must not hold this program's
			// pipes open
			info.RedirectStandardInput = input != null;
			info.RedirectStandardOutput = input == null;
			Process process;
			try
			{
				process = Process.Start(info);
			}
			catch (Win32Exception)
			{
				return false;
			}
			using (process)
			{
				MemoryStream read = new MemoryStream();
				Thread reader = null;
				if (input != null)
				{
					process.StandardInput.BaseStream.Write(input, 0, input.Length);
					process.StandardInput.Close();
				}
				else
				{
					reader = new Thread(delegate() { process.StandardOutput.BaseStream.CopyTo(read); });
					reader.IsBackground = true;
					reader.Start();
				}
				DateTime end = DateTime.Now.AddMilliseconds(Timeout);
				while (!process.WaitForExit(10))
				{
					Application.DoEvents();
					if (DateTime.Now > end)
					{
						process.Kill();
						return false;
					}
				}
				if (reader != null)
				{
					reader.Join();
					output = read.ToArray();
				}
				return process.ExitCode == 0;
			}
		}
	}
}
