using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;

namespace LowLib
{
	/// <summary>
	/// The in-memory raster that the viewer shows and every edit command transforms. The pixels
	/// are held in one Format32bppArgb bitmap (on Mono, RotateFlip by 90/270 on 24bpp bitmaps
	/// crashes the process).
	/// </summary>
	public class PhotoImage : IDisposable
	{
		private Bitmap bitmap;
		private IntPtr hbitmap = IntPtr.Zero;

		/// <summary>Uncompressed 24bpp DIB size in bytes (set by To24bppDIB).</summary>
		public int imageSize;
		/// <summary>Length of the JPEG stream, set by JPeg.GetCompressedImage.</summary>
		public int imageSizeCompressed;

		/// <summary>Copies the bitmap behind the handle; the handle stays the caller's.</summary>
		public PhotoImage(IntPtr hbitmap)
		{
			using (Bitmap source = Image.FromHbitmap(hbitmap))
			{
				bitmap = ToArgb(source);
			}
			SetImageSize();
		}

		/// <summary>A blank canvas filled with a neutral colour.</summary>
		public PhotoImage(int width, int height)
		{
			bitmap = new Bitmap(width, height, PixelFormat.Format32bppArgb);
			using (Graphics g = Graphics.FromImage(bitmap))
			{
				g.Clear(Color.White);
			}
			SetImageSize();
		}

		/// <summary>An independent copy of the pixels.</summary>
		public PhotoImage(PhotoImage source) : this(source, 0, 0, source.Width, source.Height)
		{
		}

		/// <summary>A copy of a sub-rectangle, clipped to the source bounds.</summary>
		public PhotoImage(PhotoImage source, int x, int y, int width, int height)
		{
			Rectangle rect = Rectangle.Intersect(new Rectangle(x, y, width, height), new Rectangle(0, 0, source.Width, source.Height));
			bitmap = new Bitmap(Math.Max(rect.Width, 1), Math.Max(rect.Height, 1), PixelFormat.Format32bppArgb);
			if (rect.Width > 0 && rect.Height > 0)
				CopyPixels(source.bitmap, rect, bitmap, Point.Empty);
			SetImageSize();
		}

		/// <summary>Takes ownership of a bitmap, converting it to 32bppArgb if needed.</summary>
		internal PhotoImage(Bitmap source, bool takeOwnership)
		{
			if (source.PixelFormat == PixelFormat.Format32bppArgb && takeOwnership)
			{
				bitmap = source;
			}
			else
			{
				bitmap = ToArgb(source);
				if (takeOwnership)
					source.Dispose();
			}
			SetImageSize();
		}

		public int Width { get { return bitmap.Width; } }
		public int Height { get { return bitmap.Height; } }

		/// <summary>The pixels themselves (not a copy); call Changed after editing them.</summary>
		internal Bitmap Bitmap { get { return bitmap; } }

		/// <summary>The pixels were edited in place: the cached bitmap handle is out of date.</summary>
		internal void Changed()
		{
			FreeHBitmap();
		}

		/// <summary>
		/// A bitmap handle owned by this image: callers wrap it in Image.FromHbitmap (a copy) and
		/// never free it, so it is cached until the pixels change and freed in Dispose.
		/// </summary>
		public IntPtr GetHBitmap()
		{
			if (hbitmap == IntPtr.Zero)
				hbitmap = bitmap.GetHbitmap();
			return hbitmap;
		}

		/// <summary>A new copy of the pixels; the caller disposes it.</summary>
		public Bitmap GetImage()
		{
			return ToArgb(bitmap);
		}

		/// <summary>Copies src pixel for pixel to (x, y), clipped to this image.</summary>
		public void DrawImage(PhotoImage src, int x, int y)
		{
			Rectangle dest = Rectangle.Intersect(new Rectangle(x, y, src.Width, src.Height), new Rectangle(0, 0, Width, Height));
			if (dest.Width <= 0 || dest.Height <= 0) return;
			Rectangle from = new Rectangle(dest.X - x, dest.Y - y, dest.Width, dest.Height);
			CopyPixels(src.bitmap, from, bitmap, dest.Location);
			Changed();
		}

		/// <summary>
		/// Makes the image 24-bit for the JPEG-size estimate: alpha is flattened to opaque and
		/// imageSize becomes the 24bpp DIB size.
		/// </summary>
		public void To24bppDIB()
		{
			int[] pixels = GetPixels(bitmap);
			for (int i = 0; i < pixels.Length; i++)
				pixels[i] |= unchecked((int)0xFF000000);
			SetPixels(bitmap, pixels);
			Changed();
			SetImageSize();
		}

		private void SetImageSize()
		{
			imageSize = ((Width * 3 + 3) & ~3) * Height;
		}

