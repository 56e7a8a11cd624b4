/*
 * Drives the main window through its private handlers by reflection, against JPEGs written into a
 * fresh temporary folder for each test. Each test writes its pictures first; OpenFolderInMainForm
 * then builds the window, adds the folder to the album sorted by file name and selects it in the
 * folder list, so the viewer and thumbnail panel load it. Assertions read private fields such as
 * viewerPhotoInfo and the Edit menu items. Dispose closes the window, removes the folder from the
 * album, then deletes the directory.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;
using BrinoVik;
using PhotoFinaleCore;
using Xunit;

namespace PhotoFinale.Tests.App
{
	/// <summary>
	/// The main window's handlers: choosing a folder, stepping through its photos, turning a
	/// photo, and the Edit menu following the undo history and the selection.
	/// </summary>
	[Collection("PhotoSystem")]
	public class MainFormTests : IDisposable
	{
		private readonly string dir;
		private MainForm form;
		private PhotoFolder folder;

		public MainFormTests()
		{
			// The Guid in "N" form gives each test its own folder, so tests never share pictures.
			dir = Path.Combine(Path.GetTempPath(), "pf-app-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(dir);
		}

		/// <summary>
		/// Form and folder stay null if a test fails before opening the folder, and their cleanup
		/// is then skipped; a failed delete is ignored.
		/// </summary>
		public void Dispose()
		{
			if (form != null)
				AppEnvironment.Close(form);
			if (folder != null)
				PhotoArchive.RemovePhotoFolder(folder);
			try { Directory.Delete(dir, true); } catch {}
		}

		/// <summary>
		/// A solid-colour picture whose size is all the tests look at, e.g. 48 by 32 in the
		/// rotation test.
		/// </summary>
		private string WriteJpeg(string name, int width, int height)
		{
			string path = Path.Combine(dir, name);
			using (Bitmap bitmap = new Bitmap(width, height, PixelFormat.Format24bppRgb))
			{
				using (Graphics g = Graphics.FromImage(bitmap))
					g.Clear(Color.SteelBlue);
				bitmap.Save(path, ImageFormat.Jpeg);
			}
			return path;
		}

		/// <summary>
		/// The main window with the test folder added to the album and clicked in the folder list.
		/// </summary>
		private void OpenFolderInMainForm()
		{
			form = AppEnvironment.NewMainForm();
			folder = new PhotoFolder(dir);
			// Name order makes a.jpg the first photo and b.jpg the second, which the viewer and
			// Next tests expect.
			folder.SortField = PhotoAttributes.Filename;
			PhotoArchive.AddPhotoFolder(folder);
			// other tests' folders may be listed first; their photos may be gone ("removed" notice)
			using (new ModalAnswer(DialogResult.OK))
			{
				form.PopulatePhotoFolderList();
				DataListView list = AppEnvironment.Field<DataListView>(form, "photoFolderListBox");
				// Only this folder may stay selected; DoEvents then lets the selection load it
				// into the thumbnails and viewer.
				list.SelectedItems.Clear();
				list.Items[list.IndexOfUserData(folder)].Selected = true;
				Application.DoEvents();
			}
		}

		private PhotoInfo ViewerPhoto
		{
			get { return AppEnvironment.Field<PhotoInfo>(form, "viewerPhotoInfo"); }
		}

		[Fact]
		public void ChoosingAFolderShowsItsPhotosAndItsFirstPhotoInTheViewer()
		{
			WriteJpeg("a.jpg", 40, 30);
			WriteJpeg("b.jpg", 40, 30);

			OpenFolderInMainForm();

			ThumbPanel thumbs = AppEnvironment.Field<ThumbPanel>(form, "thumbPanel");
			Assert.Same(folder, thumbs.PhotoCollection);
			Assert.Equal("a", ViewerPhoto.Name);
			Assert.True(AppEnvironment.Field<PhotoFinaleCore.Viewer>(form, "viewer").ImageLoaded);
		}

		[Fact]
		public void NextButtonShowsTheFollowingPhotoAndWrapsAround()
		{
			WriteJpeg("a.jpg", 40, 30);
			WriteJpeg("b.jpg", 40, 30);
			OpenFolderInMainForm();

			// With two photos, Next goes from a to b, and from b wraps back to a.
			AppEnvironment.Click(form, "nextButton_Click");
			Assert.Equal("b", ViewerPhoto.Name);

			AppEnvironment.Click(form, "nextButton_Click");
			Assert.Equal("a", ViewerPhoto.Name);
		}

		[Fact]
		public void RotatingAnUneditedJpegTurnsTheFileWithoutNeedingASave()
		{
			string path = WriteJpeg("wide.jpg", 48, 32);
			OpenFolderInMainForm();

			// Turning 48 by 32 right gives 32 by 48 on disk; the stack holds one undo level but is
			// not dirty.
			AppEnvironment.Click(form, "rotateRight_Click");

			using (System.Drawing.Image image = System.Drawing.Image.FromFile(path))
				Assert.Equal(new Size(32, 48), image.Size);
			Assert.False(CommandStack.Dirty);
			Assert.Equal(1, CommandStack.UndoLevelsAvailable);
			Assert.Equal(new Size(32, 48), AppEnvironment.Field<PhotoFinaleCore.Viewer>(form, "viewer").ImageSize);
		}

		[Fact]
		public void EditMenuFollowsTheUndoHistoryAndTheSelection()
		{
			WriteJpeg("a.jpg", 40, 30);
			OpenFolderInMainForm();
			// An empty history makes undo and redo start disabled; ValidateUI is called after each
			// step so the menu items show the new state before the asserts.
			CommandStack.Clear();
			MenuItem undo = AppEnvironment.Field<MenuItem>(form, "editMenu_Undo");
			MenuItem redo = AppEnvironment.Field<MenuItem>(form, "editMenu_Redo");
			MenuItem delete = AppEnvironment.Field<MenuItem>(form, "editMenu_DeletePhoto");

			AppEnvironment.Call(form, "ValidateUI");
			Assert.False(undo.Enabled);
			Assert.False(redo.Enabled);
			// the folder's first photo is selected
			Assert.True(delete.Enabled);

			AppEnvironment.Click(form, "effectsMenu_BlackAndWhite_Click");
			AppEnvironment.Call(form, "ValidateUI");
			Assert.True(undo.Enabled);
			Assert.False(redo.Enabled);

			AppEnvironment.Click(form, "menuEditUndo_Click");
			AppEnvironment.Call(form, "ValidateUI");
			Assert.False(undo.Enabled);
			Assert.True(redo.Enabled);

			// With no photo selected, Delete Photo is disabled.
			AppEnvironment.Field<ThumbPanel>(form, "thumbPanel").SelectedPhotos.Clear();
			AppEnvironment.Call(form, "ValidateUI");
			Assert.False(delete.Enabled);
		}
	}
}
