/*
 * Gives the photo a sepia tone as a simple operation with no settings, returning
 * ImageOperations.Sepia of the given image.
 */
using System;

using LowLib;

namespace PhotoFinaleCore
{
	public class SepiaCommand : SimpleOpCommand
	{
		public SepiaCommand()
		{
			Name = "Sepia";
			DisplayName = "Sepia Tone Effect (old fashioned appearance)";
			MenuName = "&Sepia Tone";
			SetBundleAvailability();
		}
		public override PhotoImage Action(PhotoImage photoImage)
		{
			return ImageOperations.Sepia(photoImage);
		}
	}
}
