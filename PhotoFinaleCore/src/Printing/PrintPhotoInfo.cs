using System.Drawing;

namespace PhotoFinaleCore
{
	/// <summary>
	/// A photo placed in a print frame. Zoom scales it inside the frame (1 fills the frame),
	/// Rotation is in degrees, and Offset moves it, in inches inside the photo.
	/// </summary>
	public class PrintPhotoInfo
	{
		private PhotoInfo photoInfo;
		private float zoom = 1.0f;
		private int rotation = 0;
		public PointF Offset = new PointF(0, 0);

		public PrintPhotoInfo()
		{
		}

		public PrintPhotoInfo(PhotoInfo photoInfo)
		{
			this.photoInfo = photoInfo;
		}

		public PhotoInfo PhotoInfo
		{
			get { return photoInfo; }
			set { photoInfo = value; }
		}

		public float Zoom
		{
			get { return zoom; }
			set { zoom = value; }
		}

		public int Rotation
		{
			get { return rotation; }
			set { rotation = value; }
		}
	}
}
