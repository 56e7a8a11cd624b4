using System;
using System.Collections;
using System.Drawing;

using LowLib;

namespace PhotoFinaleCore
{
	public abstract partial class RegionCommand
	{
		/// <summary>
		/// Records what undo needs before the image is changed inside rect: the image size, the
		/// rectangle, and copies of the image's pixels. With saveInside false the four strips
		/// around the rectangle are saved (what a crop throws away); with true, the rectangle
		/// itself.
		/// </summary>
		protected void AddUndoRegion(Rectangle rect, bool saveInside, PhotoImage image)
		{
			originalImageSize = new Size(image.Width, image.Height);
			modifiedImageRect = rect;
			undoImageRegionList = new ArrayList();
			redoImageRegionList = new ArrayList();

			Rectangle inside = Rectangle.Intersect(rect, new Rectangle(0, 0, image.Width, image.Height));
			if (saveInside)
			{
				AddRegion(undoImageRegionList, inside, image);
				return;
			}

			// Top and bottom strips span the full width; the side strips fill the rows between.
			AddRegion(undoImageRegionList, new Rectangle(0, 0, image.Width, inside.Top), image);
			AddRegion(undoImageRegionList, new Rectangle(0, inside.Bottom, image.Width, image.Height - inside.Bottom), image);
			AddRegion(undoImageRegionList, new Rectangle(0, inside.Top, inside.Left, inside.Height), image);
			AddRegion(undoImageRegionList, new Rectangle(inside.Right, inside.Top, image.Width - inside.Right, inside.Height), image);
		}

		private static void AddRegion(ArrayList regionList, Rectangle rect, PhotoImage image)
		{
			if (rect.Width <= 0 || rect.Height <= 0)
				return;
			regionList.Add(new ImageRegion(rect, new PhotoImage(image, rect.X, rect.Y, rect.Width, rect.Height)));
		}
	}
}
