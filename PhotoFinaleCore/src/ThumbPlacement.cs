using System.Drawing;

namespace PhotoFinaleCore
{
	/// <summary>
	/// Where a thumbnail was drawn on the thumb panel: the image itself and the whole cell with
	/// its text.
	/// </summary>
	public class ThumbPlacement
	{
		public PhotoInfo photoInfo;
		public Rectangle imageRect;
		public Rectangle areaRect;

		public ThumbPlacement(PhotoInfo photoInfo, Rectangle imageRect, Rectangle areaRect)
		{
			this.photoInfo = photoInfo;
			this.imageRect = imageRect;
			this.areaRect = areaRect;
		}
	}
}
