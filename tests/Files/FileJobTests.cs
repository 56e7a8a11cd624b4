/*
 * Runs the main window's file and folder jobs end to end: opening, dropping, copying and pasting,
 * saving, deleting and renaming photos, moving and copying them between folders, renaming folders,
 * sorting, views and wallpaper. Each test writes photos into its window's folder or subfolders,
 * adds folders to the album through ShowFolder when the job needs a listed folder, then calls the
 * job's handler by name and checks the files on disk, PhotoArchive and the controls. Paths given
 * to the album go into the folders list, and Dispose removes whichever of them are still in the
 * album. Mono's dialog settings are reset there too, and Config values a test changes are restored
 * in finally blocks.
 */
using System;
using System.Collections;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using BrinoVik;
using PhotoFinale.Tests.Edit;
using PhotoFinaleCore;
using Xunit;

namespace PhotoFinale.Tests.Files
{
	/// <summary>
	/// The file and folder jobs of the main window, each started through the handler its menu
	/// item, button or drop runs, checked on the files on disk and in the photo collections.
	/// (Renaming in the collection, the trash, renaming many photos, removing a folder and the save
	/// prompt have their tests in tests/Data, tests/Core, tests/App and tests/Edit.)
	/// </summary>
	[Collection("PhotoSystem")]
	public class FileJobTests : IDisposable
	{
		/// <summary>
		/// Ground and mark colours of every photo written here. The checks read Speck at (1,1) and
		/// Brick at the centre.
		/// </summary>
		private static readonly Color Brick = Color.FromArgb(180, 60, 40);
		private static readonly Color Speck = Color.FromArgb(20, 200, 90);

		private readonly EditWindow window;
		/// <summary>
		/// Paths the tests add to the album, or expect a job to add, such as a renamed or newly
		/// made folder, so that Dispose can take them out again.
		/// </summary>
		private readonly ArrayList folders = new ArrayList();

		public FileJobTests()
		{
			window = new EditWindow();
		}

		public void Dispose()
		{
			// FindPhotoFolder returns null for a path that is no longer in the album, for example
			// after a rename, and that path is skipped.
			foreach (string path in folders)
			{
				PhotoFolder folder = PhotoArchive.FindPhotoFolder(path);
				if (folder != null)
					PhotoArchive.RemovePhotoFolder(folder);
			}
			// the file dialogs are not left set to open in the deleted test folder
			FileDialogStartsIn(null);
			window.Dispose();
		}

		private DataListView FolderList
		{
			// Read by field name each time, so it always gives the list the window holds now.
			get { return window.Field<DataListView>("photoFolderListBox"); }
		}

		private PhotoInfo ViewerPhoto
		{
			get { return window.Field<PhotoInfo>("viewerPhotoInfo"); }
		}

		/// <summary>
		/// CreateDirectory does nothing if the folder already exists.
		/// </summary>
		private string NewDir(string name)
		{
			string path = Path.Combine(window.Dir, name);
			Directory.CreateDirectory(path);
			return path;
		}

		/// <summary>
		/// The photo is always written into window.Dir first and is moved only when another folder
		/// is asked for.
		/// </summary>
		private string WritePhoto(string dir, string name, int width, int height)
		{
			string path = window.WritePhoto(name, width, height, Brick, Speck);
			if (dir == window.Dir)
				return path;
			string moved = Path.Combine(dir, name);
			File.Move(path, moved);
			return moved;
		}

		/// <summary>
		/// The folders are added to the album and listed; the first is clicked in the folder list.
		/// </summary>
		private PhotoFolder ShowFolder(params string[] paths)
		{
			foreach (string path in paths)
			{
				PhotoFolder added = new PhotoFolder(path);
				// Sorting by file name makes Names list photos in name order, so a, b, c are at
				// indexes 0, 1, 2.
				added.SortField = PhotoAttributes.Filename;
				PhotoArchive.AddPhotoFolder(added);
				// Recorded for Dispose as soon as the folder is added.
				folders.Add(path);
			}
			PhotoFolder folder = PhotoArchive.FindPhotoFolder(paths[0]);
			// other tests' folders may be listed too; their photos may be gone ("removed" notice)
			using (new Answer(delegate(Form f) { f.DialogResult = DialogResult.OK; }))
			{
				// The list is rebuilt so it includes the new folders. Selecting the first folder
				// and pumping messages lets the selection handler show its thumbnails.
				window.Form.PopulatePhotoFolderList();
				FolderList.SelectedItems.Clear();
				FolderList.Items[FolderList.IndexOfUserData(folder)].Selected = true;
				Application.DoEvents();
			}
			return folder;
		}

