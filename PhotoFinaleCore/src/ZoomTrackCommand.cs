/*
 * Names the mouse-wheel zoom capability; it has no menu text and no image operation.
 */
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;

namespace PhotoFinaleCore
{
	public class ZoomTrackCommand : BaseCommand
	{
		public ZoomTrackCommand()
		{
			Name = "ZoomTrack";
			DisplayName = "Zoom in on a Focus Area Using the Mouse Wheel";
			SetBundleAvailability();
		}
	}
}