		public void Dispose()
		{
			FreeHBitmap();
			if (bitmap != null)
			{
				bitmap.Dispose();
				bitmap = null;
			}
		}

		private void FreeHBitmap()
		{
			if (hbitmap == IntPtr.Zero) return;
			if (Environment.OSVersion.Platform == PlatformID.Win32NT)
				DeleteObject(hbitmap);
			else
				GdipDisposeImage(hbitmap);	// on libgdiplus the handle is a bitmap object
			hbitmap = IntPtr.Zero;
		}

		[DllImport("gdi32.dll", EntryPoint = "DeleteObject")]
		private static extern bool DeleteObject(IntPtr hObject);
		[DllImport("gdiplus.dll")]
		private static extern int GdipDisposeImage(IntPtr image);

		#region Pixel access
		/// <summary>A 32bppArgb copy of any bitmap.</summary>
		internal static Bitmap ToArgb(Image source)
		{
			Bitmap result = new Bitmap(source.Width, source.Height, PixelFormat.Format32bppArgb);
			if (source is Bitmap && ((Bitmap)source).PixelFormat == PixelFormat.Format32bppArgb)
			{
				SetPixels(result, GetPixels((Bitmap)source));
				return result;
			}
			using (Graphics g = Graphics.FromImage(result))
			{
				g.CompositingMode = CompositingMode.SourceCopy;
				g.InterpolationMode = InterpolationMode.NearestNeighbor;
				g.DrawImage(source, new Rectangle(0, 0, source.Width, source.Height), 0, 0, source.Width, source.Height, GraphicsUnit.Pixel);
			}
			return result;
		}

		/// <summary>All pixels as 0xAARRGGBB, row by row.</summary>
		internal static int[] GetPixels(Bitmap bmp)
		{
			int[] pixels = new int[bmp.Width * bmp.Height];
			BitmapData data = bmp.LockBits(new Rectangle(0, 0, bmp.Width, bmp.Height), ImageLockMode.ReadOnly, PixelFormat.Format32bppArgb);
			try
			{
				for (int y = 0; y < bmp.Height; y++)
					Marshal.Copy(new IntPtr(data.Scan0.ToInt64() + (long)y * data.Stride), pixels, y * bmp.Width, bmp.Width);
			}
			finally
			{
				bmp.UnlockBits(data);
			}
			return pixels;
		}

		internal static void SetPixels(Bitmap bmp, int[] pixels)
		{
			BitmapData data = bmp.LockBits(new Rectangle(0, 0, bmp.Width, bmp.Height), ImageLockMode.WriteOnly, PixelFormat.Format32bppArgb);
			try
			{
				for (int y = 0; y < bmp.Height; y++)
					Marshal.Copy(pixels, y * bmp.Width, new IntPtr(data.Scan0.ToInt64() + (long)y * data.Stride), bmp.Width);
			}
			finally
			{
				bmp.UnlockBits(data);
			}
		}

		/// <summary>Raw copy of a rectangle of 32bppArgb pixels, no blending or scaling.</summary>
		private static void CopyPixels(Bitmap src, Rectangle from, Bitmap dest, Point to)
		{
			WriteRect(dest, new Rectangle(to, from.Size), ReadRect(src, from));
		}

		// The whole bitmap is always locked: libgdiplus 6.1 also writes a locked sub-rectangle
		// with an x offset to the left edge of the bitmap.

		/// <summary>The pixels of a rectangle as 0xAARRGGBB, row by row.</summary>
		internal static int[] ReadRect(Bitmap bmp, Rectangle rect)
		{
			int[] pixels = new int[rect.Width * rect.Height];
			BitmapData data = bmp.LockBits(new Rectangle(0, 0, bmp.Width, bmp.Height), ImageLockMode.ReadOnly, PixelFormat.Format32bppArgb);
			try
			{
				for (int y = 0; y < rect.Height; y++)
					Marshal.Copy(new IntPtr(data.Scan0.ToInt64() + (long)(rect.Y + y) * data.Stride + rect.X * 4), pixels, y * rect.Width, rect.Width);
			}
			finally
			{
				bmp.UnlockBits(data);
			}
			return pixels;
		}

		internal static void WriteRect(Bitmap bmp, Rectangle rect, int[] pixels)
		{
			BitmapData data = bmp.LockBits(new Rectangle(0, 0, bmp.Width, bmp.Height), ImageLockMode.ReadWrite, PixelFormat.Format32bppArgb);
			try
			{
				for (int y = 0; y < rect.Height; y++)
					Marshal.Copy(pixels, y * rect.Width, new IntPtr(data.Scan0.ToInt64() + (long)(rect.Y + y) * data.Stride + rect.X * 4), rect.Width);
			}
			finally
			{
				bmp.UnlockBits(data);
			}
		}
		#endregion
	}
}
