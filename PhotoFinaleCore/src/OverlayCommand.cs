/*
 * Sets a frame overlay held in Overlay.Image and leaves the photo's pixels untouched. Do saves a
 * copy of the current overlay, loads the frame from OverlayFile and installs a copy of it. Undo
 * reinstalls a copy of the saved overlay, or none, and redo installs a copy of the loaded frame;
 * each returns the image it was given.
 */
using System.Drawing;

using LowLib;

namespace PhotoFinaleCore
{
	public class OverlayCommand : Command
	{
		protected string overlayFile;
		protected Bitmap overlayImage;

		/// <summary>
		/// The overlay in place before Do ran, or null if there was none; only undo uses it.
		/// </summary>
		protected Bitmap lastOverlayImage;

		public string OverlayFile
		{
			get { return overlayFile; }
			set { overlayFile = value; }
		}

		public OverlayCommand()
		{
			Name = "Overlay";
			DisplayName = "Add Photo Frame";
			MenuName = "&Add Photo Frame...";
			SetRetailAvailability();
			requiresSave = false;
		}

		public override PhotoImage GetUndoImage(PhotoImage modifiedImage)
		{
			if (lastOverlayImage != null)
			{
				Overlay.Image = new Bitmap(lastOverlayImage);
			}
			else
			{
				Overlay.Image = null;
			}
			// no changes have been done to the actual image, so return the modified image
			return modifiedImage;
		}
		public override PhotoImage GetRedoImage(PhotoImage unmodifiedImage)
		{
			if (overlayImage != null)
			{
				Overlay.Image = new Bitmap(overlayImage);
			}
			else
			{
				Overlay.Image = null;
			}
			// no changes have been done to the actual image, so return the original image
			return unmodifiedImage;
		}

		public PhotoImage Do(PhotoImage image)
		{
			if (Overlay.Image != null)
			{
				lastOverlayImage = new Bitmap(Overlay.Image);
			}
			else
			{
				lastOverlayImage = null;
			}
			
			CommandStack.Add(this);
			FireCommandBegin(DisplayName, false);
			overlayImage = (Bitmap)Image.FromFile(overlayFile);
			// Overlay.Image gets its own copy, so the command's overlayImage is still there for
			// redo.
			Overlay.Image = new Bitmap(overlayImage);
			FireCommandEnd();
			return image;
		}

		public override void Dispose()
		{
			if (lastOverlayImage != null)
			{
				lastOverlayImage.Dispose();
			}
			if (overlayImage != null)
			{
				overlayImage.Dispose();
			}
		}
	}
}
