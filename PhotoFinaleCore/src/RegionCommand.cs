/*
 * Base for commands whose undo keeps saved image regions with their rectangles, along with the
 * original image size and the rectangle of the modified image.
 */
using System.Drawing;
using System.Collections;

using LowLib;

namespace PhotoFinaleCore
{
	public abstract partial class RegionCommand : Command
	{
		protected ArrayList undoImageRegionList;
		protected ArrayList redoImageRegionList;

		protected Size originalImageSize;
		protected Rectangle modifiedImageRect;

		/// <summary>
		/// Disposes the image of each saved region in both lists, then empties them.
		/// </summary>
		public override void Dispose()
		{
			for (int i = 0; i < undoImageRegionList.Count; i++)
			{
				ImageRegion imageRegion = (ImageRegion)undoImageRegionList[i];
				imageRegion.Image.Dispose();
			}
			undoImageRegionList.Clear();

			for (int i = 0; i < redoImageRegionList.Count; i++)
			{
				ImageRegion imageRegion = (ImageRegion)redoImageRegionList[i];
				imageRegion.Image.Dispose();
			}
			redoImageRegionList.Clear();
		}
	}
}
