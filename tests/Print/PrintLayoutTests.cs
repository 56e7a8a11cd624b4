using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using PhotoFinaleCore;
using Xunit;

namespace PhotoFinale.Tests.Print
{
	/// <summary>
	/// The print panel's page layouts: the templates file that ships with the program, and where
	/// the preview puts the photos on the sheet in each orientation.
	/// </summary>
	public class PrintLayoutTests
	{
		internal static string SolidPhoto(string folder, string name, Color color)
		{
			string path = Path.Combine(folder, name);
			using (Bitmap bitmap = new Bitmap(60, 40))
			{
				using (Graphics g = Graphics.FromImage(bitmap))
					g.Clear(color);
				bitmap.Save(path, ImageFormat.Jpeg);
			}
			return path;
		}

		internal static string TempFolder()
		{
			string folder = Path.Combine(Path.GetTempPath(), "pf-print-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(folder);
			return folder;
		}

		/// <summary>
		/// Two 6 x 4 frames one above the other on a portrait 8.5 x 11 sheet.
		/// </summary>
		internal static PageLayout TwoFrames()
		{
			PageLayout layout = new PageLayout("4 x 6 (2)", new SizeF(8.5f, 11f), PageOrientation.Either, PageUnit.Inch, false);
			layout.AddItem(new RectangleF(1.25f, 1f, 6f, 4f));
			layout.AddItem(new RectangleF(1.25f, 5.5f, 6f, 4f));
			return layout;
		}

		internal static bool IsRed(Color c) { return c.R > 200 && c.G < 70 && c.B < 70; }
		internal static bool IsBlue(Color c) { return c.B > 200 && c.R < 70 && c.G < 70; }

		[Fact]
		public void TemplatesFileGivesThePaperSizesWithTheDefaultFirstChoice()
		{
			PrintTemplates.Parse();
			ArrayList letter = (ArrayList)PrintTemplates.Items["8.5\" x 11\""];
			Assert.NotNull(letter);
			foreach (string paper in new string[] { "4\" x 6\"", "5\" x 7\"", "8\" x 10\"" })
				Assert.True(PrintTemplates.Items.Contains(paper), paper);

			PageLayout wallets = null;
			foreach (PageLayout layout in letter)
				if (layout.Name.StartsWith("Wallet"))
					wallets = layout;
			Assert.NotNull(wallets);
			Assert.Equal(8, wallets.ItemCount);
			// every frame lies on the sheet
			for (int i = 0; i < wallets.ItemCount; i++)
				Assert.True(new RectangleF(PointF.Empty, wallets.PaperSize).Contains(wallets.Item(i).imageRect));
		}

		[Fact]
		public void PreviewPutsPhotosInTheFramesInEachOrientation()
		{
			string folder = TempFolder();
			PrintPreview preview = new PrintPreview();
			preview.BackColor = Color.Gray;
			preview.Size = new Size(400, 400);
			preview.Initialize();
			preview.SetPageLayout(TwoFrames());
			preview.DoubleClickAdd(new PhotoInfo(SolidPhoto(folder, "red.jpg", Color.Red)), null);
			preview.DoubleClickAdd(new PhotoInfo(SolidPhoto(folder, "blue.jpg", Color.Blue)), null);

			// portrait: the frames are one above the other
			using (Bitmap shot = Shot(preview))
			{
				RectangleF paper = PaperIn(shot);
				Assert.True(paper.Height > paper.Width);
				Assert.True(IsRed(At(shot, paper, 4.25f / 8.5f, 3f / 11f)));
				Assert.True(IsBlue(At(shot, paper, 4.25f / 8.5f, 7.5f / 11f)));
				Assert.Equal(Color.White.ToArgb(), At(shot, paper, 0.5f / 8.5f, 0.5f / 11f).ToArgb());
			}

			// landscape: the sheet turns and the frames turn with it, side by side
			preview.Orientation = PageOrientation.Landscape;
			using (Bitmap shot = Shot(preview))
			{
				RectangleF paper = PaperIn(shot);
				Assert.True(paper.Width > paper.Height);
				Assert.True(IsRed(At(shot, paper, 3f / 11f, 4.25f / 8.5f)));
				Assert.True(IsBlue(At(shot, paper, 7.5f / 11f, 4.25f / 8.5f)));
			}
			preview.Dispose();
		}

		[Fact]
		public void MorePhotosThanFramesStayOnOnePageAndReplaceTheFirst()
		{
			string folder = TempFolder();
			PrintPreview preview = new PrintPreview();
			preview.Size = new Size(300, 300);
			preview.Initialize();
			preview.SetPageLayout(TwoFrames());
			PhotoInfo third = new PhotoInfo(SolidPhoto(folder, "c.jpg", Color.Green));
			// the same photo for all frames, turned on and off while the page is still empty
			preview.SameForAll = true;
			preview.SameForAll = false;
			preview.DoubleClickAdd(new PhotoInfo(SolidPhoto(folder, "a.jpg", Color.Red)), null);
			preview.DoubleClickAdd(new PhotoInfo(SolidPhoto(folder, "b.jpg", Color.Blue)), null);
			preview.DoubleClickAdd(third, null);

			Assert.Equal(1, preview.PageCount);
			Assert.Equal(2, preview.PrintJob.PhotoCount);
			Assert.Same(third, preview.GetCurrentPage().photos[0].PhotoInfo);
			preview.Dispose();
		}

		private static Bitmap Shot(PrintPreview preview)
		{
			Bitmap shot = new Bitmap(preview.Width, preview.Height);
			preview.DrawToBitmap(shot, new Rectangle(0, 0, preview.Width, preview.Height));
			return shot;
		}

		/// <summary>
		/// The sheet is what is not the panel's grey, along the middle row and column.
		/// </summary>
		private static RectangleF PaperIn(Bitmap shot)
		{
			int grey = Color.Gray.ToArgb();
			int left = shot.Width, right = 0, top = shot.Height, bottom = 0;
			for (int x = 0; x < shot.Width; x++)
				if (shot.GetPixel(x, shot.Height / 2).ToArgb() != grey) { left = Math.Min(left, x); right = x; }
			for (int y = 0; y < shot.Height; y++)
				if (shot.GetPixel(shot.Width / 2, y).ToArgb() != grey) { top = Math.Min(top, y); bottom = y; }
			return RectangleF.FromLTRB(left, top, right, bottom);
		}

		private static Color At(Bitmap shot, RectangleF paper, float fx, float fy)
		{
			return shot.GetPixel((int)(paper.X + fx * paper.Width), (int)(paper.Y + fy * paper.Height));
		}
	}
}