		/// <summary>
		/// Photo names in the collection's own order. The tests show these names lack the
		/// extension, so c.png is "c".
		/// </summary>
		private static ArrayList Names(PhotoCollection collection)
		{
			ArrayList names = new ArrayList();
			foreach (PhotoInfo photo in collection)
				names.Add(photo.Name);
			return names;
		}

		/// <summary>
		/// Mono's file dialogs open in the folder last used, kept in its settings (~/.mono); when
		/// that folder is gone (a test's folder from before) they fall back on the Desktop folder,
		/// and where there is none they refuse the name typed. So the dialog is sent to this test's
		/// folder, as if it had been used there; null: no folder remembered.
		/// </summary>
		private static void FileDialogStartsIn(string dir)
		{
			// The type is found by name in the Windows Forms assembly, and its static SetValue is
			// called with a section, a key and the folder.
			Type settings = typeof(Form).Assembly.GetType("System.Windows.Forms.MWFConfig");
			settings.GetMethod("SetValue").Invoke(null, new object[] { "FileDialog", "LastFolder", dir });
		}

		/// <summary>The text of a message box (Mono's MessageBoxForm keeps it in msgbox_text).</summary>
		private static string MessageText(Form messageBox)
		{
			return (string)messageBox.GetType().GetField("msgbox_text", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(messageBox);
		}

		private static Color PixelOf(string path, int x, int y)
		{
			// The file is read into memory first, so the bitmap does not keep the file open and
			// tests can later delete or rewrite it.
			using (Bitmap bitmap = new Bitmap(new MemoryStream(File.ReadAllBytes(path))))
				return bitmap.GetPixel(x, y);
		}

		[Fact]
		public void OpenShowsThePhotoChosenInTheFileDialog()
		{
			string path = WritePhoto(window.Dir, "open.png", 12, 9);

			// Set before the dialog opens, so it starts in a folder that exists.
			FileDialogStartsIn(window.Dir);

			using (new Answer(delegate(Form f) { Answer.ChooseFile(f, path); }))
				window.Click("fileMenu_Open_Click");

			// The viewer shows the chosen file at its written size.
			Assert.Equal(path, ViewerPhoto.FileInfo.FullName);
			Assert.Equal(new Size(12, 9), window.Viewer.ImageSize);
		}

		[Fact]
		public void APictureDroppedOnTheViewerIsKeptAsAFileAndShown()
		{
			DataObject data = new DataObject();
			// A 7 by 5 bitmap with one Speck pixel at (1,1), dropped as bitmap data rather than as
			// a file.
			Bitmap picture = new Bitmap(7, 5);
			picture.SetPixel(1, 1, Speck);
			data.SetData(DataFormats.Bitmap, picture);

			window.Call("viewer_DragDrop", window.Viewer, new DragEventArgs(data, 0, 0, 0, DragDropEffects.Copy, DragDropEffects.Copy));

			// A dropped picture is written to this fixed file in the application data folder, and
			// the viewer shows that file.
			string kept = Path.Combine(PhotoSystem.ApplicationDataDirectory, "Image From Clipboard.bmp");
			Assert.Equal(kept, ViewerPhoto.FileInfo.FullName);
			Assert.Equal(Speck.ToArgb(), PixelOf(kept, 1, 1).ToArgb());
			Assert.Equal(new Size(7, 5), window.Viewer.ImageSize);
		}

		[Fact]
		public void CopyFullSizePhotoThenPasteShowsTheSamePicture()
		{
			window.Show(WritePhoto(window.Dir, "copy.png", 10, 8));

			// Copy and then paste, so the pasted picture takes the clipboard's name and must keep
			// the size and the Speck pixel.
			window.Click("editMenu_CopyPhoto_Click");
			window.Click("editMenu_PastePhoto_Click");

			Assert.Equal("Image From Clipboard", ViewerPhoto.Name);
			Assert.Equal(new Size(10, 8), window.Viewer.ImageSize);
			Assert.Equal(Speck.ToArgb(), window.Pixel(1, 1).ToArgb());
		}

		[Fact]
		public void SaveWritesTheEditedPhotoOverItsFile()
		{
			// The photo lives in its own subfolder so the second half can delete that folder to
			// make the save fail.
			string path = WritePhoto(NewDir("saved"), "save.png", 8, 6);
			window.Show(path);
			window.Click("effectsMenu_BlackAndWhite_Click");
			Color grey = window.Pixel(4, 4);

			window.Click("fileMenu_Save_Click");

			// A successful save clears the changed flag, and the file holds the grey pixel.
			Assert.False(CommandStack.Dirty);
			Assert.Equal(grey.ToArgb(), PixelOf(path, 4, 4).ToArgb());

			// a save that fails leaves the edit to be saved
			window.Click("effectsMenu_Sepia_Click");
			// With the folder gone, the save fails, its message is answered with OK, and the edit
			// must still be waiting to be saved.
			Directory.Delete(Path.GetDirectoryName(path), true);
			using (new Answer(delegate(Form f) { f.DialogResult = DialogResult.OK; }))
				window.Click("fileMenu_Save_Click");
			Assert.True(CommandStack.Dirty);
		}

		[Fact]
		public void SaveAsWritesTheQualityChosenInItsOptionsAndAddsThePhotoToItsFolder()
		{
			window.Show(WritePhoto(window.Dir, "source.png", 64, 48));
			window.Click("effectsMenu_Sepia_Click");
			// into a folder not yet listed: the list is rebuilt, and the viewer stays on the photo
			string target = Path.Combine(NewDir("copies"), "copy.jpg");
			folders.Add(Path.GetDirectoryName(target));
			string estimate = null;
			bool prompted = false;
			FileDialogStartsIn(window.Dir);

			using (new Answer(delegate(Form f)
			{
				if (f is SaveImageOptions)
				{
					((SaveImageOptions)f).Compression = 20;
					estimate = EditWindow.Get<Label>(f, "compressedSize").Text;
					EditWindow.Invoke(f, "ok_Click", f, EventArgs.Empty);
				}
				else if (f.GetType().Name == "MessageBoxForm")
					f.DialogResult = DialogResult.Yes;  // "JPEG Options?"
				else if (f is SaveImageConfirm)
				{
					prompted = true;
					f.DialogResult = DialogResult.Cancel;
				}
				else
					Answer.ChooseFile(f, target);
			}))
				window.Click("fileMenu_SaveAs_Click");

			Assert.True(File.Exists(target));
			// The estimate must match the written file byte for byte, in the same "N0 bytes"
			// format.
			Assert.Equal(estimate, new FileInfo(target).Length.ToString("N0") + " bytes");
			// The new photo is listed in its folder under its name without the extension.
			Assert.True(Names(PhotoArchive.FindPhotoFolder(Path.GetDirectoryName(target))).Contains("copy"));
			Assert.False(prompted);
			Assert.False(CommandStack.Dirty);
		}

		[Fact]
		public void DeletingTheSelectedPhotosTakesThemOffTheDiskAndOutOfTheFolder()
		{
			string a = WritePhoto(window.Dir, "a.png", 8, 6);
			string b = WritePhoto(window.Dir, "b.png", 8, 6);
			string c = WritePhoto(window.Dir, "c.png", 8, 6);
			PhotoFolder folder = ShowFolder(window.Dir);
			ThumbPanel thumbs = window.Field<ThumbPanel>("thumbPanel");
			thumbs.SelectedPhotos.Clear();
			// With file-name order, indexes 0 and 1 are a and b; c is left unselected.
			thumbs.SelectedPhotos.Add(folder[0], 0);
			thumbs.SelectedPhotos.Add(folder[1], 0);

			Answer answer = new Answer(delegate(Form f) { f.DialogResult = DialogResult.Yes; });
			using (answer)
				window.Click("editMenu_DeletePhoto_Click");

			// The first answered form is the delete confirmation, and Yes goes through with the
			// delete.
			Assert.Equal("Confirm File Delete", ((Form)answer.Forms[0]).Text);
			Assert.False(File.Exists(a));
			Assert.False(File.Exists(b));
			Assert.True(File.Exists(c));
			// Only c is left, both on disk and in the folder.
			Assert.Equal(new ArrayList { "c" }, Names(folder));
		}

		[Fact]
		public void RenamingAPhotoRenamesItsFileAndSelectsItUnderTheNewName()
		{
			string path = WritePhoto(window.Dir, "before.png", 8, 6);
			PhotoFolder folder = ShowFolder(window.Dir);
			window.Field<ThumbPanel>("thumbPanel").SetSingleSelectedPhoto((PhotoInfo)folder[0]);

			using (new Answer(delegate(Form f)
			{
				// Only the name is typed; the file keeps its .png extension.
				EditWindow.Get<TextBox>(f, "newName").Text = "after";
				EditWindow.Invoke(f, "OK_Click", f, EventArgs.Empty);
			}))
				window.Click("Menu_Folders_RenamePhoto_Click");

			Assert.False(File.Exists(path));
			Assert.True(File.Exists(Path.Combine(window.Dir, "after.png")));
			Assert.Equal(new ArrayList { "after" }, Names(folder));
			// Every selected entry's key is the renamed photo, so the selection follows it.
			foreach (DictionaryEntry selected in window.Field<ThumbPanel>("thumbPanel").SelectedPhotos)
				Assert.Equal("after", ((PhotoInfo)selected.Key).Name);
		}

		[Fact]
		public void FilesDraggedFromAnotherProgramAreTakenByTheViewerAndBothLists()
		{
			// The same file-drop data is offered to the viewer, the folder list and the web page
			// list in turn.
			DataObject data = new DataObject(DataFormats.FileDrop, new string[] { WritePhoto(window.Dir, "outside.png", 8, 6) });
			foreach (Control target in new Control[] { window.Viewer, FolderList, window.Field<DataListView>("webPageListBox") })
			{
				// as Mono gives it: no button or key, and only Copy, the action the other program proposed
				DragEventArgs over = new DragEventArgs(data, 0, 0, 0, DragDropEffects.Copy, DragDropEffects.None);
				// OnDragOver is called by name on each control, and each must accept the drop as
				// Copy.
				EditWindow.Invoke(target, "OnDragOver", over);
				Assert.Equal(DragDropEffects.Copy, over.Effect);
			}
		}

		[Fact]
		public void PhotosDroppedOnAnotherFolderAreMovedThere()
		{
			string from = NewDir("from");
			string to = NewDir("to");
			string photo = WritePhoto(from, "moving.png", 8, 6);
			PhotoFolder source = ShowFolder(from, to);
			// DragEventArgs carries screen coordinates, so the centre of the "to" item is
			// converted to screen coordinates to drop onto that folder.
			Rectangle item = FolderList.Items[FolderList.IndexOfUserData(PhotoArchive.FindPhotoFolder(to))].Bounds;
			Point drop = FolderList.PointToScreen(new Point(item.X + item.Width / 2, item.Y + item.Height / 2));
			DataObject data = new DataObject(DataFormats.FileDrop, new string[] { photo });

			// Move is both allowed and the effect, so the photo must leave "from".
			window.Call("photoFolderListBox_DragDrop", FolderList, new DragEventArgs(data, 0, drop.X, drop.Y, DragDropEffects.Copy | DragDropEffects.Move, DragDropEffects.Move));

			Assert.False(File.Exists(photo));
			Assert.True(File.Exists(Path.Combine(to, "moving.png")));
			// The source folder's collection is now empty.
			Assert.Empty(source);

			// dropped again onto the folder it now lives in, with Yes to any overwrite question: kept
			data = new DataObject(DataFormats.FileDrop, new string[] { Path.Combine(to, "moving.png") });
			// Dropping the file onto the folder it is already in, with Yes to any question, must
			// not delete it.
			using (new Answer(delegate(Form f) { f.DialogResult = DialogResult.Yes; }))
				window.Call("photoFolderListBox_DragDrop", FolderList, new DragEventArgs(data, 0, drop.X, drop.Y, DragDropEffects.Copy | DragDropEffects.Move, DragDropEffects.Move));
			Assert.True(File.Exists(Path.Combine(to, "moving.png")));
		}

		[Fact]
		public void PhotosDroppedWithCtrlBelowTheFoldersAreCopiedIntoANewFolder()
		{
			string photo = WritePhoto(window.Dir, "dropped.png", 8, 6);
			string pictures = NewDir("Pictures");
			object start = Config.GetValue("Add Folder Start Directory");
			Config.SetValue("Add Folder Start Directory", pictures);
			// The name of the new folder is worked out before the drop, while no such folder
			// exists. The test relies on the drop making that same folder, and registers it for
			// Dispose.
			string made = Utility.GetNewPicturesFolder(pictures);
			folders.Add(made);
			try
			{
				ShowFolder(NewDir("listed"));
				// A point 5 pixels above the bottom of the list lies below the one listed folder,
				// so the drop goes to no folder.
				Point drop = FolderList.PointToScreen(new Point(5, FolderList.ClientSize.Height - 5));
				DataObject data = new DataObject(DataFormats.FileDrop, new string[] { photo });

				// The drop passes a non-zero key state, and with it the file must be copied rather
				// than moved.
				window.Call("photoFolderListBox_DragDrop", FolderList, new DragEventArgs(data, 8, drop.X, drop.Y, DragDropEffects.Copy | DragDropEffects.Move, DragDropEffects.Copy));
			}
			finally
			{
				Config.SetValue("Add Folder Start Directory", start);
			}

			// The original stays, a copy is in the new folder, and that folder is in the album and
			// the list.
			Assert.True(File.Exists(photo));
			Assert.True(File.Exists(Path.Combine(made, "dropped.png")));
			PhotoFolder newFolder = PhotoArchive.FindPhotoFolder(made);
			Assert.NotNull(newFolder);
			Assert.True(FolderList.IndexOfUserData(newFolder) >= 0);
		}

		[Fact]
		public void HomeInTheFolderListSelectsTheFirstThumbnailAndLeavesTheFolderShown()
		{
			string first = NewDir("first");
			string shown = NewDir("shown");
			WritePhoto(shown, "a.png", 8, 6);
			WritePhoto(shown, "b.png", 8, 6);
			PhotoFolder folder = ShowFolder(shown, first);
			ThumbPanel thumbs = window.Field<ThumbPanel>("thumbPanel");
			// The second thumbnail is selected, so Home has to move the selection back to the
			// first.
			thumbs.SetSingleSelectedPhoto((PhotoInfo)folder[1]);
			FolderList.Focus();

			// Home as Mono's message loop hands a key to the focused list: first to the message
			// filters (the main window is one), then to the list's own key handling
			Message home = Message.Create(FolderList.Handle, 0x100, (IntPtr)(int)Keys.Home, IntPtr.Zero);
			// The main window is offered the key first as a message filter. Only if it does not
			// take the key does the list handle it.
			if (!window.Form.PreFilterMessage(ref home))
				FolderList.PreProcessMessage(ref home);
			Application.DoEvents();

			// The shown folder stays selected and its thumbnails stay shown; only the selected
			// thumbnail changes.
			Assert.Same(folder, FolderList.GetUserData(FolderList.SelectedItems[0]));
			Assert.Same(folder, thumbs.PhotoCollection);
			Assert.True(thumbs.SelectedPhotos.Contains(folder[0]));
		}

		[Fact]
		public void RefreshShowsAPhotoPutIntoTheFolderOnDisk()
		{
			WritePhoto(window.Dir, "a.png", 8, 6);
			PhotoFolder folder = ShowFolder(window.Dir);
			// b is written after the folder is shown, so only the refresh can bring it in.
			WritePhoto(window.Dir, "b.png", 8, 6);

			window.Click("albumMenu_Refresh_Click");

			// Both photos are listed in name order, and the same collection is still shown.
			Assert.Equal(new ArrayList { "a", "b" }, Names(folder));
			Assert.Same(folder, window.Field<ThumbPanel>("thumbPanel").PhotoCollection);
		}

		[Fact]
		public void RenamingAFolderMovesItOnDiskAndInTheAlbum()
		{
			string before = NewDir("trip");
			WritePhoto(before, "a.png", 8, 6);
			ShowFolder(before);
			string after = Path.Combine(window.Dir, "holiday");
			// The new path is registered so that Dispose removes the renamed folder. The old path
			// is then not found and is skipped.
			folders.Add(after);

			using (new Answer(delegate(Form f)
			{
				EditWindow.Get<TextBox>(f, "newName").Text = "holiday";
				EditWindow.Invoke(f, "OK_Click", f, EventArgs.Empty);
			}))
				window.Click("albumMenu_Rename_Click");

			Assert.False(Directory.Exists(before));
			Assert.True(File.Exists(Path.Combine(after, "a.png")));
			// The old path leaves the album, and the new one lists the same photo.
			Assert.Null(PhotoArchive.FindPhotoFolder(before));
			PhotoFolder renamed = PhotoArchive.FindPhotoFolder(after);
			Assert.Equal(new ArrayList { "a" }, Names(renamed));
			Assert.True(FolderList.IndexOfUserData(renamed) >= 0);
			// the thumbnails are the renamed folder's photos, at their new paths
			Assert.Same(renamed, window.Field<ThumbPanel>("thumbPanel").PhotoCollection);

			// OK with the name left as it was, dot and all, leaves the folder as it is
			string dotted = NewDir("2024.05");
			// The dotted name is kept, and OK is pressed without typing a new one.
			ShowFolder(dotted);
			using (new Answer(delegate(Form f) { EditWindow.Invoke(f, "OK_Click", f, EventArgs.Empty); }))
				window.Click("albumMenu_Rename_Click");
			Assert.True(Directory.Exists(dotted));
			Assert.NotNull(PhotoArchive.FindPhotoFolder(dotted));
		}

		[Fact]
		public void AnEmptyNewFolderNameIsRefusedAndTheFolderStays()
		{
			string path = NewDir("kept");
			PhotoFolder folder = ShowFolder(path);
			Answer answer = new Answer(delegate(Form f)
			{
				// The rename dialog gets an empty name, and any other form, here the message box,
				// is answered with OK.
				if (f is RenameFolder)
				{
					EditWindow.Get<TextBox>(f, "newName").Text = "";
					// OK is pressed once this answer is over, as its message box waits for the next
					f.BeginInvoke((MethodInvoker)delegate
					{
						EditWindow.Invoke(f, "OK_Click", f, EventArgs.Empty);
						// the user gives up after the message
						f.DialogResult = DialogResult.Cancel;
					});
				}
				else
					f.DialogResult = DialogResult.OK;
			});
			using (answer)
				window.Click("albumMenu_Rename_Click");

			// Two forms were seen, the rename dialog and then its message, and the folder is
			// untouched in both places.
			Assert.Equal(2, answer.Forms.Count);
			Assert.Equal("Please enter a name for the new folder.", MessageText((Form)answer.Forms[1]));
			Assert.True(Directory.Exists(path));
			Assert.Same(folder, PhotoArchive.FindPhotoFolder(path));
		}

		[Fact]
		public void FolderPropertiesListTheFoldersPhotosAndTheirSize()
		{
			string a = WritePhoto(window.Dir, "a.png", 8, 6);
			string b = WritePhoto(window.Dir, "b.png", 8, 6);
			PhotoFolder folder = ShowFolder(window.Dir);
			Hashtable shown = new Hashtable();

			using (new Answer(delegate(Form f)
			{
				// Each row's first column is its label and the second its value, kept for the
				// checks below.
				foreach (ListViewItem item in EditWindow.Get<ListView>(f, "properties").Items)
					shown[item.Text] = item.SubItems[1].Text;
				f.DialogResult = DialogResult.OK;
			}))
				window.Click("photoFoldersListContextMenu_FolderProperties_Click");

			Assert.Equal(folder.Path, shown["Location"]);
			Assert.Equal("2", shown["Photos"]);
			// The size text must contain the two files' total in bytes, in parentheses.
			Assert.Contains("(" + (new FileInfo(a).Length + new FileInfo(b).Length).ToString("N0") + " bytes)", (string)shown["Size"]);
		}

		[Fact]
		public void SortByFileSizeOrdersTheThumbnailsAndTicksTheMenuItem()
		{
			WritePhoto(window.Dir, "a.jpg", 400, 300);
			WritePhoto(window.Dir, "b.jpg", 16, 12);
			WritePhoto(window.Dir, "c.jpg", 120, 90);
			PhotoFolder folder = ShowFolder(window.Dir);

			window.Click("menuSortFileSize_Click");

			// 16 by 12, 120 by 90 and 400 by 300 make b, c, a in ascending file size. The folder's
			// sort field and the menu tick follow.
			Assert.Equal(new ArrayList { "b", "c", "a" }, Names(window.Field<ThumbPanel>("thumbPanel").PhotoCollection));
			Assert.Equal(PhotoAttributes.FileSize, folder.SortField);
			Assert.True(window.Field<MenuItem>("albumMenu_SortFileSize").Checked);
		}

		[Fact]
		public void TableViewFromTheViewMenuIsShownInTheComboAndRemembered()
		{
			// The stored view is saved and restored in finally, so this choice does not carry over
			// to other tests.
			object view = Config.GetValue("Thumbnail View");
			try
			{
				window.Click("albumMenu_TableView_Click");

				Assert.Equal(DisplayDetail.TableView, window.Field<ThumbPanel>("thumbPanel").View);
				Assert.Equal("Table", window.Field<ComboBox>("detailDisplayed").Text);
				// The view is stored in Config as its number.
				Assert.Equal((int)DisplayDetail.TableView, Convert.ToInt32(Config.GetValue("Thumbnail View")));
			}
			finally
			{
				Config.SetValue("Thumbnail View", view);
			}
		}

		[Fact]
		public void WallpaperIsThePhotoFittedToTheScreenAndWrittenForTheDesktop()
		{
			window.Show(WritePhoto(window.Dir, "wall.png", 40, 30));
			string wallpaper = Path.Combine(PhotoSystem.ApplicationDataDirectory, "WallPaper.bmp");
			// The old wallpaper file is deleted so the check can only read a file this click
			// wrote.
			File.Delete(wallpaper);
			// no desktop here, so its background stays as it is
			string desktop = Environment.GetEnvironmentVariable("XDG_CURRENT_DESKTOP");
			// XDG_CURRENT_DESKTOP is unset for the click and restored in finally.
			Environment.SetEnvironmentVariable("XDG_CURRENT_DESKTOP", null);
			try
			{
				using (new Answer(delegate(Form f) { f.DialogResult = DialogResult.OK; }))
					window.Click("viewMenu_SetWallpaper_Click");
			}
			finally
			{
				Environment.SetEnvironmentVariable("XDG_CURRENT_DESKTOP", desktop);
			}

			Size screen = Screen.PrimaryScreen.Bounds.Size;
			using (Bitmap written = new Bitmap(new MemoryStream(File.ReadAllBytes(wallpaper))))
			{
				// The written size is the 40 by 30 photo fitted to the primary screen with its
				// aspect ratio kept, and its centre pixel is the Brick ground.
				Assert.Equal(Utility.FitRectangleWithAspectRatio(screen, new Size(40, 30)), written.Size);
				Assert.Equal(Brick.ToArgb(), written.GetPixel(written.Width / 2, written.Height / 2).ToArgb());
			}
		}
	}
}
