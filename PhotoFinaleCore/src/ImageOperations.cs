using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using LowLib;

namespace PhotoFinaleCore
{
	/// <summary>
	/// The pixel operations behind the edit commands. Each PhotoImage operation returns a new
	/// image and leaves its input untouched, so the undo snapshot and the viewer's image stay
	/// valid. Pixels are read and written as 0xAARRGGBB ints through LockBits.
	/// The Bitmap-level Brightness, AdjustContrast and HueSaturation work in place and are shared
	/// with the light-and-colour preview, so the preview shows the same colours as the result.
	/// </summary>
	public class ImageOperations
	{
		#region Light and colour
		/// <summary>Adds percent * 2.55 to each channel (percent -100..100).</summary>
		public static void Brightness(Bitmap bitmap, int percent)
		{
			int offset = (int)Math.Round(percent * 2.55);
			byte[] lut = new byte[256];
			for (int i = 0; i < 256; i++)
				lut[i] = Clamp(i + offset);
			ApplyLookup(bitmap, lut);
		}

		/// <summary>Scales each channel around mid-grey by (100 + percent) / 100.</summary>
		public static void AdjustContrast(Bitmap bitmap, int percent)
		{
			double factor = (100 + percent) / 100.0;
			byte[] lut = new byte[256];
			for (int i = 0; i < 256; i++)
				lut[i] = Clamp((int)Math.Round((i - 128) * factor + 128));
			ApplyLookup(bitmap, lut);
		}

		/// <summary>
		/// Turns the hue by hue * 1.8 degrees and scales the saturation by 1 + saturation / 100
		/// (both -100..100), keeping each pixel's value (HSV).
		/// </summary>
		public static void HueSaturation(Bitmap bitmap, int hue, int saturation)
		{
			int[] pixels = PhotoImage.GetPixels(bitmap);
			double hueShift = hue * 1.8 / 60.0;	// in sixths of the colour circle
			double satScale = 1.0 + saturation / 100.0;
			for (int i = 0; i < pixels.Length; i++)
			{
				int p = pixels[i];
				int r = (p >> 16) & 0xFF, g = (p >> 8) & 0xFF, b = p & 0xFF;
				int max = Math.Max(r, Math.Max(g, b));
				int min = Math.Min(r, Math.Min(g, b));
				if (max == 0) continue;
				double delta = max - min;
				double h = 0;
				if (delta > 0)
				{
					if (max == r) h = (g - b) / delta;
					else if (max == g) h = 2 + (b - r) / delta;
					else h = 4 + (r - g) / delta;
				}
				h += hueShift;
				h = h - 6 * Math.Floor(h / 6);
				double s = Math.Min(1.0, delta / max * satScale);
				double v = max;
				int sector = (int)Math.Floor(h) % 6;
				double f = h - Math.Floor(h);
				double pv = v * (1 - s), qv = v * (1 - s * f), tv = v * (1 - s * (1 - f));
				double rr, gg, bb;
				switch (sector)
				{
					case 0: rr = v; gg = tv; bb = pv; break;
					case 1: rr = qv; gg = v; bb = pv; break;
					case 2: rr = pv; gg = v; bb = tv; break;
					case 3: rr = pv; gg = qv; bb = v; break;
					case 4: rr = tv; gg = pv; bb = v; break;
					default: rr = v; gg = pv; bb = qv; break;
				}
				pixels[i] = (p & unchecked((int)0xFF000000)) | (Clamp((int)Math.Round(rr)) << 16) | (Clamp((int)Math.Round(gg)) << 8) | Clamp((int)Math.Round(bb));
			}
			PhotoImage.SetPixels(bitmap, pixels);
		}

		/// <summary>
		/// Brightness, then contrast, then hue and saturation, each skipped when 0, as the
		/// light-and-colour preview applies them.
		/// </summary>
		public static PhotoImage AdjustColor(PhotoImage image, int hue, int saturation, int brightness, int contrast)
		{
			Bitmap bitmap = image.GetImage();
			if (brightness != 0)
				Brightness(bitmap, brightness);
			if (contrast != 0)
				AdjustContrast(bitmap, contrast);
			if (hue != 0 || saturation != 0)
				HueSaturation(bitmap, hue, saturation);
			return NewImage(bitmap);
		}

