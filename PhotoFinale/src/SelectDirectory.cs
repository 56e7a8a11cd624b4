using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Text;
using System.IO;
using BrinoVik;
using PhotoFinaleCore;
using LowLib;

namespace PhotoFinale
{
	/// <summary>
	/// A simplified wrapper around the Windows Shell32 directory selection dialog. Use the properties to select
	/// several settings of the dialog, and call ShowDialog() to show the control.
	/// </summary>
	public class SelectDirectory
	{
		private Win32.FolderID	startLocation		= Win32.FolderID.Desktop;
		private int			publicOptions		= 1 | 2;
		/// <summary>
		/// SetOptionField changes only publicOptions, so this bit always stays set. ShowDialog
		/// requires OLE whenever it is set.
		/// </summary>
		private int			privateOptions		= 0x40;
		private string		descriptionText		= "Please select a folder below:";
		private string		directoryPathIn		= string.Empty;
		private string		directoryPathOut	= string.Empty;

		/// <summary>
		/// Construct a new SelectDirectory dialog object.
		/// </summary>
		public SelectDirectory()
		{
		}

		private static Win32.IMalloc GetSHMalloc()
		{
			Win32.IMalloc malloc;
			Win32.SHGetMalloc(out malloc);
			return malloc;
		}

		/// <summary>
		/// Show the dialog to take input from the user
		/// </summary>
		public DialogResult ShowDialog() {
			return ShowDialog(null);
		}

		/// <summary>
		/// Show the dialog to take input from the user.
		/// </summary>
		/// <param name="owner">Window that owns this dialog.</param>
		public DialogResult ShowDialog(IWin32Window owner) {
			// Measured in characters for the StringBuilder below, which holds 260.
			const int MAX_PATH	= 0x104;

			int		ulFlags		= publicOptions | privateOptions;
			IntPtr	pidlRoot	= IntPtr.Zero;
			IntPtr	pidlSelect	= IntPtr.Zero;
			IntPtr	hWndOwner;

			if (owner != null)
				hWndOwner = owner.Handle;
			else
				hWndOwner = Win32.GetActiveWindow();

			Log.Trace("Called GetActiveWindow.");

			Win32.SHGetSpecialFolderLocation(hWndOwner, (int)startLocation, out pidlRoot);
			
			Log.Trace("Called SHGetSpecialFolderLocation.");

			// This returns before the try, so nothing is allocated yet and the finally block does
			// not run.
			if (pidlRoot == IntPtr.Zero)
				return DialogResult.Cancel;

			if ((ulFlags & 0x40) != 0)
				Application.OleRequired();

			Log.Trace("Called OleRequired.");

			try
			{
				Win32.BROWSEINFO bi				= new Win32.BROWSEINFO();
				IntPtr			pszDisplayName	= Marshal.AllocHGlobal(MAX_PATH);
				
				Log.Trace("Called Marshal.AllocHGlobal.");

				bi.pidlRoot				= pidlRoot;
				bi.hwndOwner			= hWndOwner;
				bi.pszDisplayName		= pszDisplayName;
				bi.lpszTitle			= descriptionText;
				bi.ulFlags				= ulFlags;
				// bi keeps the delegate reachable for the whole modal SHBrowseForFolder call.
				bi.lpfn					= new Win32.BFFCALLBACK ( BrowseForFolderCallBack );

				pidlSelect = Win32.SHBrowseForFolder(ref bi);

				Log.Trace("Called SHBrowseForFolder.");

				Marshal.FreeHGlobal(pszDisplayName);

				Log.Trace("Called FreeHGlobal.");

				// A zero item ID list means the user cancelled. directoryPathOut then keeps its
				// earlier value, which starts empty.
				if (pidlSelect == IntPtr.Zero)
					return DialogResult.Cancel;

				StringBuilder	path = new StringBuilder(MAX_PATH); 
				// The call returns 0 for items that have no file system path. These are reported
				// as Cancel.
				if (Win32.SHGetPathFromIDList(pidlSelect, path) == 0)
					return DialogResult.Cancel;
				
				Log.Trace("Called SHGetPathFromIDList.");

				directoryPathOut		= path.ToString();

			}
			finally {
				// Both item ID lists come from the shell and are freed with its allocator. The
				// finally block also runs for the Cancel returns inside the try, and pidlRoot is
				// non-zero here.
				Win32.IMalloc malloc = GetSHMalloc();
				malloc.Free(pidlRoot);

				if (pidlSelect != IntPtr.Zero)
					malloc.Free(pidlSelect);
				
					Log.Trace("Called malloc.Free ( pidlRoot );");
			}

			Log.Trace("Returned DialogResult.OK from ShowDialog(IWin32Window owner)");

			return DialogResult .OK;
		}

		/// <summary>
		/// Used to implement the BrowseForFolderCallBack which will 
		/// allow us to set certain props in the dialog box.
		/// </summary>
		public int BrowseForFolderCallBack(IntPtr hwnd, uint uMsg, IntPtr lParam, IntPtr lpData)
		{
			// Runs once when the dialog is ready, which is the point where the initial selection
			// can be set. Other messages are ignored, and every call returns 0.
			if (uMsg == Win32.BFFM_INITIALIZED)
			{
				Log.Trace("Enter BrowseForFolderCallBack");
					
				// A null path passes the first test, but Directory.Exists(null) is false, so no
				// selection is made.
				if (directoryPathIn != string.Empty && Directory.Exists (directoryPathIn))		
					LowSystem.BFFSetSelection(hwnd, DirectoryPathIn );
				
					Log.Trace("Exit BrowseForFolderCallBack");
			}

			return 0;
		}
		
		private void SetOptionField(int mask, bool turnOn)
		{
			if (turnOn)
				publicOptions |= mask;
			else
				publicOptions &= ~mask;
		}

		/// <summary>
		/// Only return file system directories. If the user selects folders that are not part
		/// of the file system, the OK button is grayed. 
		/// </summary> 
		public bool OnlyFilesystem
		{
			get { return ((publicOptions & Win32.BIF_RETURNONLYFSDIRS) != 0); }
			set { SetOptionField(Win32.BIF_RETURNONLYFSDIRS, value); }
		}
		
		/// <summary>
		/// Gets or sets the location that the dialog starts browsing from.
		/// </summary>
		public Win32.FolderID StartLocation
		{
			get { return startLocation; }
			set { startLocation = value; }
		}
		
		/// <summary>
		/// Gets or sets the directory to start browsing from.
		/// </summary>
		public string DirectoryPathIn
		{
			get { return directoryPathIn; }
			set { directoryPathIn = value; }
		}
		
		/// <summary>
		/// Gets the path that was selected by the user.
		/// </summary>
		public string DirectoryPathOut
		{
			get{ return directoryPathOut; }
		}
		
		/// <summary>
		/// Gets or sets the description to show to the user.
		/// </summary>
		public string DescriptionText
		{
			get { return descriptionText; }
			set { descriptionText = value; }
		}
	}
}
