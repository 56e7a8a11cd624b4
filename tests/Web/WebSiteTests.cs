/*
 * Adds pages to the shared web site, fills them with generated JPEGs, and checks three things:
 * rendering into the preview directory, page settings surviving a save and reload, and deletion
 * through the user command with a timer answering its modal form. Each instance puts a random
 * six-character id in its folder and page names. Dispose deletes the folder. Tests in the
 * "PhotoSystem" collection do not run in parallel with each other.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;
using PhotoFinaleCore;
using Xunit;

namespace PhotoFinale.Tests.Web
{
	/// <summary>
	/// The web album pages of the main window's Web Pages list: the preview View in Browser shows,
	/// the site kept between runs, and Delete Web Page.
	/// </summary>
	[Collection("PhotoSystem")]
	public class WebSiteTests : IDisposable
	{
		private readonly string folder;
		/// <summary>
		/// The first six hex digits of a new GUID keep this run's folder and page names apart from
		/// those of other runs.
		/// </summary>
		private readonly string id = Guid.NewGuid().ToString("N").Substring(0, 6);

		public WebSiteTests()
		{
			string unused = PhotoFinale.Tests.Core.CoreEnvironment.Root;
			folder = Path.Combine(Path.GetTempPath(), "pf-web-" + id);
			Directory.CreateDirectory(folder);
		}

		public void Dispose()
		{
			Directory.Delete(folder, true);
		}

		/// <summary>
		/// Writes a blank 640 by 480 JPEG named after the argument into the test folder and returns
		/// its full path.
		/// </summary>
		private string Photo(string name)
		{
			string path = Path.Combine(folder, name + ".jpg");
			using (Bitmap bitmap = new Bitmap(640, 480))
				bitmap.Save(path, ImageFormat.Jpeg);
			return path;
		}

		[Fact]
		public void ThePreviewShowsEveryPhotoOnTheShippedTextureInTheColoursPicked()
		{
			PhotoAlbumWebPage page = WebSite.AddPage("Preview " + id);
			try
			{
				page.Add(Photo("lake"));
				page.Add(Photo("dunes"));
				// a colour from the colour dialog, which has no name
				page.TitleColor = Color.FromArgb(255, 128, 64);

				// Rendering with false writes to the preview directory; the last check confirms
				// the page's own directory is not created.
				page.Render(false);

				string html = File.ReadAllText(Path.Combine(PhotoSystem.WebPreviewDirectory, "preview.htm"));
				Assert.Contains("<body background='Gold Parchment.jpg'", html);
				Assert.True(File.Exists(Path.Combine(PhotoSystem.WebPreviewDirectory, "Gold Parchment.jpg")));
				// The unnamed colour 255,128,64 is written as hex FF8040.
				Assert.Contains("color:#FF8040;", html);
				foreach (string name in new string[] { "lake", "dunes" })
				{
					Assert.Contains("<a href='" + name + ".htm'><img src='thumbs/" + name + ".jpg'", html);
					Assert.True(File.Exists(Path.Combine(PhotoSystem.WebPreviewDirectory, name + ".jpg")));
					Assert.True(File.Exists(Path.Combine(Path.Combine(PhotoSystem.WebPreviewDirectory, "thumbs"), name + ".jpg")));
				}
				Assert.False(Directory.Exists(page.PageDirectory));
			}
			finally
			{
				WebSite.RemovePage(page);
			}
		}

		[Fact]
		public void TheSitesPagesAreReadBackAsTheyWereSaved()
		{
			PhotoAlbumWebPage page = WebSite.AddPage("Saved " + id);
			string lake = Photo("lake");
			page.Add(lake);
			page.Add(Photo("dunes"));
			page.Title = "Summer Trip";
			page.BackgroundStyle = WebBackgroundStyle.Color;
			page.BackgroundColor = Color.FromArgb(255, 255, 128);
			page.ThumbSize = new Size(120, 90);
			WebSite.Save();

			// Reloading builds new page objects from the saved data, so the page found by name is
			// a different object, as NotSame checks.
			WebSite.Initialize(WebSite.dataBasePath);

			PhotoAlbumWebPage loaded = (PhotoAlbumWebPage)WebSite.WebPages[page.Name];
			try
			{
				Assert.NotSame(page, loaded);
				Assert.Equal("Summer Trip", loaded.Title);
				Assert.Equal(WebBackgroundStyle.Color, loaded.BackgroundStyle);
				// Compared through ToArgb, because Color equality also compares names, not only
				// channel values.
				Assert.Equal(Color.FromArgb(255, 255, 128).ToArgb(), loaded.BackgroundColor.ToArgb());
				Assert.Equal(new Size(120, 90), loaded.ThumbSize);
				Assert.Equal(page.PageDirectory, loaded.PageDirectory);
				Assert.Equal(2, loaded.Count);
				Assert.Equal(lake, ((PhotoInfo)loaded[0]).FileInfo.FullName);
			}
			finally
			{
				WebSite.RemovePage(loaded);
				// Saving again after the removal keeps later reloads from bringing the page back.
				WebSite.Save();
			}
		}

		[Fact]
		public void DeletingAPageRemovesItFromTheSiteWithItsFilesButNotItsPhotos()
		{
			PhotoAlbumWebPage page = WebSite.AddPage("Deleted " + id);
			string lake = Photo("lake");
			page.Add(lake);
			page.Render(true);
			Assert.True(File.Exists(page.PageFile));

			bool deleted;
			Timer answer = new Timer();
			answer.Interval = 50;
			answer.Tick += delegate
			{
				// Setting DialogResult closes a modal form and changes OpenForms, so the loop
				// walks a copy.
				foreach (Form form in new ArrayList(Application.OpenForms))
				{
					if (form.Modal && form.Visible)
						form.DialogResult = DialogResult.OK;
				}
			};
			answer.Start();
			try
			{
				deleted = UserCommand.DeleteWebPage(page);
			}
			finally
			{
				answer.Stop();
				answer.Dispose();
			}

			Assert.True(deleted);
			Assert.False(WebSite.WebPages.ContainsKey(page.Name));
			Assert.False(Directory.Exists(page.PageDirectory));
			Assert.True(File.Exists(lake));
			// Reloading checks that the deletion reached the saved data, not only the in-memory
			// list.
			WebSite.Initialize(WebSite.dataBasePath);
			Assert.False(WebSite.WebPages.ContainsKey(page.Name));
		}
	}
}
