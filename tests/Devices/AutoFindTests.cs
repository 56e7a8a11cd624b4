/*
 * Builds a small tree: Holiday with an 800x600 and a 100x75 photo, Icons with a 500x400 photo, and
 * Trips/Rome with a 700x500 photo. It then runs the folder search, adds the found folders to the
 * album, and shows the AutoFind window. The AutoFindState filled by FindPhotosRecurse holds the
 * folder list and counts that AddPhotos consumes. Folders added to the archive are removed again
 * in finally.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;
using PhotoFinaleCore;
using Xunit;

namespace PhotoFinale.Tests.Devices
{
	/// <summary>
	/// Find and Add New Photo Folders: which folders of a tree the search takes (those whose
	/// largest photo has more than 300,000 pixels, at any depth) and how they join the album.
	/// </summary>
	[Collection("PhotoSystem")]
	public class AutoFindTests : IDisposable
	{
		private readonly string dir;

		public AutoFindTests()
		{
			string unused = PhotoFinale.Tests.Core.CoreEnvironment.Root;
			dir = Path.Combine(Path.GetTempPath(), "pf-autofind-" + Guid.NewGuid().ToString("N"));
			// Pixel counts are 480,000, 7,500, 200,000 and 350,000. Against 300,000, only Holiday
			// (by its largest photo) and Rome pass.
			WriteJpeg(Path.Combine(Path.Combine(dir, "Holiday"), "beach.jpg"), 800, 600);
			WriteJpeg(Path.Combine(Path.Combine(dir, "Holiday"), "thumb.jpg"), 100, 75);
			WriteJpeg(Path.Combine(Path.Combine(dir, "Icons"), "icon.jpg"), 500, 400);
			WriteJpeg(Path.Combine(Path.Combine(Path.Combine(dir, "Trips"), "Rome"), "forum.jpg"), 700, 500);
		}

		public void Dispose()
		{
			try { Directory.Delete(dir, true); } catch {}
		}

		private static void WriteJpeg(string path, int width, int height)
		{
			Directory.CreateDirectory(Path.GetDirectoryName(path));
			using (Bitmap bitmap = new Bitmap(width, height, PixelFormat.Format24bppRgb))
				bitmap.Save(path, ImageFormat.Jpeg);
		}

		private static ArrayList FolderPaths(AutoFindState state)
		{
			ArrayList paths = new ArrayList();
			foreach (PhotoFolder folder in state.FolderList)
				paths.Add(folder.Path.TrimEnd(Path.DirectorySeparatorChar));
			paths.Sort();
			return paths;
		}

		[Fact]
		public void SearchTakesTheFoldersWhoseLargestPhotoIsFullSize()
		{
			AutoFindState state = new AutoFindState();

			AutoFind.FindPhotosRecurse(state, dir);

			Assert.Equal(new object[] { Path.Combine(dir, "Holiday"), Path.Combine(Path.Combine(dir, "Trips"), "Rome") }, FolderPaths(state).ToArray());
			// Three matches Holiday's two files plus Rome's one, which leaves out the file in
			// Icons.
			Assert.Equal(3, state.FileCount);
		}

		[Fact]
		public void FoundFoldersJoinTheAlbumWithTheirThumbnailsCached()
		{
			AutoFindState state = new AutoFindState();
			AutoFind.FindPhotosRecurse(state, dir);
			try
			{
				AutoFind.AddPhotos(state);

				Assert.True(state.AddPhotosDone);
				Assert.Equal(3, state.FileProcessedCount);
				foreach (PhotoFolder folder in state.FolderList)
				{
					Assert.True(PhotoArchive.ContainsPhotoFolder(folder));
					foreach (PhotoInfo photo in folder)
						Assert.False(ImageCache.IsThumbnailDirty(photo));
				}
			}
			finally
			{
				foreach (PhotoFolder folder in state.FolderList)
					PhotoArchive.RemovePhotoFolder(folder);
			}
		}

		[Fact]
		public void AutoFindWindowSearchesWhenShownAndClosesWhenDone()
		{
			AutoFind form = new AutoFind();
			// no fixed drive: the search ends at once and the album is saved
			form.Drives = new ArrayList();
			bool closed = false;
			form.FormClosed += delegate { closed = true; };

			form.Show();
			DateTime until = DateTime.Now.AddSeconds(10);
			// Pumps messages for up to ten seconds so the window's own search can run and close
			// it.
			while (!closed && DateTime.Now < until)
				Application.DoEvents();

			Assert.True(closed);
			form.Dispose();
		}
	}
}
