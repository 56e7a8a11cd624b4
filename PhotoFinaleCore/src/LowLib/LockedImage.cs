using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;

namespace LowLib
{
	/// <summary>
	/// A bitmap locked for sequential pixel reading: GetPixelRowStart reads the pixel at (x, y),
	/// and each GetPixelRowNext the one to its right.
	/// </summary>
	public class LockedImage
	{
		private Bitmap bitmap;
		private BitmapData data;
		private IntPtr position;
		private int column;

		public LockedImage(Bitmap bitmap, bool readOnly)
		{
			this.bitmap = bitmap;
			data = bitmap.LockBits(new Rectangle(0, 0, bitmap.Width, bitmap.Height), readOnly ? ImageLockMode.ReadOnly : ImageLockMode.ReadWrite, PixelFormat.Format32bppArgb);
		}

		public Color GetPixelRowStart(int x, int y)
		{
			position = new IntPtr(data.Scan0.ToInt64() + (long)y * data.Stride + x * 4);
			column = x;
			return GetPixelRowNext();
		}

		/// <summary>Past the end of the row it returns Color.Empty.</summary>
		public Color GetPixelRowNext()
		{
			if (column >= bitmap.Width) return Color.Empty;
			column++;
			Color color = Color.FromArgb(Marshal.ReadInt32(position));
			position = new IntPtr(position.ToInt64() + 4);
			return color;
		}

		public void Unlock()
		{
			if (data != null)
			{
				bitmap.UnlockBits(data);
				data = null;
			}
		}
	}
}
