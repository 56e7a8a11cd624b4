using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using System.IO;

namespace PhotoFinaleCore
{
	/// <summary>
	/// The pages to print, each a layout with the photos put in its frames. The preview draws a
	/// page with RenderPage on screen; StartPrinting draws every page on the printer with the
	/// same code. Page positions are in inches; a pixel rectangle stands for the whole sheet.
	/// </summary>
	public class PrintJob : IDisposable
	{
		/// <summary>
		/// Longest side of the copies the preview draws from, so redrawing during a drag stays
		/// quick.
		/// </summary>
		private const int PreviewImageSize = 1024;

		private ArrayList pages = new ArrayList();
		private Hashtable previewImages = new Hashtable();
		private int printPageIndex;

		public PrintJob()
		{
		}

		public int PageCount
		{
			get { return pages.Count; }
		}

		/// <summary>
		/// The number of filled frames on all pages.
		/// </summary>
		public int PhotoCount
		{
			get
			{
				int count = 0;
				foreach (PrintPage page in pages)
				{
					for (int i = 0; i < page.photos.Length; i++)
					{
						if (page.photos[i] != null)
							count++;
					}
				}
				return count;
			}
		}

		public bool HasBorderlessPages
		{
			get
			{
				foreach (PrintPage page in pages)
				{
					if (page.pageLayout.Borderless)
						return true;
				}
				return false;
			}
		}

		public PrintPage GetPage(int index)
		{
			return (PrintPage)pages[index];
		}

		public void AddPage(PageLayout pageLayout)
		{
			pages.Add(new PrintPage(pageLayout));
		}

		public void RemovePage(int index)
		{
			pages.RemoveAt(index);
		}

		/// <summary>
		/// Gives the page another layout. The photos stay in their frames in order; photos past the
		/// new layout's last frame are dropped and new frames start empty.
		/// </summary>
		public void SetPageLayout(int index, PageLayout pageLayout)
		{
			PrintPage page = GetPage(index);
			PrintPhotoInfo[] photos = new PrintPhotoInfo[pageLayout.ItemCount];
			Array.Copy(page.photos, photos, Math.Min(page.photos.Length, photos.Length));
			page.pageLayout = pageLayout;
			page.photos = photos;
		}

		/// <summary>
		/// The frame on a sheet drawn in paperSizeInPixels. pageMargins (inches) is where the
		/// drawing origin lies on the paper, as a printer's unprintable margin, so it is taken
		/// off every position.
		/// </summary>
		public static Rectangle GetFrameInPixels(PrintPage page, int frameIndex, Rectangle paperSizeInPixels, SizeF pageMargins)
		{
			return Rectangle.Round(GetFrame(page.pageLayout, frameIndex, paperSizeInPixels, pageMargins));
		}

		private static RectangleF GetFrame(PageLayout layout, int frameIndex, Rectangle paperSizeInPixels, SizeF pageMargins)
		{
			RectangleF frame = layout.Item(frameIndex).imageRect;
			SizeF paper = layout.PaperSize;
			float scaleX = paperSizeInPixels.Width / paper.Width;
			float scaleY = paperSizeInPixels.Height / paper.Height;
			return new RectangleF(
				paperSizeInPixels.X + (frame.X - pageMargins.Width) * scaleX,
				paperSizeInPixels.Y + (frame.Y - pageMargins.Height) * scaleY,
				frame.Width * scaleX,
				frame.Height * scaleY);
		}

