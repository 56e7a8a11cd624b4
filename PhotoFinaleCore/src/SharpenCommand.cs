/*
 * Sharpens the photo as a simple operation with no settings, returning ImageOperations.Sharpen of
 * the given image.
 */
using System;

using LowLib;

namespace PhotoFinaleCore
{
	public class SharpenCommand : SimpleOpCommand
	{
		public SharpenCommand()
		{
			Name = "Sharpen";
			DisplayName = "Sharpen Photo";
			MenuName = "S&harpen";
			SetBundleAvailability();
		}
		public override PhotoImage Action(PhotoImage photoImage)
		{
			return ImageOperations.Sharpen(photoImage);
		}
	}
}
