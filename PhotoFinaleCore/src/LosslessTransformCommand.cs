/*
 * Rotates, flips or mirrors a photo by calling ImageOperations.LosslessTransform on the photo's
 * file rather than on an image in memory. Do stores the file and the transform, names the command
 * after the transform, pushes it onto CommandStack and applies it. Undo applies the inverse
 * transform and redo applies the same one, and each then loads the result from the file at
 * photoInfo's path. The image passed to either method is ignored.
 */
using LowLib;

namespace PhotoFinaleCore
{
	public class LosslessTransformCommand : Command
	{
		protected PhotoInfo photoInfo;
		protected Transform transform;

		public LosslessTransformCommand()
		{
			Name = "LosslessTransform";
			DisplayName = "Rotate, Flip, Mirror";
			SetViewerAvailability();
			requiresSave = false; // we don't need a save prompt
		}

		public override PhotoImage GetUndoImage(PhotoImage modifiedImage)
		{
			// Flip and Mirror undo themselves, and a left rotation is undone by a right one and
			// vice versa. Any other value applies nothing before the reload.
			switch (transform)
			{
				case Transform.Flip:
					ImageOperations.LosslessTransform(photoInfo, Transform.Flip);
					break;
				case Transform.Mirror:
					ImageOperations.LosslessTransform(photoInfo, Transform.Mirror);
					break;
				case Transform.RotateLeft:
					ImageOperations.LosslessTransform(photoInfo, Transform.RotateRight);
					break;
				case Transform.RotateRight:
					ImageOperations.LosslessTransform(photoInfo, Transform.RotateLeft);
					break;
			}
			PhotoImage image = JPeg.Load(photoInfo.FileInfo.FullName);
			return image;
		}
		public override PhotoImage GetRedoImage(PhotoImage unmodifiedImage)
		{
			ImageOperations.LosslessTransform(photoInfo, transform);
			PhotoImage image = JPeg.Load(photoInfo.FileInfo.FullName);
			return image;
		}

		/// <summary>
		/// Returns nothing, so callers read the transformed picture from the file. The names are
		/// set before Add so the stack shows the transform.
		/// </summary>
		public void Do(PhotoInfo photoInfo, Transform transform)
		{
			this.photoInfo = photoInfo;
			this.transform = transform;
			DisplayName = TransformString(transform);
			MenuName = TransformString(transform);
			CommandStack.Add(this);

			FireCommandBegin(DisplayName, false);
			ImageOperations.LosslessTransform(photoInfo, transform);
			FireCommandEnd();
		}
		
		/// <summary>
		/// Any value without a case gets the generic text "operate on".
		/// </summary>
		public static string TransformString(Transform transform)
		{
			string name;
			switch (transform)
			{
				case Transform.Flip:
					name = "Flip";
					break;
				case Transform.Mirror:
					name = "Mirror";
					break;
				case Transform.RotateLeft:
					name = "Rotate Left";
					break;
				case Transform.RotateRight:
					name = "Rotate Right";
					break;
				default:
					name = "operate on";
					break;
			}
			return name;
		}

		public override void Dispose()
		{
			// nothing to do here
		}
	}
}