		/// <summary>
		/// "Auto Light": stretches each channel so that its darkest and lightest 0.5% of pixels
		/// reach 0 and 255.
		/// </summary>
		public static PhotoImage AutoContrast(PhotoImage image)
		{
			int[] pixels = GetPixels(image);
			int discard = (int)(pixels.Length * 0.005);
			byte[][] luts = new byte[3][];
			for (int channel = 0; channel < 3; channel++)
			{
				int shift = 16 - channel * 8;
				int[] histogram = new int[256];
				for (int i = 0; i < pixels.Length; i++)
					histogram[(pixels[i] >> shift) & 0xFF]++;
				int low = 0, count = 0;
				while (low < 255 && count + histogram[low] <= discard)
					count += histogram[low++];
				int high = 255;
				count = 0;
				while (high > 0 && count + histogram[high] <= discard)
					count += histogram[high--];
				byte[] lut = new byte[256];
				for (int i = 0; i < 256; i++)
					lut[i] = high > low ? Clamp((int)Math.Round((i - low) * 255.0 / (high - low))) : (byte)i;
				luts[channel] = lut;
			}
			for (int i = 0; i < pixels.Length; i++)
			{
				int p = pixels[i];
				pixels[i] = (p & unchecked((int)0xFF000000)) | (luts[0][(p >> 16) & 0xFF] << 16) | (luts[1][(p >> 8) & 0xFF] << 8) | luts[2][p & 0xFF];
			}
			return NewImage(image.Width, image.Height, pixels);
		}
		#endregion

		#region Rotate, flip, mirror, crop, resize
		/// <summary>90 degrees counter-clockwise.</summary>
		public static PhotoImage RotateLeft(PhotoImage image)
		{
			int w = image.Width, h = image.Height;
			int[] src = GetPixels(image);
			int[] dest = new int[src.Length];
			for (int y = 0; y < h; y++)
				for (int x = 0; x < w; x++)
					dest[(w - 1 - x) * h + y] = src[y * w + x];
			return NewImage(h, w, dest);
		}

		/// <summary>90 degrees clockwise.</summary>
		public static PhotoImage RotateRight(PhotoImage image)
		{
			int w = image.Width, h = image.Height;
			int[] src = GetPixels(image);
			int[] dest = new int[src.Length];
			for (int y = 0; y < h; y++)
				for (int x = 0; x < w; x++)
					dest[x * h + (h - 1 - y)] = src[y * w + x];
			return NewImage(h, w, dest);
		}

		/// <summary>Upside down (about the horizontal axis).</summary>
		public static PhotoImage Flip(PhotoImage image)
		{
			int w = image.Width, h = image.Height;
			int[] src = GetPixels(image);
			int[] dest = new int[src.Length];
			for (int y = 0; y < h; y++)
				Array.Copy(src, y * w, dest, (h - 1 - y) * w, w);
			return NewImage(w, h, dest);
		}

		/// <summary>Left to right (about the vertical axis).</summary>
		public static PhotoImage Mirror(PhotoImage image)
		{
			int w = image.Width, h = image.Height;
			int[] src = GetPixels(image);
			int[] dest = new int[src.Length];
			for (int y = 0; y < h; y++)
				for (int x = 0; x < w; x++)
					dest[y * w + (w - 1 - x)] = src[y * w + x];
			return NewImage(w, h, dest);
		}

		/// <summary>The part of the image inside rect (clipped to the image).</summary>
		public static PhotoImage Crop(PhotoImage image, Rectangle rect)
		{
			return new PhotoImage(image, rect.X, rect.Y, rect.Width, rect.Height);
		}

		/// <summary>High-quality bicubic resampling to the given size.</summary>
		public static PhotoImage ResizeBiCubic(PhotoImage image, Size size)
		{
			return NewImage(Resize(image.Bitmap, size));
		}
		#endregion

		#region Effects
		/// <summary>Luma (0.299 R + 0.587 G + 0.114 B) into all three channels.</summary>
		public static PhotoImage BlackAndWhite(PhotoImage image)
		{
			int[] pixels = GetPixels(image);
			for (int i = 0; i < pixels.Length; i++)
			{
				int p = pixels[i];
				int y = Clamp((int)Math.Round(0.299 * ((p >> 16) & 0xFF) + 0.587 * ((p >> 8) & 0xFF) + 0.114 * (p & 0xFF)));
				pixels[i] = (p & unchecked((int)0xFF000000)) | (y << 16) | (y << 8) | y;
			}
			return NewImage(image.Width, image.Height, pixels);
		}

		/// <summary>The standard sepia tone matrix.</summary>
		public static PhotoImage Sepia(PhotoImage image)
		{
			int[] pixels = GetPixels(image);
			for (int i = 0; i < pixels.Length; i++)
			{
				int p = pixels[i];
				int r = (p >> 16) & 0xFF, g = (p >> 8) & 0xFF, b = p & 0xFF;
				int nr = Clamp((int)Math.Round(0.393 * r + 0.769 * g + 0.189 * b));
				int ng = Clamp((int)Math.Round(0.349 * r + 0.686 * g + 0.168 * b));
				int nb = Clamp((int)Math.Round(0.272 * r + 0.534 * g + 0.131 * b));
				pixels[i] = (p & unchecked((int)0xFF000000)) | (nr << 16) | (ng << 8) | nb;
			}
			return NewImage(image.Width, image.Height, pixels);
		}