		/// <summary>
		/// Draws the photos of the page into their frames. A photo fills its frame, cut to it,
		/// and is turned a quarter turn when its shape differs from the frame's (portrait photo
		/// in a landscape frame); Rotation, Zoom and Offset then turn, scale and move it. Offset is
		/// in inches inside the photo, so it is scaled by the zoom; the photo moves against it.
		/// </summary>
		public void RenderPage(PrintPage page, Graphics g, Rectangle paperSizeInPixels, SizeF pageMargins, bool printing)
		{
			PageLayout layout = page.pageLayout;
			float pixelsPerInch = paperSizeInPixels.Width / layout.PaperSize.Width;
			Hashtable printImages = new Hashtable();

			try
			{
				for (int i = 0; i < layout.ItemCount && i < page.photos.Length; i++)
				{
					PrintPhotoInfo ppi = page.photos[i];
					if (ppi == null || ppi.PhotoInfo == null)
						continue;

					Image image = printing ? GetPrintImage(ppi.PhotoInfo, printImages) : GetPreviewImage(ppi.PhotoInfo);
					if (image == null)
						continue;

					RectangleF frame = GetFrame(layout, i, paperSizeInPixels, pageMargins);
					bool photoIsWide = image.Width > image.Height;
					bool frameIsWide = frame.Width > frame.Height;
					int rotation = ppi.Rotation;
					if (image.Width != image.Height && frame.Width != frame.Height && photoIsWide != frameIsWide)
						rotation += 90;
					bool quarterTurned = (((rotation % 180) + 180) % 180) == 90;

					float turnedWidth = quarterTurned ? image.Height : image.Width;
					float turnedHeight = quarterTurned ? image.Width : image.Height;
					float scale = Math.Max(frame.Width / turnedWidth, frame.Height / turnedHeight) * ppi.Zoom;

					float centerX = frame.X + frame.Width / 2 - ppi.Offset.X * ppi.Zoom * pixelsPerInch;
					float centerY = frame.Y + frame.Height / 2 - ppi.Offset.Y * ppi.Zoom * pixelsPerInch;

					GraphicsState state = g.Save();
					g.InterpolationMode = InterpolationMode.HighQualityBicubic;
					g.SetClip(frame);
					g.TranslateTransform(centerX, centerY);
					g.RotateTransform(rotation);
					float width = image.Width * scale;
					float height = image.Height * scale;
					g.DrawImage(image, -width / 2, -height / 2, width, height);
					g.Restore(state);
				}
			}
			finally
			{
				foreach (Image image in printImages.Values)
					image.Dispose();
			}
		}

		/// <summary>
		/// The photo at full size, read once per page even when several frames show it.
		/// </summary>
		private static Image GetPrintImage(PhotoInfo photoInfo, Hashtable printImages)
		{
			string path = photoInfo.FileInfo.FullName;
			Image image = (Image)printImages[path];
			if (image == null)
			{
				image = LoadImage(path);
				if (image != null)
					printImages[path] = image;
			}
			return image;
		}

		/// <summary>
		/// A reduced copy of the photo, kept until the job is disposed.
		/// </summary>
		private Image GetPreviewImage(PhotoInfo photoInfo)
		{
			string path = photoInfo.FileInfo.FullName;
			// A file written again (a frame put on the working photo) is read anew.
			string key = path + "|" + File.GetLastWriteTimeUtc(path).Ticks;
			Image image = (Image)previewImages[key];
			if (image != null)
				return image;

			Image full = LoadImage(path);
			if (full == null)
				return null;
			float reduce = Math.Min(1.0f, (float)PreviewImageSize / Math.Max(full.Width, full.Height));
			if (reduce < 1.0f)
			{
				Bitmap small = new Bitmap(Math.Max(1, (int)(full.Width * reduce)), Math.Max(1, (int)(full.Height * reduce)));
				using (Graphics g = Graphics.FromImage(small))
				{
					g.InterpolationMode = InterpolationMode.HighQualityBicubic;
					g.DrawImage(full, 0, 0, small.Width, small.Height);
				}
				full.Dispose();
				image = small;
			}
			else
			{
				image = full;
			}
			previewImages[key] = image;
			return image;
		}

		/// <summary>
		/// Reads the file into memory first so the photo file is not kept open. A file that is
		/// gone or is no image gives null, and its frame stays empty.
		/// </summary>
		private static Image LoadImage(string path)
		{
			try
			{
				using (MemoryStream stream = new MemoryStream(File.ReadAllBytes(path)))
				using (Image image = Image.FromStream(stream))
				{
					return new Bitmap(image);
				}
			}
			catch (Exception exp)
			{
				Log.Exception(exp);
				return null;
			}
		}

		/// <summary>
		/// Chooses a printer when the settings name none that can be used: the first installed
		/// printer that is valid.
		/// </summary>
		public static void FixPrinterSettings(PrinterSettings printerSettings)
		{
			if (printerSettings.IsValid)
				return;
			foreach (string printerName in PrinterSettings.InstalledPrinters)
			{
				printerSettings.PrinterName = printerName;
				if (printerSettings.IsValid)
					return;
			}
		}

