/*
 * Holds a saved tile image with its column and row in the grid used by GridRegionCommand.
 */
using LowLib;

namespace PhotoFinaleCore
{
	public class GridRegion
	{
		public PhotoImage Image;
		public int X;
		public int Y;

		public GridRegion(int x, int y, PhotoImage image)
		{
			X = x;
			Y = y;
			Image = image;
		}
	}
}
