using System.Drawing;

namespace PhotoFinaleCore
{
	/// <summary>
	/// The photo frame laid over the viewer's photo. OverlayCommand sets and clears it, the
	/// Viewer draws it over the image, and null means no frame.
	/// </summary>
	public class Overlay
	{
		private Overlay()
		{
		}

		public static Bitmap Image;
	}
}
