/*
 * Mirrors the photo as a simple operation with no settings, returning ImageOperations.Mirror of
 * the given image.
 */
using System;

using LowLib;

namespace PhotoFinaleCore
{
	public class MirrorCommand : SimpleOpCommand
	{
		public MirrorCommand()
		{
			Name = "Mirror";
			DisplayName = "Mirror";
			MenuName = "Mi&rror";
			SetViewerAvailability();
		}

		public override PhotoImage Action(PhotoImage photoImage)
		{
			return ImageOperations.Mirror(photoImage);
		}
	}
}
