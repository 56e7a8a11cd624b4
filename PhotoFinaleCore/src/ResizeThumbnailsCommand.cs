/*
 * Names the thumbnail resizing capability; it has no menu text and no image operation.
 */
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;

namespace PhotoFinaleCore
{
	public class ResizeThumbnailsCommand : BaseCommand
	{
		public ResizeThumbnailsCommand()
		{
			Name = "ResizeThumbnails";
			DisplayName = "Resize Photo Thumbnails";
			SetViewerAvailability();
		}
	}
}
