using System.Drawing;
using System.Drawing.Printing;
using PhotoFinaleCore;
using Xunit;

namespace PhotoFinale.Tests.Print
{
	/// <summary>
	/// Printing a job through System.Drawing.Printing, caught by a PreviewPrintController. It
	/// needs an installed printer (CUPS with the cups-pdf queue on Linux).
	/// </summary>
	public class PrintJobTests
	{
		[Fact]
		public void JobPrintsEveryPageWithItsPhotosInTheirFrames()
		{
			string unused = PhotoFinale.Tests.Core.CoreEnvironment.Root;
			string folder = PrintLayoutTests.TempFolder();
			PageLayout fullPage = new PageLayout("Full Page", new SizeF(8.5f, 11f), PageOrientation.Either, PageUnit.Inch, false);
			fullPage.AddItem(new RectangleF(0.25f, 0.25f, 8f, 10.5f));

			PrintJob job = new PrintJob();
			job.AddPage(PrintLayoutTests.TwoFrames());
			job.AddPage(fullPage);
			job.GetPage(0).photos[0] = new PrintPhotoInfo(new PhotoInfo(PrintLayoutTests.SolidPhoto(folder, "red.jpg", Color.Red)));
			job.GetPage(0).photos[1] = new PrintPhotoInfo(new PhotoInfo(PrintLayoutTests.SolidPhoto(folder, "blue.jpg", Color.Blue)));
			job.GetPage(1).photos[0] = job.GetPage(0).photos[1];

			PrintDocument document = new PrintDocument();
			PrintJob.FixPrinterSettings(document.PrinterSettings);
			Assert.True(document.PrinterSettings.IsValid, "no printer is installed");
			PreviewPrintController controller = new PreviewPrintController();
			document.PrintController = controller;
			job.StartPrinting(document);

			PreviewPageInfo[] pages = controller.GetPreviewPageInfo();
			Assert.Equal(2, pages.Length);
			// "Auto Set Printer Paper Size": the printer's paper is the layout's 8.5 x 11 sheet.
			Assert.Equal(new Size(850, 1100), new Size(document.DefaultPageSettings.PaperSize.Width, document.DefaultPageSettings.PaperSize.Height));
			// The pages are drawn in hundredths of an inch from the sheet's corner.
			using (Bitmap first = new Bitmap(pages[0].Image))
			using (Bitmap second = new Bitmap(pages[1].Image))
			{
				Assert.True(PrintLayoutTests.IsRed(first.GetPixel(425, 300)));
				Assert.True(PrintLayoutTests.IsBlue(first.GetPixel(425, 750)));
				Assert.True(PrintLayoutTests.IsBlue(second.GetPixel(425, 550)));
				Assert.False(PrintLayoutTests.IsBlue(second.GetPixel(10, 10)));
			}
			job.Dispose();
		}
	}
}
