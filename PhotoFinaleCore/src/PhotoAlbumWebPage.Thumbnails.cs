using System;
using System.Drawing;
using System.IO;

namespace PhotoFinaleCore
{
	public partial class PhotoAlbumWebPage
	{
		/// <summary>
		/// A new page with the default look. Its files go to a directory of its own under
		/// PhotoSystem.WebPageDirectory, named after the page.
		/// </summary>
		public PhotoAlbumWebPage(string name) : base()
		{
			this.name = name;
			this.titleText = name;
			this.messageText = "";
			this.emailLabel = "E-mail me";
			this.emailAddress = "";
			this.exifFormatString = "";
			this.titleColor = Color.Black;
			this.messageColor = Color.Black;
			this.backgroundColor = Color.White;
			this.titleFont = new Font("Arial", 24, FontStyle.Bold);
			this.messageFont = new Font("Arial", 12, FontStyle.Regular);
			this.backgroundTexture = Texture.Default;
			this.backgroundStyle = this.backgroundTexture != null ? WebBackgroundStyle.Texture : WebBackgroundStyle.Color;
			this.formatTemplate = "";
			this.showPhotoName = true;
			this.showPhotoDate = true;
			this.showPhotoExif = false;
			this.showLastUpdate = true;
			this.disableRightClick = false;
			this.largePictureSize = new Size(500, 400);
			this.thumbPictureSize = new Size(160, 160);
			this.pageMargin = 10;

			string directoryName = Utility.RemoveInvalidFilenameCharacters(name).Trim();
			if (directoryName == "")
				directoryName = InitialFriendlyName;
			string directory = PhotoSystem.WebPageDirectory + directoryName;
			for (int i = 2; Directory.Exists(directory) || WebSiteUsesDirectory(directory + Path.DirectorySeparatorChar); i++)
				directory = PhotoSystem.WebPageDirectory + directoryName + " " + i;
			this.pageDirectory = directory + Path.DirectorySeparatorChar;
			this.pageFile = this.pageDirectory + RootPage;
			this.url = this.pageFile;
		}

		private static bool WebSiteUsesDirectory(string directory)
		{
			if (WebSite.WebPages == null)
				return false;
			foreach (System.Collections.DictionaryEntry item in WebSite.WebPages)
			{
				if (((PhotoAlbumWebPage)item.Value).PageDirectory == directory)
					return true;
			}
			return false;
		}

		/// <summary>
		/// Writes the photo's thumbnail (into "thumbs") and its large picture into the target
		/// directory, writes the photo's own page, and returns the thumbnail placed at location as
		/// a link to that page. imageSize is the thumbnail's size.
		/// </summary>
		private string FormatImage(Point location, PhotoInfo photoInfo, Font font, Color color, out Size imageSize)
		{
			imageSize = Size.Empty;

			string bigPhotoImagePath = GetBigPhotoImagePath(photoInfo);
			string thumbDirectory = this.targetDirectory + "thumbs" + Path.DirectorySeparatorChar;
			string thumbPath = thumbDirectory + Path.GetFileName(bigPhotoImagePath);
			Directory.CreateDirectory(thumbDirectory);

			Bitmap large = Utility.CreateScaledPhoto(photoInfo, this.largePictureSize);
			if (large == null)
				return "";
			try
			{
				File.WriteAllBytes(bigPhotoImagePath, LowLib.JPeg.Encode(large, 85, null, false));
			}
			finally
			{
				large.Dispose();
			}

			Bitmap thumb = Utility.CreateScaledPhoto(photoInfo, this.thumbPictureSize);
			if (thumb == null)
				return "";
			try
			{
				imageSize = thumb.Size;
				File.WriteAllBytes(thumbPath, LowLib.JPeg.Encode(thumb, 85, null, false));
			}
			finally
			{
				thumb.Dispose();
			}

			FormatLargeImageWebPage(photoInfo);

			return "<a href='" + HtmlText(GetBigPhotoPageFilename(photoInfo)) + "'>" +
				"<img src='thumbs/" + HtmlText(Path.GetFileName(thumbPath)) + "' " +
				"alt='" + HtmlText(photoInfo.MyTitle) + "' " +
				"style='border:0; POSITION: absolute; LEFT: " + location.X.ToString() + "px; TOP: " + location.Y.ToString() + "px; " +
				"width:" + imageSize.Width.ToString() + "px; height:" + imageSize.Height.ToString() + "px'></a>";
		}

		/// <summary>
		/// The caption under a thumbnail: the photo's name and the date it was taken, as the page
		/// shows them, one line each within width. Empty, with an empty size, when there is
		/// nothing to show.
		/// </summary>
		private string FormatImageText(Point location, int width, PhotoInfo photoInfo, Font font, Color color, out Size textSize)
		{
			textSize = Size.Empty;
			string text = "";
			Point lineLocation = location;

			string[] lines = new string[] {
				this.showPhotoName ? photoInfo.MyTitle : null,
				this.showPhotoDate ? photoInfo.DateTakenString : null };

			foreach (string line in lines)
			{
				if (line == null || line == "")
					continue;
				Size lineSize;
				text += FormatSpan(lineLocation, HtmlText(line), font, color, ContentAlignment.MiddleLeft, width, out lineSize);
				lineLocation.Y += lineSize.Height;
				textSize.Width = Math.Max(textSize.Width, lineSize.Width);
				textSize.Height += lineSize.Height;
			}

			return text;
		}
	}
}
