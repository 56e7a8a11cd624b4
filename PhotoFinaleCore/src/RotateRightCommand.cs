/*
 * Rotates the photo to the right as a simple operation with no settings, returning
 * ImageOperations.RotateRight of the given image.
 */
using System;

using LowLib;

namespace PhotoFinaleCore
{
	public class RotateRightCommand : SimpleOpCommand
	{
		public RotateRightCommand()
		{
			Name = "RotateRight";
			DisplayName = "Rotate Right";
            MenuName = "Rotate Right";

            SetViewerAvailability();
		}

		public override PhotoImage Action(PhotoImage photoImage)
		{
			return ImageOperations.RotateRight(photoImage);
		}
	}
}
