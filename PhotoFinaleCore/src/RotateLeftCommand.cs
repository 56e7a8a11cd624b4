/*
 * Rotates the photo to the left as a simple operation with no settings, returning
 * ImageOperations.RotateLeft of the given image.
 */
using System;

using LowLib;

namespace PhotoFinaleCore
{
	public class RotateLeftCommand : SimpleOpCommand
	{
		public RotateLeftCommand()
		{
			Name = "RotateLeft";
			DisplayName = "Rotate Left";
            MenuName = "Rotate Left";

            SetViewerAvailability();
		}

		public override PhotoImage Action(PhotoImage photoImage)
		{
			return ImageOperations.RotateLeft(photoImage);
		}
	}
}
