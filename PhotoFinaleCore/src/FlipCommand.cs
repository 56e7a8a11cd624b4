/*
 * Flips the photo as a simple operation with no settings, returning ImageOperations.Flip of the
 * given image.
 */
using System;

using LowLib;

namespace PhotoFinaleCore
{
	public class FlipCommand : SimpleOpCommand
	{
		public FlipCommand()
		{
			Name = "Flip";
			DisplayName = "Flip";
			MenuName = "&Flip";
			SetViewerAvailability();
		}

		public override PhotoImage Action(PhotoImage photoImage)
		{
			return ImageOperations.Flip(photoImage);
		}
	}
}
