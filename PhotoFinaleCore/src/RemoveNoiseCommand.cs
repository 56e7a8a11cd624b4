/*
 * Removes dust and scratches as a simple operation with no settings, returning
 * ImageOperations.RemoveNoise of the given image.
 */
using System;

using LowLib;

namespace PhotoFinaleCore
{
	public class RemoveNoiseCommand : SimpleOpCommand
	{
		public RemoveNoiseCommand()
		{
			Name = "RemoveNoise";
			DisplayName = "Remove Dust and Scratches";
			MenuName = "&Remove Dust and Scratches";
			SetBundleAvailability();
		}
		public override PhotoImage Action(PhotoImage photoImage)
		{
			return ImageOperations.RemoveNoise(photoImage);
		}
	}
}
