/*
 * Applies a hue, saturation, brightness and contrast adjustment to a photo as one simple
 * operation, passing the four values set through the properties straight to
 * ImageOperations.AdjustColor.
 */
using System;
using System.Drawing;

using LowLib;

namespace PhotoFinaleCore
{
	public class AdjustColorCommand : SimpleOpCommand
	{
		/// <summary>
		/// All four settings start at 0 and have no range check here.
		/// </summary>
		private int hue = 0;
		public int Hue
		{
			get { return hue; }
			set	{ hue = value; }
		}

		private int saturation = 0;
		public int Saturation
		{
			get { return saturation; }
			set	{ saturation = value; }
		}

		private int brightness = 0;
		public int Brightness
		{
			get { return brightness; }
			set	{ brightness = value; }
		}

		private int contrast = 0;
		public int Contrast
		{
			get { return contrast; }
			set	{ contrast = value; }
		}

		public AdjustColorCommand()
		{
			Name = "AdjustColor";
			DisplayName = "Adjust Photo Light and Color";
			MenuName = "&Light and Color...";
			SetBundleAvailability();
		}
		public override PhotoImage Action(PhotoImage photoImage)
		{
			return ImageOperations.AdjustColor(photoImage, hue, saturation, brightness, contrast);
		}
	}
}
