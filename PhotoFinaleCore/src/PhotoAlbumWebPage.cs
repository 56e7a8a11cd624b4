/*
 * Builds a static HTML photo album from the photos in this collection: an index page of absolutely
 * positioned photo cells, and a large-image page for a given photo with optional name, date and
 * EXIF details. Render chooses a target directory and deletes and recreates it. It then writes the
 * header, title, optional update line, message, optional email link and a wrapping grid of cells,
 * measuring each block of text to move a running location down the page. While it walks the photos
 * it stores previousPhoto and nextPhoto on the instance, and FormatLargeImageWebPage reads them
 * for its navigation links. It also stores targetDirectory, which every path helper prepends, so
 * those helpers depend on Render having set it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.IO;

namespace PhotoFinaleCore
{
	/// <summary>
	/// The main photo album we have

	/// </summary>
	[Serializable()]
	public partial class PhotoAlbumWebPage : PhotoCollection 
	{
		/// <summary>
		/// Target of the "Back to Album" link written on each large-image page.
		/// </summary>
		private const string RootPage = "index.htm";

		#region Fields
		protected string name;
		protected string titleText;
		protected string messageText;
		protected string emailLabel;
		protected string emailAddress;
		protected string exifFormatString;
		protected Color titleColor;
		protected Color messageColor;
		protected Color backgroundColor;
		protected Font titleFont;
		protected Font messageFont;
		protected string backgroundTexture;
		protected WebBackgroundStyle backgroundStyle;
		protected string formatTemplate;
		protected bool showPhotoName;
		protected bool showPhotoDate;
		protected bool showPhotoExif;
		protected bool showLastUpdate;
		protected bool disableRightClick;

		protected Size largePictureSize;
		protected Size thumbPictureSize;
		/// <summary>
		/// Spacing in pixels, used for the page's top-left offset and for the gaps between blocks
		/// and grid cells.
		/// </summary>
		protected int pageMargin;

		protected string pageFile;
		protected string pageDirectory;
		protected string url;

		/// <summary>
		/// Set by Render and read by the path helpers and FormatBackgroundTexture. File names are
		/// appended to it by plain concatenation, so it needs a trailing separator.
		/// </summary>
		protected string targetFile;
		protected string targetDirectory;
		/// <summary>
		/// Render checks this once per photo, so setting it stops rendering before the next cell is
		/// written.
		/// </summary>
		protected bool abortRendering;

		/// <summary>
		/// Neighbours of the photo Render is currently on. Both wrap around the collection, and
		/// both are null until Render has visited a photo.
		/// </summary>
		protected PhotoInfo previousPhoto;
		protected PhotoInfo nextPhoto;

		#endregion

		#region Properties

		public override string Name
		{
			get { return this.name; }
		}

		public string Title
		{
			get { return this.titleText; }
			set { this.titleText = value; }
		}

		public string Message
		{
			get { return this.messageText; }
			set { this.messageText = value; }
		}

		/// <summary>
		/// Built from the clock on every read, so each read can differ from the last.
		/// </summary>
		public string LastUpdate
		{
			get { return "Updated " + DateTime.Now.ToLongDateString(); }
		}

		public string EmailLabel
		{
			get { return this.emailLabel; }
			set { this.emailLabel = value; }
		}

		public string EmailAddress
		{
			get { return this.emailAddress; }
			set { this.emailAddress = value; }
		}

		public string ExifFormatString
		{
			get { return this.exifFormatString; }
			set { this.exifFormatString = value; }
		}

		public Color TitleColor
		{
			get { return this.titleColor; }
			set { this.titleColor = value; }
		}

		public Color MessageColor
		{
			get { return this.messageColor; }
			set { this.messageColor = value; }
		}

		public Color BackgroundColor
		{
			get { return this.backgroundColor; }
			set { this.backgroundColor = value; }
		}

		public string BackgroundTexture
		{
			get { return this.backgroundTexture; }
			set { this.backgroundTexture = value; }
		}

		public string FormatTemplate
		{
			get { return this.formatTemplate; }
			set { this.formatTemplate = value; }
		}

		public WebBackgroundStyle BackgroundStyle
		{
			get { return this.backgroundStyle; }
			set { this.backgroundStyle = value; }
		}

		public Font TitleFont
		{
			get { return this.titleFont; }
			set { this.titleFont = value; }
		}

		public Font MessageFont
		{
			get { return this.messageFont; }
			set { this.messageFont = value; }
		}

		/// <summary>
		/// Each read creates a new Font at 10 points in the message font's family, and the caller
		/// owns it. Render disposes the ones it keeps in locals.
		/// </summary>
		public Font DateFont
		{
			get { return new Font(this.messageFont.Name, 10, FontStyle.Regular); }
		}

		public Font ExifFont
		{
			get { return new Font(this.messageFont.Name, 8, FontStyle.Regular); }
		}

		public bool ShowPhotoName
		{
			get { return this.showPhotoName; }
			set { this.showPhotoName = value; }
		}

		public bool ShowPhotoDate
		{
			get { return this.showPhotoDate; }
			set { this.showPhotoDate = value; }
		}

		public bool ShowPhotoExif
		{
			get { return this.showPhotoExif; }
			set { this.showPhotoExif = value; }
		}

		public bool ShowLastUpdate
		{
			get { return this.showLastUpdate; }
			set { this.showLastUpdate = value; }
		}

		public bool DisableRightClick
		{
			get { return this.disableRightClick; }
			set { this.disableRightClick = value; }
		}

		public Size PhotoSize
		{
			get { return this.largePictureSize; }
			set { this.largePictureSize = value; }
		}

		public Size ThumbSize
		{
			get { return this.thumbPictureSize; }
			set { this.thumbPictureSize = value; }
		}

		public bool AbortRendering
		{
			get { return this.abortRendering; }
			set { this.abortRendering = value; }
		}

		public string PageDirectory
		{
			get { return this.pageDirectory; }
			set { this.pageDirectory = value; }
		}

		public string PageFile
		{
			get { return this.pageFile; }
			set { this.pageFile = value; }
		}

		#endregion

		#region Util

		/// <summary>
		/// Saving is handed to WebSite.Save instead of being done for this album alone.
		/// </summary>
		public override void Save()
		{
			WebSite.Save();

		}

		/// <summary>
		/// renderPreview picks the output. When it is true, the page goes to PageDirectory and
		/// PageFile. When it is false, it goes to preview.htm inside
		/// PhotoSystem.WebPreviewDirectory.
		/// </summary>
		public void Render(bool renderPreview)
		{
			string directory = PhotoSystem.WebPreviewDirectory;
			string previewFile = directory + "preview.htm";

			TextWriter w = null;
			try 
			{
				// Reset on every run, so a request to abort left over from an earlier run does not
				// stop this one.
				this.abortRendering = false;
				if (renderPreview)
				{
					this.targetDirectory = this.PageDirectory;
					this.targetFile = this.PageFile;
				}
				else
				{
					this.targetDirectory = directory;
					this.targetFile = previewFile;
				}

				// The whole target directory is removed recursively before each render, so files
				// from earlier runs, such as copied textures, do not survive.
				if (Directory.Exists(this.targetDirectory))
					Directory.Delete(this.targetDirectory, true);

				Directory.CreateDirectory(this.targetDirectory);

				// Layout starts pageMargin pixels in from the top-left corner. Every later block
				// is placed by adding measured heights to location.Y.
				Point location = new Point(this.pageMargin, this.pageMargin);
				w = File.CreateText(this.targetFile);

				w.WriteLine(FormatDocumentHeader());

				// create the title span
				Rectangle titleRect = new Rectangle(location, 
					Utility.MeasureString(this.titleText, this.titleFont, WebSite.BrowserResolutionX));

				w.WriteLine(FormatSpan(titleRect.Location, titleText, this.titleFont, 
					this.titleColor, ContentAlignment.MiddleCenter));
				// The title span is centred across the full browser width, but only its measured
				// height moves the next block down.
				location.Y += titleRect.Height;

				if (this.showLastUpdate)
				{
					Font updateFont = this.DateFont;
					Rectangle updateRect = new Rectangle(location, 
						Utility.MeasureString(this.LastUpdate, updateFont, WebSite.BrowserResolutionX));

					w.WriteLine(FormatSpan(updateRect.Location, LastUpdate, updateFont, 
						this.messageColor, ContentAlignment.MiddleCenter));
					// The update line adds two margins below itself, while the message below adds
					// only one.
					location.Y += updateRect.Height + (this.pageMargin * 2);

					// DateFont returns a new Font each time, so this local copy is disposed once
					// it has been measured and written.
					updateFont.Dispose();
				}

				Rectangle messageRect = new Rectangle(location, 
					Utility.MeasureString(this.messageText, this.messageFont, WebSite.BrowserResolutionX));

				w.WriteLine(FormatSpan(messageRect.Location, messageText, this.messageFont, 
					this.messageColor, ContentAlignment.MiddleLeft));
				location.Y += messageRect.Height + pageMargin;

				// The mailto link is written only when EmailAddress is not the empty string. Its
				// height is measured from EmailLabel, since that is the visible text.
				if (this.EmailAddress != "")
				{
					Font emailFont = this.DateFont;
					Rectangle emailRect = new Rectangle(location, 
						Utility.MeasureString(this.EmailLabel, emailFont, WebSite.BrowserResolutionX));

					w.WriteLine(FormatLink(emailRect.Location, 
						"mailto:" + this.EmailAddress, 
						this.EmailLabel, 
						emailFont,
						this.MessageColor,
						ContentAlignment.MiddleLeft));
					location.Y += emailRect.Height + (pageMargin);

					emailFont.Dispose();
				}

				int photoIndex = 0;
				int lastcolumn = 0;
				
				int maxRowDateHeight = 0;
				int maxImageHeight = 0;

				// make cells
				w.WriteLine("");
				// Cells are placed left to right. The tallest image and tallest caption in each
				// row decide how far down the next row starts.
				for (photoIndex = 0; photoIndex < this.Count; photoIndex++)
				{
					// Progress is reported before the abort check, as the fraction done counting
					// this photo. For example, the third of four photos reports 0.75.
					Events.Fire_ProgressUpdate((double)(photoIndex+1) / (double)this.Count);

					if (this.abortRendering)
						break;

					PhotoInfo info = (PhotoInfo)this[photoIndex];

					// The previous photo wraps to the last one at index 0, and the next photo
					// wraps to the first one at the end. With a single photo, both point to that
					// photo.
					if (photoIndex > 0)
						this.previousPhoto = (PhotoInfo)this[photoIndex-1];
					else
						this.previousPhoto = (PhotoInfo)this[this.Count-1];

					if (photoIndex < this.Count - 1)
						this.nextPhoto = (PhotoInfo)this[photoIndex+1];
					else
						this.nextPhoto = (PhotoInfo)this[0];

					string imagespan;
					Size imageSize; 

					imagespan = FormatImage(location, info, this.messageFont, 
						this.messageColor, out imageSize);
					maxImageHeight = Math.Max(maxImageHeight, imageSize.Height);
					w.WriteLine(imagespan);

					// The caption sits directly under the image, at the height that FormatImage
					// reports through imageSize.
					Point textLocation = new Point(location.X, location.Y + imageSize.Height);

					string datespan;
					Size dateSize; 

					datespan = FormatImageText(textLocation, imageSize.Width,
						info, this.DateFont, this.MessageColor, out dateSize);

					maxRowDateHeight = Math.Max(maxRowDateHeight, dateSize.Height);
					w.WriteLine(datespan);

					w.WriteLine("");

					lastcolumn++;
					// Each cell advances by the thumbnail width plus the margin. The row wraps
					// when one more thumbnail would reach BrowserResolutionX. For example, with a
					// width of 100, a margin of 10 and 800 pixels, cells start at X = 10, 120, …
					// 670, and after the seventh cell X = 780 and 880 >= 800, so a new row begins.
					location.X += this.thumbPictureSize.Width + pageMargin;
					if (location.X + this.thumbPictureSize.Width >= WebSite.BrowserResolutionX)
					{
						lastcolumn = 0;
						location.X = pageMargin;
						location.Y += maxImageHeight;
						location.Y += maxRowDateHeight + pageMargin;
						maxRowDateHeight = 0;
						maxImageHeight = 0;
					}
				}

				// Closes the last row the same way a wrap does. If the loop had just wrapped, both
				// maximums are 0 and only the margin is added.
				location.X = pageMargin;
				location.Y += maxImageHeight;
				location.Y += maxRowDateHeight + pageMargin;

				w.WriteLine(FormatNormeroLink(location));
				w.WriteLine(FormatDocumentFooter());
			}
			finally 
			{
				if (w != null)
					w.Close();
			}
		}

		/// <summary>
		/// A MiddleCenter span has its X reset to 0, so FormatPosition centres it across the whole
		/// browser width rather than from the margin.
		/// </summary>
		private string FormatSpan(Point location, string text, Font font,
			Color color, ContentAlignment align)
		{
			if (align == ContentAlignment.MiddleCenter)
				location = new Point(0, location.Y);

			Size size;
			return FormatSpan(location, text, font, color, align,
				WebSite.BrowserResolutionX, out size);
		}

		/// <summary>
		/// Produces a span with inline colour and font styling plus absolute positioning. It passes
		/// the measured size of the text back through textSize.
		/// </summary>
		private string FormatSpan(Point location, string text, Font font,
			Color color, ContentAlignment align, int maxWidth, out Size textSize)
		{
			string span = "<span style='";

			span += FormatStyle(font, 0, color);				// fontSizeOverride
			span += this.FormatPosition(location, text, font, align,
				maxWidth, out textSize);

			span += "'>" + text + "</span>";

			return span;
		}

		/// <summary>
		/// Measures the text within maxWidth and writes a CSS fragment giving its size and absolute
		/// position. For centred text, LEFT = X + (maxWidth − width) / 2. For example, X = 0,
		/// maxWidth = 800 and width = 300 give 250.
		/// </summary>
		private string FormatPosition(Point location, string text, Font font,
			ContentAlignment align, int maxWidth, out Size textSize)
		{
			int divX;
			string map = "";

			textSize = Utility.MeasureString(text, font, maxWidth);
		
			if (align == ContentAlignment.MiddleCenter)
				divX = location.X + ((maxWidth-textSize.Width)/2);
			else
				divX = location.X;

			map += "height:" + textSize.Height.ToString() + "px;";
			map += "width:" + textSize.Width.ToString() + "px; ";
			map += "POSITION: absolute; LEFT: " + divX.ToString() + "px;";
			map += "TOP: " + location.Y.ToString() + "px ";

			return map;
		}


		/// <summary>
		/// Returns the HTML link that goes to the target page.
		/// </summary>
		private string FormatLink(string targetPage, string linkText, Font font, 
			int fontSizeOverride, Color color)
		{
			string s;

			s = "<a href='" + targetPage + "' style='";
			s += FormatStyle(font, 0, color);
			s += "'>";
			s += linkText;
			s += "</a>";

			return s;
		}

		/// <summary>
		/// Returns the HTML link that goes to the target page.
		/// </summary>
		private string FormatLink(Point location, string targetPage,
			string linkText, Font font, Color color, ContentAlignment align)
		{
			Size textSize;
			string s;

			s = "<a href='" + targetPage + "' style='";
			s += FormatStyle(font, 0, color);
			s += FormatPosition(location, linkText, font, align,
				WebSite.BrowserResolutionX, out textSize);
			s += "'>";
			s += linkText;
			s += "</a>";

			return s;
		}

		/// <summary>
		/// A span with no position, for flow layout. A positive fontSizeOverride replaces the
		/// font's point size.
		/// </summary>
		private string FormatSpan(string text, Font font, int fontSizeOverride,
			Color color)
		{
			string span;

			span = "<span style='" + FormatStyle(font, fontSizeOverride, color) + "'>";
			span += text + "</span>";

			return span;
		}

		private string FormatSpan(string text, Font font, int fontSizeOverride, int width,
			Color color)
		{
			string span;

			span = "<span style='" + FormatStyle(font, fontSizeOverride, width, color) + "'>";
			span += text + "</span>";

			return span;
		}

		private string FormatStyle(Font font, int fontSizeOverride, Color color)
		{
			return FormatStyle(font, fontSizeOverride, 0, color);
		}

		/// <summary>
		/// Escapes "&amp;" first, so the entities added by the later replacements are not escaped a
		/// second time. Null input is returned as null.
		/// </summary>
		private static string HtmlText(string text)
		{
			if (text == null)
				return text;

			return text.Replace("&", "&amp;").Replace("<", "&lt;").Replace(">", "&gt;")
				.Replace("\"", "&quot;").Replace("'", "&#39;");
		}

		/// <summary>
		/// Builds an inline CSS fragment with colour, family, size in pt, bold, italic and an
		/// optional width. Underline and strikeout are combined into one text-decoration value.
		/// </summary>
		private string FormatStyle(Font font, int fontSizeOverride, int width, Color color)
		{
			string style;

			style = "";
			// ToHtml: a colour picked in the colour dialog has no name, and Name would give its
			// ARGB digits ("ff0080ff"), which is no HTML colour.
			style += "color:" + ColorTranslator.ToHtml(color) + ";";

			style += "font-family:" + font.Name + ";";
			style += "font-size:";

			// A positive override wins, so 0 or a negative value falls back to font.Size.
			if (fontSizeOverride > 0)
				style += fontSizeOverride.ToString();
			else
				style += font.Size.ToString();
			style += "pt;";

			if (font.Bold)
				style += "font-weight:bold;";
			if (font.Italic)
				style += "font-style:italic;";

			// Width is emitted only when it is nonzero, so callers pass 0 to leave it out.
			if (width != 0)
				style += "width:" + width.ToString() + ";";

			if (font.Underline || font.Strikeout)
			{
				style += "text-decoration:";
				if (font.Underline)
					style += "underline ";
				if (font.Strikeout)
					style += "line-through ";
				style += "; ";
			}

			return style;
		}


		#endregion

		#region Format HTML

		/// <summary>
		/// Writes the page for one photo next to its image. It is a two-column table: a left column
		/// with the optional name, date and EXIF rows and the navigation links, and a right column
		/// with the picture. It reads previousPhoto, nextPhoto and targetDirectory, which Render
		/// sets.
		/// </summary>
		public void FormatLargeImageWebPage(PhotoInfo photoInfo)
		{
			TextWriter w = null;
			try 
			{
				string bigPhotoImagePath = GetBigPhotoImagePath(photoInfo);
				string bigPhotoPagePath = GetBigPhotoPagePath(photoInfo);

				w = File.CreateText(bigPhotoPagePath);

				w.WriteLine(FormatDocumentHeader());

				w.WriteLine("<table border=0 cellspacing=0 cellpadding=0 style='border-collapse:collapse'>");

				w.WriteLine("<tr>");
				w.WriteLine("<td valign=top style='width:180pt;padding:0in 5pt 0in 12pt;'>");
				w.WriteLine("<br><br><br><br>");
				
				// The photo title is escaped with HtmlText before it is written. DateTakenString
				// and MegaPixelsString are written as they are.
				if (this.ShowPhotoName)
				{
					w.WriteLine(this.FormatSpan(HtmlText(photoInfo.MyTitle), this.DateFont, 12,
						this.MessageColor));
					w.WriteLine("<br>");
				}
				
				if (this.ShowPhotoDate)
				{
					w.WriteLine(this.FormatSpan(photoInfo.DateTakenString, this.DateFont, 10,
						this.MessageColor));
					w.WriteLine("<br>");
				}
				w.WriteLine("<br>");

				if (this.ShowPhotoExif)
				{
					w.WriteLine("<table border=0 cellspacing=0 cellpadding=0>");

					// Each EXIF row is written only when its value is not the empty string, so a
					// camera missing a field simply has a shorter table.
					if (photoInfo.CameraManufacturer != "")
					{
						w.WriteLine("<tr><td>");
						w.WriteLine(this.FormatSpan("Camera:", this.DateFont, 8,
							this.MessageColor) + "&nbsp;");
						w.WriteLine("</td><td>");
						w.WriteLine(this.FormatSpan(HtmlText(photoInfo.CameraManufacturer), this.DateFont, 8,
							this.MessageColor));
						w.WriteLine("</td></tr>");
					}
		
					if (photoInfo.CameraModel != "")
					{
						w.WriteLine("<tr><td>");
						w.WriteLine(this.FormatSpan("Model:", this.DateFont, 8,
							this.MessageColor) + "&nbsp;");
						w.WriteLine("</td><td>");
						w.WriteLine(this.FormatSpan(HtmlText(photoInfo.CameraModel), this.DateFont, 8,
							this.MessageColor));
						w.WriteLine("</td></tr>");
					}

					if (photoInfo.ExposureTime != "")
					{
						w.WriteLine("<tr><td>");
						w.WriteLine(this.FormatSpan("Shutter speed:", this.DateFont, 8,
							this.MessageColor) + "&nbsp;");
						w.WriteLine("</td><td>");
						w.WriteLine(this.FormatSpan(HtmlText(photoInfo.ExposureTime), this.DateFont, 8,
							this.MessageColor));
						w.WriteLine("</td></tr>");
					}

					if (photoInfo.FNumber != "")
					{
						w.WriteLine("<tr><td>");
						w.WriteLine(this.FormatSpan("FNumber:", this.DateFont, 8,
							this.MessageColor) + "&nbsp;");
						w.WriteLine("</td><td>");
						w.WriteLine(this.FormatSpan(HtmlText(photoInfo.FNumber), this.DateFont, 8,
							this.MessageColor));
						w.WriteLine("</td></tr>");
					}

					if (photoInfo.CameraFocalLength != "")
					{
						w.WriteLine("<tr><td>");
						w.WriteLine(this.FormatSpan("Focal length:", this.DateFont, 8,
							this.MessageColor) + "&nbsp;");
						w.WriteLine("</td><td>");
						w.WriteLine(this.FormatSpan(HtmlText(photoInfo.CameraFocalLength), this.DateFont, 8,
							this.MessageColor));
						w.WriteLine("</td></tr>");
					}

					if (photoInfo.FlashFired != "")
					{
						w.WriteLine("<tr><td>");
						w.WriteLine(this.FormatSpan("Flash fired:", this.DateFont, 8,
							this.MessageColor) + "&nbsp;");
						w.WriteLine("</td><td>");
						w.WriteLine(this.FormatSpan(HtmlText(photoInfo.FlashFired), this.DateFont, 8,
							this.MessageColor));
						w.WriteLine("</td></tr>");
					}

					if (photoInfo.ColorSpace != "")
					{
						w.WriteLine("<tr><td>");
						w.WriteLine(this.FormatSpan("Color space:", this.DateFont, 8,
							this.MessageColor) + "&nbsp;");
						w.WriteLine("</td><td>");
						w.WriteLine(this.FormatSpan(HtmlText(photoInfo.ColorSpace), this.DateFont, 8,
							this.MessageColor));
						w.WriteLine("</td></tr>");
					}

					if (photoInfo.Orientation != "")
					{
						w.WriteLine("<tr><td>");
						w.WriteLine(this.FormatSpan("Orientation:", this.DateFont, 8,
							this.MessageColor) + "&nbsp;");
						w.WriteLine("</td><td>");
						w.WriteLine(this.FormatSpan(HtmlText(photoInfo.Orientation), this.DateFont, 8,
							this.MessageColor));
						w.WriteLine("</td></tr>");
					}

					if (photoInfo.MegaPixelsString != "")
					{
						w.WriteLine("<tr><td>");
						w.WriteLine(this.FormatSpan("Megapixels:", this.DateFont, 8,
							this.MessageColor) + "&nbsp;");
						w.WriteLine("</td><td>");
						w.WriteLine(this.FormatSpan(photoInfo.MegaPixelsString, this.DateFont, 8,
							this.MessageColor));
						w.WriteLine("</td></tr>");
					}

					w.WriteLine("<tr><td><br><br></td></tr></table>");
				}

				w.WriteLine("<center>");
				// Navigation links hold bare file names, so they resolve relative to this page in
				// the same directory. A null neighbour gives an empty href.
				w.WriteLine(this.FormatLink(GetBigPhotoPageFilename(this.previousPhoto),
					"<< Previous", this.DateFont, 10, this.MessageColor));
				w.WriteLine("&nbsp;&nbsp;");
				w.WriteLine(this.FormatLink(GetBigPhotoPageFilename(this.nextPhoto),
					"Next >>", this.DateFont, 10, this.MessageColor));
				w.WriteLine("<br><br>");
				w.WriteLine(this.FormatLink(RootPage,
					"Back to Album", this.DateFont, 10, this.MessageColor));

				w.WriteLine("</center>");
				// The image is referenced by its file name only, so it must sit in the same
				// directory as this page.
				w.WriteLine("</td>" +
					"<td>" +
					"<center>" +
					"<img src='" + Path.GetFileName(bigPhotoImagePath) + "'>");
				w.WriteLine("</center></td></tr>");

				// The description row is skipped when it matches the title, so the same text is
				// not shown twice. Its span is 10 pixels narrower than PhotoSize.
				if (photoInfo.MyDescription != photoInfo.MyTitle)
				{
					w.WriteLine("<tr><td></td><td>");
					w.WriteLine("<center>");
					w.WriteLine(this.FormatSpan(HtmlText(photoInfo.MyDescription), 
						this.DateFont, 10, this.PhotoSize.Width-10, 
						this.MessageColor));
					w.WriteLine("</center>");
					w.WriteLine("</td></tr>");
				}
	
				w.WriteLine("</table>");
				w.WriteLine(FormatDocumentFooter());
			}
			finally 
			{
				if (w != null)
					w.Close();
			}
		}

		/// <summary>
		/// The photo's file name is placed in targetDirectory and given a .jpg extension. For
		/// example, IMG_01.png becomes &lt;target&gt;IMG_01.jpg.
		/// </summary>
		private string GetBigPhotoImagePath(PhotoInfo photoInfo)
		{
			string bigPhotoImagePath = this.targetDirectory + photoInfo.FileInfo.Name;
			bigPhotoImagePath = Path.ChangeExtension(bigPhotoImagePath,
				".jpg");

			return bigPhotoImagePath;
		}

		/// <summary>
		/// Same base name as the image, with a .htm extension, so IMG_01.jpg pairs with IMG_01.htm.
		/// </summary>
		private string GetBigPhotoPagePath(PhotoInfo photoInfo)
		{
			string bigPhotoPath = GetBigPhotoImagePath(photoInfo);
			bigPhotoPath = Path.ChangeExtension(bigPhotoPath,
				".htm");

			return bigPhotoPath;
		}

		private string GetBigPhotoPageFilename(PhotoInfo photoInfo)
		{
			// A null photo gives an empty file name, which happens when previousPhoto or nextPhoto
			// has not been set yet.
			if (photoInfo == null)
				return "";

			string path = GetBigPhotoPagePath(photoInfo);
			path = Path.GetFileName(path);

			return path;
		}

		/// <summary>
		/// Returns a body attribute. When the style is Texture and the source file exists, the
		/// texture is copied into targetDirectory once and referenced by file name. In every other
		/// case, the background colour is used as bgcolor.
		/// </summary>
		private string FormatBackgroundTexture()
		{
			string s;
			string sourcePath = Texture.GetPath(this.backgroundTexture);
			string textureFile = Path.GetFileName(sourcePath);
			string targetFile = this.targetDirectory + textureFile;

			if (this.backgroundStyle == WebBackgroundStyle.Texture &&
				this.backgroundTexture != null &&
				File.Exists(sourcePath))
			{
				// Copying only when the file is missing avoids File.Copy failing because the
				// target already exists.
				if (!File.Exists(targetFile))
					File.Copy(sourcePath, targetFile);
					
				s = "background='" + textureFile + "' ";
			}
			else
			{
				s = "bgcolor=" + ColorTranslator.ToHtml(this.backgroundColor) + " ";
			}

			return s;
		}

		/// <summary>
		/// Writes everything up to and including the opening body tag. The title is placed into the
		/// title element, and a right-click handler script is added when DisableRightClick is set.
		/// </summary>
		private string FormatDocumentHeader()
		{
			string s = "<!-- Web page generated by PhotoFinale, http://www.photo-finale.example -->\r\n";

			s += "<html>\r\n";
			s += "<head>\r\n" ;
			s += "<meta " + "http-equiv='Content-Language' content='en-us'>\r\n";
			s += "<meta " + "http-equiv='Content-Type' content='text/html; charset=windows-1252'>\r\n";
			s += "<title>" + this.titleText + "</title>\r\n";

			if (this.DisableRightClick)
			{
				// this disables right click
				s += "<SCRIPT LANGUAGE='JavaScript1.1'>\r\n";
				s += "<!-- Begin\r\n"; 
				s += "function right(e)\r\n";
				s += "{\r\n";
				s += "\tif (navigator.appName == " + "'Netscape'" + " && (e.which == 3 || e.which == 2))\r\n";
				s += "\t\treturn false;\r\n";
				s += "\telse if (navigator.appName == " + "'Microsoft Internet Explorer'" + " && (event.button == 2 || event.button == 3))\r\n";
				s += "\t\treturn false;\r\n";
				s += "\treturn true;\r\n";
				s += "}\r\n";
				s += "//  End -->\r\n";
				s += "</SCRIPT>\r\n";
			}
	
			s += "</head>\r\n" ;

			s += "<body ";
			s += FormatBackgroundTexture();

			// oncontextmenu blocks the context menu on the whole body, while the footer script
			// covers mouse presses on images.
			if (this.DisableRightClick)
				s += "oncontextmenu='event.returnValue=0;' ";

			s += ">\r\n";
				
			return s;
		}

		/// <summary>
		/// Writes a centred credit link at the location reached after the last row of photos.
		/// </summary>
		private string FormatNormeroLink(Point location)
		{
			string s = this.FormatLink(location, "http://www.photo-finale.example",
				"Created with Photo Finale", new Font("Arial", 8), messageColor,
				ContentAlignment.MiddleCenter);

			return s;
		}

		/// <summary>
		/// Closes the body and the document. When DisableRightClick is set, it adds a script that
		/// attaches the header's right() function to each image.
		/// </summary>
		private string FormatDocumentFooter()
		{
			string s = "</body>\r\n";

			// The script follows the body so that every image has been parsed and is present in
			// document.images when the loop runs.
			if (this.DisableRightClick)
			{
				// this disables right click on images
				s += "<SCRIPT LANGUAGE='JavaScript1.1'>\r\n";
				s += "<!-- Begin\r\n";
				s += "// prevent right click on images\r\n";
				s += "for (var i=0; i<document.images.length; i++)\r\n";
				s += "    document.images[i].onmousedown=right;\r\n";
				s += "// End -->\r\n";
				s += "</SCRIPT>\r\n";
			}

			s += "</html>\r\n" ;

			return s;
		}

		#endregion

		#region Static init stuff
		/// <summary>
		/// A fixed display name that can be read without an instance.
		/// </summary>
		public static string InitialFriendlyName
		{
			get {return "Web Page";}
		}

		#endregion
	}
}
