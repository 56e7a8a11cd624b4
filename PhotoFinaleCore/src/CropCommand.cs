/*
 * Crops the photo as a region command. Do records undo data, pushes the command onto CommandStack
 * and returns the cropped image. Undo rebuilds the full-size picture, and redo crops the
 * unmodified image again.
 */
using System.Drawing;

using LowLib;

namespace PhotoFinaleCore
{
	public class CropCommand : RegionCommand
	{
		public CropCommand()
		{
			Name = "Crop";
			DisplayName = "Crop Photo";
			MenuName = "&Crop...";
			SetViewerAvailability();
		}

		public override PhotoImage GetUndoImage(PhotoImage modifiedImage)
		{
			// The canvas has the pre-crop size. The cropped image goes back at the crop
			// rectangle's position, and each saved region is drawn at its own rectangle.
			PhotoImage image = new PhotoImage(originalImageSize.Width, originalImageSize.Height);
			image.DrawImage(modifiedImage, modifiedImageRect.X, modifiedImageRect.Y);

			for (int i = 0; i < undoImageRegionList.Count; i++)
			{
				ImageRegion imageRegion = (ImageRegion)undoImageRegionList[i];
				image.DrawImage(imageRegion.Image, imageRegion.Rect.X, imageRegion.Rect.Y);
			}

			return image;
		}

		public override PhotoImage GetRedoImage(PhotoImage unmodifiedImage)
		{
			return ImageOperations.Crop(unmodifiedImage, modifiedImageRect);
		}

		public PhotoImage Do(PhotoImage image, Rectangle cropRect)
		{
			// Undo data is recorded and the command is on the stack before the image changes.
			AddUndoRegion(cropRect, false, image);
			CommandStack.Add(this);
			FireCommandBegin(DisplayName, false);
			PhotoImage modifiedImage = ImageOperations.Crop(image, cropRect);
			FireCommandEnd();
			return modifiedImage;
		}
	}
}
