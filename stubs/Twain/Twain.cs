// Stand-in for outside code: TwainLib, the TWAIN scanner wrapper over twain_32.dll. There is no
// TWAIN source manager or scanner here, so this stand-in is one scanner source: the folder named
// by the setting "Scanner Folder", which Sources() lists as a TWAIN scanner when the setting names
// one. ManualSelectSource selects it by name; Acquire opens a session and shows the source's
// window, and the next window message passed in reports the pictures ready (FileXfer).
// TransferPictures loads the folder's pictures and hands each out as a handle (a GCHandle of its
// bitmap) that SaveImage writes to a BMP file and frees. CloseSrc ends the session.
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using PhotoFinaleCore;

namespace TwainLib
{
	public enum TwainCommand
	{
		Not = -1,
		Null = 0,
		CloseRequest = 2,
		CloseOk = 3,
		FileXfer = 5
	}

	public class Twain
	{
		private static readonly string[] pictureExtensions = { ".jpg", ".jpeg", ".tif", ".tiff", ".png", ".bmp", ".gif" };

		/// <summary>The folder of the selected source; null when none is selected.</summary>
		private string source;
		private bool acquiring;
		/// <summary>The source's window during a session.</summary>
		private Form window;

		public Twain()
		{
		}

		/// <summary>The scanner of the "Scanner Folder" setting as the download lists it; none without the setting.</summary>
		public static ArrayList Sources()
		{
			ArrayList sources = new ArrayList();
			string folder = (string)Config.GetValue("Scanner Folder");
			if (folder == null || folder.Trim().Length == 0)
				return sources;
			LowLib.PhotoDeviceInfo info = new LowLib.PhotoDeviceInfo();
			info.Type = LowLib.PhotoDeviceType.TwainScanner;
			info.Id = Path.GetFullPath(folder.Trim());
			info.Name = "Scanner (" + Path.GetFileName(info.Id.TrimEnd(Path.DirectorySeparatorChar)) + ")";
			info.Description = info.Name;
			sources.Add(info);
			return sources;
		}

		/// <summary>Selects the source of this name; throws when there is none or its folder is gone.</summary>
		public void ManualSelectSource(string deviceName)
		{
			foreach (LowLib.PhotoDeviceInfo info in Sources())
			{
				if (info.Name == deviceName && Directory.Exists(info.Id))
				{
					source = info.Id;
					return;
				}
			}
			throw new InvalidOperationException("The TWAIN source \"" + deviceName + "\" is not available.");
		}

		/// <summary>
		/// Opens a session on the selected source and shows the source's window, as a TWAIN source
		/// shows its own; its window messages reach the program's message filter.
		/// </summary>
		public void Acquire()
		{
			if (source == null)
				throw new InvalidOperationException("No TWAIN source is selected.");
			acquiring = true;
			window = new Form();
			window.Text = "Scanning " + source;
			window.ShowInTaskbar = false;
			window.Show();
		}

		/// <summary>The first message after Acquire reports the pictures ready; no other message belongs to TWAIN.</summary>
		public TwainCommand PassMessage(ref Message m)
		{
			if (!acquiring)
				return TwainCommand.Not;
			acquiring = false;
			return TwainCommand.FileXfer;
		}

		/// <summary>Ends the session, closes the source's window and deselects the source.</summary>
		public void CloseSrc()
		{
			acquiring = false;
			source = null;
			if (window != null)
				window.Close();
			window = null;
		}

		/// <summary>The source folder's pictures in name order, each as a handle that SaveImage takes.</summary>
		public ArrayList TransferPictures()
		{
			ArrayList pictures = new ArrayList();
			string[] files = Directory.GetFiles(source);
			Array.Sort(files, StringComparer.Ordinal);
			foreach (string file in files)
			{
				if (Array.IndexOf(pictureExtensions, Path.GetExtension(file).ToLowerInvariant()) < 0)
					continue;
				using (Image picture = Image.FromFile(file))
					pictures.Add(GCHandle.ToIntPtr(GCHandle.Alloc(new Bitmap(picture))));
			}
			return pictures;
		}

		/// <summary>
		/// Writes the picture behind the handle to a BMP file, through a FileStream so that the
		/// file name takes the same path mapping as the program's other file calls.
		/// </summary>
		public static void SaveImage(IntPtr dib, string fileName)
		{
			GCHandle handle = GCHandle.FromIntPtr(dib);
			Image picture = (Image)handle.Target;
			using (FileStream file = File.Create(fileName))
				picture.Save(file, ImageFormat.Bmp);
			picture.Dispose();
			handle.Free();
		}
	}
}
