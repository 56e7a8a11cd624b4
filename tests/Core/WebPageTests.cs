/*
 * Renders a one-photo album page from an 800x600 JPEG. It checks that the index links each
 * thumbnail to the photo's own page, and it checks the sizes of the large image and the thumbnail
 * written beside that page.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using PhotoFinaleCore;
using Xunit;

namespace PhotoFinale.Tests.Core
{
	[Collection("PhotoSystem")]
	public class WebPageTests
	{
		[Fact]
		public void RenderedAlbumLinksEachThumbnailToThePhotosOwnPage()
		{
			string root = CoreEnvironment.Root;
			// The random suffix keeps the page and image file names apart across runs.
			string photo = Path.Combine(root, "Beach " + Guid.NewGuid().ToString("N").Substring(0, 6) + ".jpg");
			using (Bitmap bitmap = new Bitmap(800, 600))
			{
				using (Graphics g = Graphics.FromImage(bitmap))
					g.Clear(Color.SteelBlue);
				bitmap.Save(photo, ImageFormat.Jpeg);
			}

			PhotoAlbumWebPage page = WebSite.AddPage("Holiday");
			page.Add(photo);
			page.Render(true);

			string pageName = Path.GetFileNameWithoutExtension(photo);
			Assert.StartsWith(PhotoSystem.WebPageDirectory, page.PageDirectory);
			string index = File.ReadAllText(page.PageFile);
			Assert.Contains("<a href='" + pageName + ".htm'><img src='thumbs/" + pageName + ".jpg'", index);
			Assert.True(File.Exists(Path.Combine(page.PageDirectory, pageName + ".htm")));
			// The large copy keeps the 4:3 ratio: 800x600 scaled to 500 wide gives 375 high. The
			// thumbnail, at 160x120, keeps the same ratio.
			using (Bitmap large = new Bitmap(Path.Combine(page.PageDirectory, pageName + ".jpg")))
				Assert.Equal(new Size(500, 375), large.Size);
			using (Bitmap thumb = new Bitmap(Path.Combine(Path.Combine(page.PageDirectory, "thumbs"), pageName + ".jpg")))
				Assert.Equal(new Size(160, 120), thumb.Size);
		}
	}
}
