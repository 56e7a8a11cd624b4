using System;
using System.Drawing;
using System.Windows.Forms;
using LowLib;

namespace PhotoFinaleCore
{
	/// <summary>
	/// The red-eye brush. Each stamp recolours a disc of the live image: pixels whose red stands
	/// out more than the Strength allows get their red set to the mean of green and blue, and are
	/// darkened by Darkness (both 0..10). Shift blends with a soft edge; Ctrl brushes the original
	/// pixels back. The tiles a stroke touches are saved first in the stroke's RedEyeCommand.
	/// </summary>
	public class RedEyeBrush : PhotoBrush
	{
		private int strength;
		private int darkness;
		private PhotoImage original;
		private PhotoImage target;

		public RedEyeBrush(int strength, int darkness, PhotoImage original, PhotoImage target)
		{
			this.strength = strength;
			this.darkness = darkness;
			this.original = original;
			this.target = target;
		}

		public int Strength
		{
			set { strength = value; }
		}

		public int Darkness
		{
			set { darkness = value; }
		}

		/// <summary>Brush radius in image pixels: a few pixels, more on large photos.</summary>
		private int Radius
		{
			get { return Math.Max(3, Math.Max(target.Width, target.Height) / 300); }
		}

		public override void StartStroke(Point point, MouseEventArgs e, Keys keys)
		{
			command = new RedEyeCommand();
		}

		public override void Draw(Point point, MouseEventArgs e, Keys keys)
		{
			if (command == null) return;
			int r = Radius;
			int cx = Math.Min(Math.Max(point.X, 0), target.Width - 1);
			int cy = Math.Min(Math.Max(point.Y, 0), target.Height - 1);
			Rectangle area = Rectangle.Intersect(new Rectangle(cx - r, cy - r, 2 * r + 1, 2 * r + 1), new Rectangle(0, 0, target.Width, target.Height));

			((GridRegionCommand)command).AddUndoRegion(new Point(area.Left, area.Top), new Point(area.Right - 1, area.Bottom - 1), target);

			bool restore = (keys & Keys.Control) == Keys.Control;
			bool blend = (keys & Keys.Shift) == Keys.Shift;
			int[] pixels = PhotoImage.ReadRect(target.Bitmap, area);
			int[] originals = restore ? PhotoImage.ReadRect(original.Bitmap, area) : null;
			int threshold = 100 - strength * 9;
			double dark = 1.0 - darkness * 0.06;

			for (int y = area.Top; y < area.Bottom; y++)
			{
				for (int x = area.Left; x < area.Right; x++)
				{
					double distance = Math.Sqrt((x - cx) * (x - cx) + (y - cy) * (y - cy));
					if (distance > r) continue;
					int i = (y - area.Top) * area.Width + (x - area.Left);
					int p = pixels[i];
					int red = (p >> 16) & 0xFF, green = (p >> 8) & 0xFF, blue = p & 0xFF;
					int nr, ng, nb;
					if (restore)
					{
						int o = originals[i];
						nr = (o >> 16) & 0xFF; ng = (o >> 8) & 0xFF; nb = o & 0xFF;
					}
					else
					{
						if (red - (green + blue) / 2 <= threshold) continue;
						nr = (int)((green + blue) / 2 * dark);
						ng = (int)(green * dark);
						nb = (int)(blue * dark);
					}
					if (blend)
					{
						double w = 1.0 - distance / (r + 1);
						nr = (int)Math.Round(red + (nr - red) * w);
						ng = (int)Math.Round(green + (ng - green) * w);
						nb = (int)Math.Round(blue + (nb - blue) * w);
					}
					pixels[i] = (p & unchecked((int)0xFF000000)) | (nr << 16) | (ng << 8) | nb;
				}
			}
			PhotoImage.WriteRect(target.Bitmap, area, pixels);
			target.Changed();
		}

		public override void ImageChanged(PhotoImage image, bool newSize)
		{
			target = image;
			if (newSize)
			{
				if (original != null) original.Dispose();
				original = new PhotoImage(image);
			}
		}
	}
}