		/// <summary>
		/// Prints every page of the job on the document's printer and disposes the document.
		/// Each page is printed in its layout's orientation, on the printer paper of the layout's
		/// size when "Auto Set Printer Paper Size" is set. Normally the sheet is drawn at its true
		/// size, so what lies in the printer's unprintable margin is lost; with "Print Within
		/// Physical Margin" the sheet is shrunk into the printable area instead.
		/// </summary>
		public void StartPrinting(PrintDocument printDocument)
		{
			PrintEventHandler beginPrint = new PrintEventHandler(BeginPrint);
			QueryPageSettingsEventHandler queryPageSettings = new QueryPageSettingsEventHandler(QueryPageSettings);
			PrintPageEventHandler printPage = new PrintPageEventHandler(PrintPage);
			printDocument.BeginPrint += beginPrint;
			printDocument.QueryPageSettings += queryPageSettings;
			printDocument.PrintPage += printPage;
			try
			{
				printDocument.Print();
			}
			finally
			{
				printDocument.BeginPrint -= beginPrint;
				printDocument.QueryPageSettings -= queryPageSettings;
				printDocument.PrintPage -= printPage;
				printDocument.Dispose();
			}
		}

		private void BeginPrint(object sender, PrintEventArgs e)
		{
			printPageIndex = 0;
			if (PageCount == 0)
				e.Cancel = true;
			else
				// Mono prints the whole document on the paper of DefaultPageSettings and takes no
				// paper size from QueryPageSettings, so the first page's paper is set there too.
				SetPaperSize(((PrintDocument)sender).DefaultPageSettings, GetPage(0).pageLayout);
		}

		private void QueryPageSettings(object sender, QueryPageSettingsEventArgs e)
		{
			if (printPageIndex >= PageCount)
				return;
			PageLayout layout = GetPage(printPageIndex).pageLayout;
			e.PageSettings.Landscape = layout.Orientation == PageOrientation.Landscape;
			SetPaperSize(e.PageSettings, layout);
		}

		/// <summary>
		/// With "Auto Set Printer Paper Size", the printer's paper of the layout's size, if it
		/// has one.
		/// </summary>
		private static void SetPaperSize(PageSettings pageSettings, PageLayout layout)
		{
			if ((bool)Config.GetValue("Auto Set Printer Paper Size"))
			{
				// Paper sizes are in hundredths of an inch, in portrait.
				SizeF paper = layout.PaperSize;
				int shortSide = (int)Math.Round(Math.Min(paper.Width, paper.Height) * 100);
				int longSide = (int)Math.Round(Math.Max(paper.Width, paper.Height) * 100);
				foreach (PaperSize paperSize in pageSettings.PrinterSettings.PaperSizes)
				{
					if (Math.Abs(Math.Min(paperSize.Width, paperSize.Height) - shortSide) <= 5 &&
						Math.Abs(Math.Max(paperSize.Width, paperSize.Height) - longSide) <= 5)
					{
						pageSettings.PaperSize = paperSize;
						break;
					}
				}
			}
		}

		/// <summary>
		/// The printer's Graphics counts in hundredths of an inch from the corner of the printable
		/// area. A landscape page that the printing system hands over upright (Mono ignores
		/// PageSettings.Landscape) is drawn turned a quarter turn onto it.
		/// </summary>
		private void PrintPage(object sender, PrintPageEventArgs e)
		{
			PrintPage page = GetPage(printPageIndex);
			SizeF paper = page.pageLayout.PaperSize;
			Rectangle paperRect;
			SizeF margins;
			e.Graphics.PageUnit = GraphicsUnit.Display;

			RectangleF printable = e.PageSettings.PrintableArea;
			SizeF hardMargins = new SizeF(e.PageSettings.HardMarginX, e.PageSettings.HardMarginY);
			if (paper.Width > paper.Height && e.PageBounds.Width < e.PageBounds.Height)
			{
				e.Graphics.TranslateTransform(e.PageBounds.Width, 0);
				e.Graphics.RotateTransform(90);
				printable = new RectangleF(printable.Y, printable.X, printable.Height, printable.Width);
				hardMargins = new SizeF(hardMargins.Height, hardMargins.Width);
			}

			if ((bool)Config.GetValue("Print Within Physical Margin"))
			{
				float scale = Math.Min(printable.Width / (paper.Width * 100), printable.Height / (paper.Height * 100));
				int width = (int)(paper.Width * 100 * scale);
				int height = (int)(paper.Height * 100 * scale);
				paperRect = new Rectangle((int)((printable.Width - width) / 2), (int)((printable.Height - height) / 2), width, height);
				margins = new SizeF(0, 0);
			}
			else
			{
				paperRect = new Rectangle(0, 0, (int)(paper.Width * 100), (int)(paper.Height * 100));
				margins = new SizeF(hardMargins.Width / 100, hardMargins.Height / 100);
			}

			RenderPage(page, e.Graphics, paperRect, margins, true);

			printPageIndex++;
			e.HasMorePages = printPageIndex < PageCount;
		}

		public void Dispose()
		{
			foreach (Image image in previewImages.Values)
				image.Dispose();
			previewImages.Clear();
		}
	}
}
