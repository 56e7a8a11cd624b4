/*
 * Resizes the photo to the Resize size with bicubic resampling as a simple operation.
 */
using System;
using System.Drawing;

using LowLib;

namespace PhotoFinaleCore
{
	public class ResizeCommand : SimpleOpCommand
	{
		public ResizeCommand()
		{
			Name = "Resize";
			DisplayName = "Resize Photo";
			MenuName = "Re&size...";
			SetViewerAvailability();
		}

		/// <summary>
		/// Stays 0 by 0 until set, and is passed to ResizeBiCubic unchecked.
		/// </summary>
		private Size resize;
		public Size Resize
		{
			get { return resize; }
			set	{ resize = value; }
		}

		public override PhotoImage Action(PhotoImage photoImage)
		{
			return ImageOperations.ResizeBiCubic(photoImage, resize);
		}
	}
}
