/*
 * Converts the photo to black and white as a simple operation with no settings, returning
 * ImageOperations.BlackAndWhite of the given image.
 */
using System;

using LowLib;

namespace PhotoFinaleCore
{
	public class GrayScaleCommand : SimpleOpCommand
	{
		public GrayScaleCommand()
		{
			Name = "GrayScale";
			DisplayName = "Convert Photo to Black and White";
			MenuName = "&Black and White";
			SetBundleAvailability();
		}
		public override PhotoImage Action(PhotoImage photoImage)
		{
			return ImageOperations.BlackAndWhite(photoImage);
		}
	}
}