		/// <summary>3x3 sharpen kernel (5 in the centre, -1 at the four neighbours).</summary>
		public static PhotoImage Sharpen(PhotoImage image)
		{
			int w = image.Width, h = image.Height;
			int[] src = GetPixels(image);
			int[] dest = new int[src.Length];
			for (int y = 0; y < h; y++)
			{
				for (int x = 0; x < w; x++)
				{
					int c = src[y * w + x];
					int n = src[Math.Max(y - 1, 0) * w + x];
					int s = src[Math.Min(y + 1, h - 1) * w + x];
					int we = src[y * w + Math.Max(x - 1, 0)];
					int e = src[y * w + Math.Min(x + 1, w - 1)];
					int result = c & unchecked((int)0xFF000000);
					for (int shift = 0; shift <= 16; shift += 8)
					{
						int v = 5 * ((c >> shift) & 0xFF) - ((n >> shift) & 0xFF) - ((s >> shift) & 0xFF) - ((we >> shift) & 0xFF) - ((e >> shift) & 0xFF);
						result |= Clamp(v) << shift;
					}
					dest[y * w + x] = result;
				}
			}
			return NewImage(w, h, dest);
		}

		/// <summary>A glow: the image blended half and half with a Gaussian-blurred copy.</summary>
		public static PhotoImage SoftFocus(PhotoImage image)
		{
			int w = image.Width, h = image.Height;
			int[] src = GetPixels(image);
			int radius = Math.Max(2, Math.Min(w, h) / 200);
			double sigma = radius / 2.0;
			double[] kernel = new double[2 * radius + 1];
			double sum = 0;
			for (int i = -radius; i <= radius; i++)
				sum += kernel[i + radius] = Math.Exp(-i * i / (2 * sigma * sigma));
			for (int i = 0; i < kernel.Length; i++)
				kernel[i] /= sum;

			// separable blur, per channel, edges clamped
			double[][] blurred = new double[3][];
			for (int channel = 0; channel < 3; channel++)
			{
				int shift = 16 - channel * 8;
				double[] row = new double[src.Length];
				for (int y = 0; y < h; y++)
					for (int x = 0; x < w; x++)
					{
						double v = 0;
						for (int k = -radius; k <= radius; k++)
							v += kernel[k + radius] * ((src[y * w + Math.Min(Math.Max(x + k, 0), w - 1)] >> shift) & 0xFF);
						row[y * w + x] = v;
					}
				double[] col = new double[src.Length];
				for (int y = 0; y < h; y++)
					for (int x = 0; x < w; x++)
					{
						double v = 0;
						for (int k = -radius; k <= radius; k++)
							v += kernel[k + radius] * row[Math.Min(Math.Max(y + k, 0), h - 1) * w + x];
						col[y * w + x] = v;
					}
				blurred[channel] = col;
			}
			int[] dest = new int[src.Length];
			for (int i = 0; i < src.Length; i++)
			{
				int p = src[i];
				int result = p & unchecked((int)0xFF000000);
				for (int channel = 0; channel < 3; channel++)
				{
					int shift = 16 - channel * 8;
					result |= Clamp((int)Math.Round((((p >> shift) & 0xFF) + blurred[channel][i]) / 2)) << shift;
				}
				dest[i] = result;
			}
			return NewImage(w, h, dest);
		}

		/// <summary>"Remove Dust and Scratches": a 3x3 median filter per channel.</summary>
		public static PhotoImage RemoveNoise(PhotoImage image)
		{
			int w = image.Width, h = image.Height;
			int[] src = GetPixels(image);
			int[] dest = new int[src.Length];
			int[] window = new int[9];
			for (int y = 0; y < h; y++)
			{
				for (int x = 0; x < w; x++)
				{
					int result = src[y * w + x] & unchecked((int)0xFF000000);
					for (int shift = 0; shift <= 16; shift += 8)
					{
						int n = 0;
						for (int dy = -1; dy <= 1; dy++)
							for (int dx = -1; dx <= 1; dx++)
								window[n++] = (src[Math.Min(Math.Max(y + dy, 0), h - 1) * w + Math.Min(Math.Max(x + dx, 0), w - 1)] >> shift) & 0xFF;
						Array.Sort(window);
						result |= window[4] << shift;
					}
					dest[y * w + x] = result;
				}
			}
			return NewImage(w, h, dest);
		}
		#endregion

