using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace LowLib
{
	/// <summary>
	/// The low-level display surface behind PhotoFinaleCore.Viewer. It holds the shown PhotoImage
	/// (the same instance, which commands and the red-eye brush edit) and an off-screen buffer:
	/// StartDraw renders the visible part of the image into the buffer and hands out its HDC, so
	/// tools can draw on top; EndDraw puts the buffer on the window.
	/// </summary>
	public class Viewer : IDisposable
	{
		private PhotoImage image;
		private Bitmap buffer;
		private Graphics bufferGraphics;
		private IntPtr bufferHdc = IntPtr.Zero;
		private Size lastClientSize = Size.Empty;
		private Color backColor;

		public Viewer()
		{
		}

		public PhotoImage GetImage()
		{
			return image;
		}

		/// <summary>Shows this image from the next draw on; the image stays the caller's.</summary>
		public void SetImage(PhotoImage image)
		{
			this.image = image;
		}

		public void Clear()
		{
			image = null;
		}

		/// <summary>
		/// Renders the source rectangle (image pixels) scaled into the destination rectangle
		/// (control pixels) of the buffer, cleared to back, and returns the buffer's HDC. The dest
		/// rectangle is centred in the control, so the control is (2*dx+dw, 2*dy+dh) or the client
		/// size the last EndDraw found, whichever is larger.
		/// </summary>
		public IntPtr StartDraw(bool quick, int dx, int dy, int dw, int dh, int sx, int sy, int sw, int sh, Color back)
		{
			ReleaseBufferHdc();
			Size size = new Size(Math.Max(Math.Max(2 * dx + dw, lastClientSize.Width), 1), Math.Max(Math.Max(2 * dy + dh, lastClientSize.Height), 1));
			if (buffer == null || buffer.Size != size)
			{
				DisposeBuffer();
				buffer = new Bitmap(size.Width, size.Height, PixelFormat.Format32bppArgb);
				bufferGraphics = Graphics.FromImage(buffer);
			}
			backColor = back;
			Render(bufferGraphics, quick, new Rectangle(dx, dy, dw, dh), new Rectangle(sx, sy, sw, sh), back);
			bufferHdc = bufferGraphics.GetHdc();
			return bufferHdc;
		}

		/// <summary>Puts the buffer on the window; any part of the client it does not cover gets the back colour.</summary>
		public void EndDraw(IntPtr hwnd)
		{
			ReleaseBufferHdc();
			if (buffer == null) return;
			Control control = Control.FromHandle(hwnd);
			Graphics g = control != null ? control.CreateGraphics() : Graphics.FromHwnd(hwnd);
			try
			{
				if (control != null)
				{
					lastClientSize = control.ClientSize;
					if (lastClientSize.Width > buffer.Width || lastClientSize.Height > buffer.Height)
					{
						using (SolidBrush brush = new SolidBrush(backColor))
						{
							g.FillRectangle(brush, buffer.Width, 0, Math.Max(0, lastClientSize.Width - buffer.Width), lastClientSize.Height);
							g.FillRectangle(brush, 0, buffer.Height, buffer.Width, Math.Max(0, lastClientSize.Height - buffer.Height));
						}
					}
				}
				g.DrawImageUnscaled(buffer, 0, 0);
			}
			finally
			{
				g.Dispose();
			}
		}

		/// <summary>
		/// The same rendering into a new dw x dh bitmap, returned as a bitmap handle that the
		/// caller frees.
		/// </summary>
		public IntPtr GetBMPofViewerRegion(int dx, int dy, int dw, int dh, int sx, int sy, int sw, int sh, Color back)
		{
			using (Bitmap bitmap = new Bitmap(Math.Max(dw, 1), Math.Max(dh, 1), PixelFormat.Format32bppArgb))
			{
				using (Graphics g = Graphics.FromImage(bitmap))
				{
					Render(g, false, new Rectangle(0, 0, dw, dh), new Rectangle(sx, sy, sw, sh), back);
				}
				return bitmap.GetHbitmap();
			}
		}

		private void Render(Graphics g, bool quick, Rectangle dest, Rectangle source, Color back)
		{
			g.Clear(back);
			if (image == null || dest.Width <= 0 || dest.Height <= 0 || source.Width <= 0 || source.Height <= 0)
				return;
			g.InterpolationMode = quick ? InterpolationMode.NearestNeighbor : InterpolationMode.HighQualityBicubic;
			g.PixelOffsetMode = quick ? PixelOffsetMode.Half : PixelOffsetMode.HighQuality;
			using (ImageAttributes attributes = new ImageAttributes())
			{
				attributes.SetWrapMode(WrapMode.TileFlipXY);
				g.DrawImage(image.Bitmap, dest, source.X, source.Y, source.Width, source.Height, GraphicsUnit.Pixel, attributes);
			}
		}

		private void ReleaseBufferHdc()
		{
			if (bufferHdc != IntPtr.Zero)
			{
				bufferGraphics.ReleaseHdc(bufferHdc);
				bufferHdc = IntPtr.Zero;
			}
		}

		private void DisposeBuffer()
		{
			ReleaseBufferHdc();
			if (bufferGraphics != null)
			{
				bufferGraphics.Dispose();
				bufferGraphics = null;
			}
			if (buffer != null)
			{
				buffer.Dispose();
				buffer = null;
			}
		}

		/// <summary>Frees the buffer; the image belongs to the owning PhotoFinaleCore.Viewer.</summary>
		public void Dispose()
		{
			DisposeBuffer();
		}
	}
}
