/*
 * Softens the photo's focus as a simple operation with no settings, returning
 * ImageOperations.SoftFocus of the given image.
 */
using System;

using LowLib;

namespace PhotoFinaleCore
{
	public class SoftFocusCommand : SimpleOpCommand
	{
		public SoftFocusCommand()
		{
			Name = "SoftFocus";
			DisplayName = "Soft Focus";
			MenuName = "Soft &Focus";
			SetBundleAvailability();
		}
		public override PhotoImage Action(PhotoImage photoImage)
		{
			return ImageOperations.SoftFocus(photoImage);
		}
	}
}
