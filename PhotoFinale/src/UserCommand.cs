namespace PhotoFinale
{
	using System;
	using System.Collections;
	using System.Diagnostics;
	using System.IO;
	using System.Windows.Forms;
	using PhotoFinaleCore;

	/// <summary>
	/// Jobs the main window starts that open their own dialogs: the welcome screen and the
	/// start-up action it chooses, auto-find, and removing, editing and previewing folders and web
	/// pages.
	/// </summary>
	public static class UserCommand
	{
		/// <summary>
		/// The welcome screen shows in the retail package while "Show Welcome" is on, and stores the
		/// user's choice in Main.StartupAction. A photo passed on the command line (a file opened
		/// with Photo Finale) is opened instead. Cancel ends the program.
		/// </summary>
		public static DialogResult ShowWelcome()
		{
			if (CommandLinePhoto() != null)
			{
				PhotoFinaleCore.Main.StartupAction = StartupAction.OpenSingle;
				return DialogResult.OK;
			}

			if (PhotoSystem.Package != PhotoSystem.RetailPackage || !(bool)Config.GetValue("Show Welcome"))
			{
				return DialogResult.OK;
			}

			Welcome welcome = new Welcome();
			DialogResult result = welcome.ShowDialog();
			if (result != DialogResult.Cancel)
			{
				PhotoFinaleCore.Main.StartupAction = welcome.StartupAction;
			}
			welcome.Dispose();
			return result;
		}

		/// <summary>
		/// Runs after the main window is built and before it shows.
		/// </summary>
		public static DialogResult RunStartupAction(MainForm form)
		{
			switch (PhotoFinaleCore.Main.StartupAction)
			{
				case StartupAction.AutoFind:
					AutoFindPhotos(form);
					break;
				case StartupAction.CameraDownload:
					form.CameraDownload();
					break;
				case StartupAction.OpenSingle:
					string path = CommandLinePhoto();
					if (form.UserOpenFile(path == null ? "" : path))
					{
						form.StartupImageHasBeenSelected = true;
					}
					break;
				case StartupAction.Tutorial:
					THelp.ShowTutorials();
					break;
				case StartupAction.BuyPrints:
					form.BuyPrints();
					break;
			}
			return DialogResult.OK;
		}

		/// <summary>
		/// The file types the program opens (UserOpenFile) and registers itself for (Options).
		/// </summary>
		private static readonly string[] photoExtensions = { ".jpg", ".jpeg", ".bmp", ".png", ".tif", ".tiff", ".gif", ".psd", ".jp2", ".crw", ".raf", ".mrw", ".orf", ".nef" };

		/// <summary>
		/// The first command line argument that names an existing photo file, or null.
		/// </summary>
		private static string CommandLinePhoto()
		{
			string[] args = Environment.GetCommandLineArgs();
			for (int i = 1; i < args.Length; i++)
			{
				try
				{
					if (Array.IndexOf(photoExtensions, Path.GetExtension(args[i]).ToLower()) >= 0 && File.Exists(args[i]))
					{
						return Path.GetFullPath(args[i]);
					}
				}
				catch (ArgumentException)
				{
					// Not a path.
				}
			}
			return null;
		}

		/// <summary>
		/// Searches the computer's drives for photo folders and adds them, then rebuilds the
		/// folder list.
		/// </summary>
		public static void AutoFindPhotos(MainForm form)
		{
			AutoFindCommand command = new AutoFindCommand();
			if (!command.IsAvailable())
			{
				return;
			}

			AutoFind autoFind = new AutoFind();
			autoFind.Drives = new ArrayList(Environment.GetLogicalDrives());
			autoFind.ShowDialog(form);
			autoFind.Dispose();
			form.PopulatePhotoFolderList();
		}

		/// <summary>
		/// Removes the folder from the album after the user agrees. The folder and its photos stay
		/// on disk.
		/// </summary>
		public static bool DeletePhotoFolder(PhotoFolder folder)
		{
			if (folder == null)
			{
				return false;
			}

			DialogResult result = MessageBox.Show("Remove the photo folder \"" + folder.Name + "\" from Photo Finale?\r\n\r\nThe folder and its photos will stay on your computer.",
				"Remove Photo Folder", MessageBoxButtons.OKCancel);
			if (result != DialogResult.OK)
			{
				return false;
			}

			PhotoArchive.RemovePhotoFolder(folder);
			PhotoArchive.Save();
			return true;
		}

		/// <summary>
		/// Deletes the web page and its rendered files after the user agrees. The photos on it are
		/// not touched.
		/// </summary>
		public static bool DeleteWebPage(PhotoAlbumWebPage page)
		{
			if (page == null)
			{
				return false;
			}

			DialogResult result = MessageBox.Show("Delete the web page \"" + page.Name + "\"?\r\n\r\nThe photos on it will not be deleted.",
				"Delete Web Page", MessageBoxButtons.OKCancel);
			if (result != DialogResult.OK)
			{
				return false;
			}

			WebSite.RemovePage(page);
			WebSite.Save();
			return true;
		}

		/// <summary>
		/// Opens the page's properties; OK there builds the page in its own folder.
		/// </summary>
		public static void EditWebPageProperties(IWin32Window owner, PhotoAlbumWebPage page)
		{
			if (page == null)
			{
				return;
			}

			WebPageProperties dlg = new WebPageProperties(page);
			dlg.ShowDialog(owner);
			dlg.Dispose();
		}

		/// <summary>
		/// Builds the page as a preview and opens it in the browser.
		/// </summary>
		public static void PreviewWebPage(IWin32Window owner, PhotoAlbumWebPage page)
		{
			if (page == null)
			{
				return;
			}

			string previewFile = RenderWebPage(page, false);
			if (previewFile != null)
			{
				OpenInBrowser(owner, previewFile);
			}
		}

		/// <summary>
		/// Render(true) writes the page into its own folder, Render(false) the preview copy.
		/// Returns the written file, or null after telling the user it failed.
		/// </summary>
		internal static string RenderWebPage(PhotoAlbumWebPage page, bool publish)
		{
			ProgressCommandDialog progress = new ProgressCommandDialog(publish ? "Creating Web Page" : "Creating Web Page Preview", false);
			progress.Show();
			Application.DoEvents();
			try
			{
				page.Render(publish);
				return publish ? page.PageFile : PhotoSystem.WebPreviewDirectory + "preview.htm";
			}
			catch (Exception ex)
			{
				Log.Exception(ex);
				MessageBox.Show("The web page could not be created.  " + ex.Message, Application.ProductName);
				return null;
			}
			finally
			{
				progress.Close();
				progress.Dispose();
			}
		}

		internal static void OpenInBrowser(IWin32Window owner, string file)
		{
			try
			{
				// xdg-open opens the page in the desktop's browser; Mono's Process.Start runs the
				// file itself.
				Process.Start("xdg-open", "\"" + file + "\"");
			}
			catch (Exception ex)
			{
				Log.Exception(ex);
				MessageBox.Show(owner, "The web page could not be opened in your browser.  It is saved as " + file, Application.ProductName);
			}
		}
	}
}