		#region Files
		/// <summary>
		/// Rotates, flips or mirrors the photo's file on disk and keeps its metadata. The pixels are
		/// decoded, transformed and written back in the file's own format; a JPEG is re-encoded at
		/// the quality its quantisation tables show and gets the original's APP/COM segments
		/// (EXIF, IPTC, ...) back, with the EXIF pixel dimensions swapped for a rotation.
		/// </summary>
		public static void LosslessTransform(PhotoInfo photoInfo, Transform transform)
		{
			string path = photoInfo.FileInfo.FullName;
			byte[] original = File.ReadAllBytes(path);
			PhotoImage image = JPeg.Load(original);
			PhotoImage transformed;
			switch (transform)
			{
				case Transform.RotateRight: transformed = RotateRight(image); break;
				case Transform.RotateLeft: transformed = RotateLeft(image); break;
				case Transform.Flip: transformed = Flip(image); break;
				default: transformed = Mirror(image); break;
			}
			image.Dispose();

			byte[] result;
			if (JPeg.IsJpeg(original))
			{
				bool rotated = transform == Transform.RotateLeft || transform == Transform.RotateRight;
				result = JPeg.Encode(transformed.Bitmap, JPeg.EstimateQuality(original), original, rotated);
			}
			else
			{
				ImageFormat format;
				using (Image probe = Image.FromStream(new MemoryStream(original)))
				{
					format = probe.RawFormat;
				}
				MemoryStream ms = new MemoryStream();
				transformed.Bitmap.Save(ms, format);
				result = ms.ToArray();
			}
			transformed.Dispose();

			File.WriteAllBytes(path, result);
			ImageCache.MarkAsDirty(photoInfo);
		}

		/// <summary>
		/// Writes the photo as a JPEG to targetFile, shrunk to fit inside maxSize with its aspect
		/// kept (never enlarged; a 0x0 size keeps the full image).
		/// </summary>
		public static void ConvertAndResize(PhotoInfo photoInfo, string targetFile, Size maxSize)
		{
			PhotoImage image = JPeg.Load(photoInfo.FileInfo.FullName);
			try
			{
				Bitmap bitmap = image.Bitmap;
				if (maxSize.Width > 0 && maxSize.Height > 0 && (image.Width > maxSize.Width || image.Height > maxSize.Height))
				{
					double scale = Math.Min((double)maxSize.Width / image.Width, (double)maxSize.Height / image.Height);
					Size size = new Size(Math.Max(1, (int)Math.Round(image.Width * scale)), Math.Max(1, (int)Math.Round(image.Height * scale)));
					bitmap = Resize(image.Bitmap, size);
				}
				File.WriteAllBytes(targetFile, JPeg.Encode(bitmap, 90, null, false));
				if (bitmap != image.Bitmap)
					bitmap.Dispose();
			}
			finally
			{
				image.Dispose();
			}
		}
		#endregion

		#region Helpers
		private static int[] GetPixels(PhotoImage image)
		{
			return PhotoImage.GetPixels(image.Bitmap);
		}

		private static PhotoImage NewImage(int width, int height, int[] pixels)
		{
			Bitmap bitmap = new Bitmap(width, height, PixelFormat.Format32bppArgb);
			PhotoImage.SetPixels(bitmap, pixels);
			return NewImage(bitmap);
		}

		private static PhotoImage NewImage(Bitmap bitmap)
		{
			return new PhotoImage(bitmap, true);
		}

		private static Bitmap Resize(Bitmap source, Size size)
		{
			Bitmap result = new Bitmap(size.Width, size.Height, PixelFormat.Format32bppArgb);
			using (Graphics g = Graphics.FromImage(result))
			using (ImageAttributes attributes = new ImageAttributes())
			{
				attributes.SetWrapMode(WrapMode.TileFlipXY);	// no dark halo at the edges
				g.CompositingMode = CompositingMode.SourceCopy;
				g.InterpolationMode = InterpolationMode.HighQualityBicubic;
				g.PixelOffsetMode = PixelOffsetMode.HighQuality;
				g.DrawImage(source, new Rectangle(0, 0, size.Width, size.Height), 0, 0, source.Width, source.Height, GraphicsUnit.Pixel, attributes);
			}
			return result;
		}

		private static void ApplyLookup(Bitmap bitmap, byte[] lut)
		{
			int[] pixels = PhotoImage.GetPixels(bitmap);
			for (int i = 0; i < pixels.Length; i++)
			{
				int p = pixels[i];
				pixels[i] = (p & unchecked((int)0xFF000000)) | (lut[(p >> 16) & 0xFF] << 16) | (lut[(p >> 8) & 0xFF] << 8) | lut[p & 0xFF];
			}
			PhotoImage.SetPixels(bitmap, pixels);
		}

		private static byte Clamp(int v)
		{
			return (byte)(v < 0 ? 0 : (v > 255 ? 255 : v));
		}
		#endregion
	}
}
