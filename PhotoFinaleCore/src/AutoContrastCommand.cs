/*
 * Adds an automatic light correction as a simple operation with no settings; Action returns
 * ImageOperations.AutoContrast of the given photo.
 */
using System;

using LowLib;

namespace PhotoFinaleCore
{
	public class AutoContrastCommand : SimpleOpCommand
	{
		
		public AutoContrastCommand()
		{
			Name = "AutoContrast";
			DisplayName = "Auto Light";
			MenuName = "&Auto Light...";
			SetViewerAvailability();
		}

		public override PhotoImage Action(PhotoImage photoImage)
		{
			return ImageOperations.AutoContrast(photoImage);
		}
	}
}
