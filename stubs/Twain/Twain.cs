// Replacement of outside code: TwainLib, the TWAIN scanner wrapper over twain_32.dll. There is
// no TWAIN source manager on Linux, so no TWAIN source is ever available: selecting or acquiring
// from a source reports that (it throws), which ends the download dialog's wait for TWAIN
// messages; no window message is a TWAIN message. SaveImage writes a bitmap handed over as a
// handle to a GDI+ image (a GCHandle), the form in which this stand-in would hand out pictures.
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;
using System.Windows.Forms;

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
		public Twain()
		{
		}

		/// <summary>Selects the TWAIN source of this name; none is available here.</summary>
		public void ManualSelectSource(string deviceName)
		{
			throw new NotSupportedException("The TWAIN source \"" + deviceName + "\" is not available: there is no TWAIN source manager on this system.");
		}

		/// <summary>Starts an acquisition from the selected source; none is available here.</summary>
		public void Acquire()
		{
			throw new NotSupportedException("No TWAIN source is available on this system.");
		}

		/// <summary>No window message belongs to a TWAIN session here.</summary>
		public TwainCommand PassMessage(ref Message m)
		{
			return TwainCommand.Not;
		}

		/// <summary>Closes the open source; no source is ever open here.</summary>
		public void CloseSrc()
		{
		}

		/// <summary>The pictures of the finished session: none, since no session can start.</summary>
		public ArrayList TransferPictures()
		{
			return new ArrayList();
		}

		/// <summary>Writes the picture behind the handle to a BMP file.</summary>
		public static void SaveImage(IntPtr dib, string fileName)
		{
			GCHandle handle = GCHandle.FromIntPtr(dib);
			Image picture = (Image)handle.Target;
			picture.Save(fileName, ImageFormat.Bmp);
			picture.Dispose();
			handle.Free();
		}
	}
}
