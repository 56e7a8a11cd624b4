using System.Drawing;

namespace PhotoFinaleCore
{
	/// <summary>
	/// One frame of a page layout: where a photo goes on the paper, in inches from the paper's
	/// top left corner.
	/// </summary>
	public class PhotoPlacement
	{
		public RectangleF imageRect;

		public PhotoPlacement(RectangleF imageRect)
		{
			this.imageRect = imageRect;
		}
	}
}
