/*
 * Runs UserCommand and several app dialogs against real JPEG files in a temporary folder that each
 * test gets for itself. Each call that can open a modal window is wrapped in a ModalAnswer that
 * carries a DialogResult. The constructor reads CoreEnvironment.Root first, so the core is set up
 * in its temporary home before folders, the archive or Config are used. Tests that change shared
 * Config values or add web pages put them back in finally blocks, because that state outlives a
 * single test in the PhotoSystem collection.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Net;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using PhotoFinaleCore;
using Xunit;

namespace PhotoFinale.Tests.App
{
	/// <summary>
	/// The jobs behind UserCommand and the dialogs that carry them out: removing a folder from the
	/// album, building a web page, renaming many photos, the address book and the update check.
	/// </summary>
	[Collection("PhotoSystem")]
	public class UserCommandTests : IDisposable
	{
		private readonly string dir;

		public UserCommandTests()
		{
			// Read only for its side effect: the first read sets the temporary home and
			// initialises the core.
			string unused = PhotoFinale.Tests.Core.CoreEnvironment.Root;
			// A GUID in the folder name keeps each test's files apart from every other run.
			dir = Path.Combine(Path.GetTempPath(), "pf-user-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(dir);
		}

		public void Dispose()
		{
			// Errors are swallowed so that a file still held open does not turn cleanup into a
			// test failure.
			try { Directory.Delete(dir, true); } catch {}
		}

		private string WriteJpeg(string name)
		{
			string path = Path.Combine(dir, name);
			// A blank 40x30 24-bit bitmap is enough to produce a readable JPEG.
			using (Bitmap bitmap = new Bitmap(40, 30, PixelFormat.Format24bppRgb))
				bitmap.Save(path, ImageFormat.Jpeg);
			return path;
		}

		[Fact]
		public void RemovingAFolderTakesItOutOfTheAlbumButLeavesItsPhotos()
		{
			string photo = WriteJpeg("keep.jpg");
			PhotoFolder folder = new PhotoFolder(dir);
			PhotoArchive.AddPhotoFolder(folder);

			bool removed;
			// Any modal window opened during the removal is answered OK. The asserts then show the
			// folder has left the archive while keep.jpg is still on disk.
			using (new ModalAnswer(DialogResult.OK))
				removed = UserCommand.DeletePhotoFolder(folder);

			Assert.True(removed);
			Assert.Null(PhotoArchive.FindPhotoFolder(dir));
			Assert.True(File.Exists(photo));
		}

		[Fact]
		public void CreatingAWebPageRendersItIntoItsFolderWithTheTitleGiven()
		{
			// The GUID in the title keeps this page distinct from any other page, and the finally
			// block removes it from WebSite again.
			PhotoAlbumWebPage page = WebSite.AddPage("Test Page " + Guid.NewGuid().ToString("N"));
			try
			{
				page.Add(new PhotoInfo(WriteJpeg("web.jpg")));
				WebPageProperties dlg = new WebPageProperties(page);
				// The private title box is filled through reflection, as a user typing would fill
				// it.
				AppEnvironment.Field<TextBox>(dlg, "title").Text = "Summer Trip";

				// Any question asked while the page is created is answered No. The dialog must
				// still end with OK, and the page file must contain the new title.
				using (new ModalAnswer(DialogResult.No))
					AppEnvironment.Click(dlg, "create_Click");

				Assert.Equal(DialogResult.OK, dlg.DialogResult);
				Assert.Equal("Summer Trip", page.Title);
				Assert.True(File.Exists(page.PageFile));
				Assert.Contains("Summer Trip", File.ReadAllText(page.PageFile));
			}
			finally
			{
				WebSite.RemovePage(page);
			}
		}

		[Fact]
		public void RenamingSeveralPhotosNumbersThemFromThePattern()
		{
			WriteJpeg("x.jpg");
			WriteJpeg("y.jpg");
			PhotoFolder folder = new PhotoFolder(dir);
			// Sorting by filename fixes the order as x then y, so x becomes Trip 001 and y becomes
			// Trip 002.
			folder.SortField = PhotoAttributes.Filename;

			RenameMultipleFiles dlg = new RenameMultipleFiles(folder, null, "Trip");
			AppEnvironment.Click(dlg, "rename_Click");

			Assert.True(File.Exists(Path.Combine(dir, "Trip 001.jpg")));
			Assert.True(File.Exists(Path.Combine(dir, "Trip 002.jpg")));
			Assert.False(File.Exists(Path.Combine(dir, "x.jpg")));
			// The photo name is compared without its extension.
			Assert.Equal("Trip 001", ((PhotoInfo)folder[0]).Name);
		}

		[Fact]
		public void NewAddressBookEntryIsSavedToTheAddressBook()
		{
			// The random suffix avoids clashing with an entry already in the shared address book.
			string name = "Test Person " + Guid.NewGuid().ToString("N").Substring(0, 6);
			AddressBookEntry dlg = new AddressBookEntry();
			AppEnvironment.Field<TextBox>(dlg, "nameText").Text = name;
			AppEnvironment.Field<TextBox>(dlg, "emailText").Text = "person@example.com";

			AppEnvironment.Click(dlg, "ok_Click");

			// A fresh store reads what the dialog saved. The entry is then removed and the store
			// saved, which leaves the address book as it was.
			AddressBookStore store = new AddressBookStore();
			Assert.True(store.Find(name, "person@example.com") >= 0);
			store.Remove(name, "person@example.com");
			store.Save();
		}

		[Fact]
		public void CameraDownloadListsTheCameraAndHandsTheDevicesToTheTransferDialog()
		{
			WriteJpeg("camera.jpg");
			// The current camera folder is kept so the finally block can restore it.
			object cameraFolder = Config.GetValue("Camera Folder");
			Config.SetValue("Camera Folder", dir);
			try
			{
				CameraDownload front = new CameraDownload(null);
				ListView devices = AppEnvironment.Field<ListView>(front, "deviceList");
				// a list's selection shows once its window exists, as when the dialog is shown
				IntPtr window = devices.Handle;
				Assert.Equal(1, devices.SelectedItems.Count);
				Assert.StartsWith("Digital Camera", devices.SelectedItems[0].Text);

				// Cancel closes the transfer dialog that Next opens, and Titles records that
				// dialog's title.
				ModalAnswer answer = new ModalAnswer(DialogResult.Cancel);
				using (answer)
					AppEnvironment.Click(front, "next_Click");
				Assert.True(answer.Titles.Contains("Get Photos from Camera, Scanner, CD, or Card Reader"));
				// Next also stores the chosen device's text under Last Device Used.
				Assert.Equal(devices.SelectedItems[0].Text, (string)Config.GetValue("Last Device Used"));
			}
			finally
			{
				Config.SetValue("Camera Folder", cameraFolder);
			}
		}

		[Fact]
		public void UpdateCheckOffersTheNewerVersionTheServerNames()
		{
			HttpListener listener = null;
			string prefix = null;
			// Tries ports 18230 to 18329 in turn. A port that cannot be taken throws
			// HttpListenerException, and the loop moves on to the next one.
			for (int port = 18230; listener == null && port < 18330; port++)
			{
				try
				{
					prefix = "http://127.0.0.1:" + port + "/update/";
					listener = new HttpListener();
					listener.Prefixes.Add(prefix);
					listener.Start();
				}
				catch (HttpListenerException)
				{
					listener = null;
				}
			}
			string query = null;
			// Serves exactly one request: it records the query string, replies with a version line
			// and a download-link line, then closes the response.
			Thread server = new Thread(delegate()
			{
				HttpListenerContext context = listener.GetContext();
				query = context.Request.Url.Query;
				byte[] reply = System.Text.Encoding.UTF8.GetBytes("9.1.0\r\nhttp://127.0.0.1/download\r\n");
				context.Response.OutputStream.Write(reply, 0, reply.Length);
				context.Response.Close();
			});
			// A background thread cannot keep the process alive if no request ever arrives.
			server.IsBackground = true;
			server.Start();
			MainForm form = AppEnvironment.NewMainForm();
			object url = Config.GetValue("Update Check URL");
			// Points the update check at the local listener; the original URL is restored in
			// finally.
			Config.SetValue("Update Check URL", prefix + "update.aspx");
			try
			{
				ModalAnswer answer = new ModalAnswer(DialogResult.Cancel);
				using (answer)
					AppEnvironment.Call(form, "CheckForUpdates", true);

				// The program sends its own version as the query. The server answers 9.1.0, and
				// the window titled Photo Finale Update opens and is cancelled.
				Assert.Equal("?version=2.00", query);
				Assert.True(answer.Titles.Contains("Photo Finale Update"));
			}
			finally
			{
				Config.SetValue("Update Check URL", url);
				AppEnvironment.Close(form);
				// Closing the listener releases the port for later runs.
				listener.Close();
			}
		}
	}
}
