// Replacement of outside code: the Windows API calls (shell32, user32, gdi32, kernel32) that the
// program makes through BrinoVik.Win32. Windows DLLs do not exist under Mono, so each member does
// the same work with managed code: system metrics from SystemInformation, drive types from
// DriveInfo, the folder browser on FolderBrowserDialog, item ID lists as handles to paths.
using System;
using System.Collections;
using System.Drawing.Printing;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;

namespace BrinoVik
{
	public static class Win32
	{
		/// <summary>Shell special folders; the numbers are the CSIDL values.</summary>
		public enum FolderID
		{
			Desktop = 0x0000,
			MyPictures = 0x0027
		}

		public const uint DRIVE_FIXED = 3;
		public const uint BFFM_INITIALIZED = 1;
		public const uint BFFM_SETSELECTION = 0x467;
		public const int BIF_RETURNONLYFSDIRS = 1;

		public delegate int BFFCALLBACK(IntPtr hwnd, uint uMsg, IntPtr lParam, IntPtr lpData);

		public struct BROWSEINFO
		{
			public IntPtr hwndOwner;
			public IntPtr pidlRoot;
			public IntPtr pszDisplayName;
			public string lpszTitle;
			public int ulFlags;
			public BFFCALLBACK lpfn;
			public IntPtr lParam;
			public int iImage;
		}

		/// <summary>The shell allocator; here it frees the item ID lists handed out below.</summary>
		public interface IMalloc
		{
			void Free(IntPtr pv);
		}

		private class Malloc : IMalloc
		{
			public void Free(IntPtr pv)
			{
				if (pv != IntPtr.Zero)
					GCHandle.FromIntPtr(pv).Free();
			}
		}

		// An item ID list is a handle to the full path it stands for.
		private static IntPtr NewPidl(string path)
		{
			return GCHandle.ToIntPtr(GCHandle.Alloc(path));
		}

		// The folder dialog that SHBrowseForFolder is showing, by the window handle its callback gets.
		private static readonly Hashtable browseDialogs = new Hashtable();

		public static int GetSystemMetrics(int nIndex)
		{
			switch (nIndex)
			{
				case 0: return SystemInformation.PrimaryMonitorSize.Width;
				case 1: return SystemInformation.PrimaryMonitorSize.Height;
				case 2: return SystemInformation.VerticalScrollBarWidth;
				case 3: return SystemInformation.HorizontalScrollBarHeight;
				case 10: return SystemInformation.HorizontalScrollBarThumbWidth;
				default: return 0;
			}
		}

		public static bool DeleteObject(IntPtr hObject)
		{
			return true;
		}

		public static uint GetDriveType(string root)
		{
			try
			{
				return (uint)new DriveInfo(root).DriveType;
			}
			catch (ArgumentException)
			{
				return 1;
			}
		}

		/// <summary>Shows the printer's settings (action 6, properties) in the managed print dialog.</summary>
		public static uint SHInvokePrinterCommand(IntPtr hwnd, uint action, string printer, IntPtr lpBuf2, bool modal)
		{
			using (PrintDialog dialog = new PrintDialog())
			{
				dialog.PrinterSettings = new PrinterSettings();
				if (printer != null && printer.Length > 0)
					dialog.PrinterSettings.PrinterName = printer;
				dialog.UseEXDialog = true;
				return dialog.ShowDialog(Control.FromHandle(hwnd)) == DialogResult.OK ? 1u : 0u;
			}
		}

		public static IntPtr GetActiveWindow()
		{
			Form form = Form.ActiveForm;
			return form != null ? form.Handle : IntPtr.Zero;
		}

		public static int SHGetSpecialFolderLocation(IntPtr hwnd, int csidl, out IntPtr pidl)
		{
			string path = Environment.GetFolderPath((Environment.SpecialFolder)csidl);
			if (path == null || path.Length == 0)
				path = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
			pidl = NewPidl(path);
			return 0;
		}

		public static int SHGetMalloc(out IMalloc malloc)
		{
			malloc = new Malloc();
			return 0;
		}

		public static IntPtr SHBrowseForFolder(ref BROWSEINFO bi)
		{
			using (FolderBrowserDialog dialog = new FolderBrowserDialog())
			{
				dialog.Description = bi.lpszTitle;
				dialog.ShowNewFolderButton = true;
				if (bi.pidlRoot != IntPtr.Zero)
					dialog.SelectedPath = (string)GCHandle.FromIntPtr(bi.pidlRoot).Target;
				IntPtr hwnd = NewPidl("browse");
				browseDialogs[hwnd] = dialog;
				try
				{
					if (bi.lpfn != null)
						bi.lpfn(hwnd, BFFM_INITIALIZED, IntPtr.Zero, bi.lParam);
				}
				finally
				{
					browseDialogs.Remove(hwnd);
					GCHandle.FromIntPtr(hwnd).Free();
				}
				if (dialog.ShowDialog(Control.FromHandle(bi.hwndOwner)) != DialogResult.OK)
					return IntPtr.Zero;
				return NewPidl(dialog.SelectedPath);
			}
		}

		/// <summary>The one message the folder browser's callback sends: select a path.</summary>
		public static int SendMessage(IntPtr hwnd, uint msg, int wParam, string lParam)
		{
			FolderBrowserDialog dialog = browseDialogs[hwnd] as FolderBrowserDialog;
			if (dialog == null || msg != BFFM_SETSELECTION)
				return 0;
			dialog.SelectedPath = lParam;
			return 1;
		}

		public static int SHGetPathFromIDList(IntPtr pidl, StringBuilder path)
		{
			if (pidl == IntPtr.Zero)
				return 0;
			path.Length = 0;
			path.Append((string)GCHandle.FromIntPtr(pidl).Target);
			return 1;
		}
	}
}
