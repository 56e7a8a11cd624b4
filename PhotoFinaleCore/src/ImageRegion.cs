/*
 * Pairs a saved image with the rectangle where region commands draw it back.
 */
using System.Drawing;

using LowLib;

namespace PhotoFinaleCore
{
	public class ImageRegion
	{
		public PhotoImage Image;
		public Rectangle Rect;

		public ImageRegion(Rectangle rect, PhotoImage image)
		{
			Rect = rect;
			Image = image;
		}
	}
}
