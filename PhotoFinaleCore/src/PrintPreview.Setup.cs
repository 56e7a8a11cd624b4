using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace PhotoFinaleCore
{
	public partial class PrintPreview
	{
		/// <summary>
		/// Width and height of one button of the frame toolbar.
		/// </summary>
		private const int ToolbarButtonSize = 20;

		/// <summary>
		/// Starts a new print session, the counterpart of UnInitialize: a new empty print job, the
		/// drawing tools, the frame toolbar, and the panel shown. The panel fills its parent's
		/// free area, which is where the viewer was before print mode hid it.
		/// </summary>
		public void Initialize()
		{
			if (printJob != null)
				printJob.Dispose();
			printJob = new PrintJob();

			font = new Font("Arial", 10f);
			smallFont = new Font("Arial", 8f);
			blackBrush = new SolidBrush(Color.Black);
			whiteBrush = new SolidBrush(Color.White);
			greenBrush = new SolidBrush(Color.FromArgb(64, Color.Green));
			readableBrush = new SolidBrush(Color.Yellow);
			blackPen = new Pen(Color.Black);
			greenPen = new Pen(Color.Green);
			selectedColor = new Pen(Color.Blue, 2f);

			// The buttons in the order OnMouseMove numbers them: rotate right, rotate left, zoom
			// in, zoom out, remove.
			rotateRightButtonBase = new Rectangle(0, 0, ToolbarButtonSize, ToolbarButtonSize);
			rotateLeftButtonBase = new Rectangle(ToolbarButtonSize, 0, ToolbarButtonSize, ToolbarButtonSize);
			zoomInButtonBase = new Rectangle(2 * ToolbarButtonSize, 0, ToolbarButtonSize, ToolbarButtonSize);
			zoomOutButtonBase = new Rectangle(3 * ToolbarButtonSize, 0, ToolbarButtonSize, ToolbarButtonSize);
			removeButtonBase = new Rectangle(4 * ToolbarButtonSize, 0, ToolbarButtonSize, ToolbarButtonSize);
			printFrameToolbar = CreatePrintFrameToolbar();
			printFrameToolbarRect = Rectangle.Empty;

			printFrameToolbarIndex = -1;
			printFrameToolbarButtonIndex = -1;
			draggedPhotoIndex = -1;
			draggingPhoto = false;
			currentPageIndex = 0;

			Dock = System.Windows.Forms.DockStyle.Fill;
			// Photo files dragged onto a frame (the working photo's thumbnail) are taken by
			// OnDragOver/OnDragDrop.
			AllowDrop = true;
			Visible = true;
			CalculateSizing();
		}

		/// <summary>
		/// Lays the paper out in the panel: the current page's sheet as large as fits inside the
		/// panel's margin, centred, and dpi the preview pixels per inch. A new back buffer of the
		/// panel's size is made and the page drawn into it.
		/// </summary>
		private void CalculateSizing()
		{
			if (Width <= 0 || Height <= 0)
				return;

			previewAreaInPixels = new Rectangle(Margin.Width, Margin.Height,
				Math.Max(1, Width - 2 * Margin.Width), Math.Max(1, Height - 2 * Margin.Height));
			pageMargins = new SizeF(0, 0);
			paperSizeInPixels = previewAreaInPixels;

			if (printJob != null && printJob.PageCount > 0 && currentPageIndex < printJob.PageCount)
			{
				SizeF paper = GetCurrentPage().pageLayout.PaperSize;
				dpi = Math.Min(previewAreaInPixels.Width / paper.Width, previewAreaInPixels.Height / paper.Height);
				int width = (int)(paper.Width * dpi);
				int height = (int)(paper.Height * dpi);
				paperSizeInPixels = new Rectangle(
					previewAreaInPixels.X + (previewAreaInPixels.Width - width) / 2,
					previewAreaInPixels.Y + (previewAreaInPixels.Height - height) / 2,
					width, height);
			}

			BackgroundBuffer = new Bitmap(Width, Height);
			using (Graphics g = Graphics.FromImage(BackgroundBuffer))
			{
				g.Clear(BackColor);
			}
			if (printJob != null)
				DrawPrintPage();
		}

		/// <summary>
		/// The five toolbar buttons side by side: rotate right, rotate left, zoom in, zoom out and
		/// remove.
		/// </summary>
		private Bitmap CreatePrintFrameToolbar()
		{
			Bitmap toolbar = new Bitmap(5 * ToolbarButtonSize, ToolbarButtonSize);
			using (Graphics g = Graphics.FromImage(toolbar))
			using (Pen pen = new Pen(Color.Black, 2f))
			{
				g.SmoothingMode = SmoothingMode.AntiAlias;
				g.Clear(Color.WhiteSmoke);
				Rectangle[] buttons = new Rectangle[] { rotateRightButtonBase, rotateLeftButtonBase, zoomInButtonBase, zoomOutButtonBase, removeButtonBase };
				for (int i = 0; i < buttons.Length; i++)
				{
					Rectangle b = buttons[i];
					g.DrawRectangle(Pens.Gray, b.X, b.Y, b.Width - 1, b.Height - 1);
					b.Inflate(-5, -5);
					switch (i)
					{
						case 0:
							g.DrawArc(pen, b, 180, 270);
							g.DrawLine(pen, b.Right, b.Top + b.Height / 2, b.Right - 3, b.Top + b.Height / 2 - 3);
							break;
						case 1:
							g.DrawArc(pen, b, 90, 270);
							g.DrawLine(pen, b.Left, b.Top + b.Height / 2, b.Left + 3, b.Top + b.Height / 2 - 3);
							break;
						case 2:
							g.DrawLine(pen, b.Left, b.Top + b.Height / 2, b.Right, b.Top + b.Height / 2);
							g.DrawLine(pen, b.Left + b.Width / 2, b.Top, b.Left + b.Width / 2, b.Bottom);
							break;
						case 3:
							g.DrawLine(pen, b.Left, b.Top + b.Height / 2, b.Right, b.Top + b.Height / 2);
							break;
						case 4:
							g.DrawLine(pen, b.Left, b.Top, b.Right, b.Bottom);
							g.DrawLine(pen, b.Left, b.Bottom, b.Right, b.Top);
							break;
					}
				}
			}
			return toolbar;
		}
	}
}
