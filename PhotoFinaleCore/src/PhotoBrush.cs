using System;
using System.Drawing;
using System.Windows.Forms;
using LowLib;

namespace PhotoFinaleCore
{
	/// <summary>
	/// A brush that BrushTool drives over the viewer's image: StartStroke on mouse down, Draw at
	/// each image point of the stroke, EndStroke on mouse up. Between StartStroke and EndStroke
	/// Command holds the stroke's undo command, which BrushTool puts on the CommandStack.
	/// </summary>
	public abstract class PhotoBrush
	{
		protected Point dragStartLocation;
		protected Command command;

		public Point DragStartLocation
		{
			get { return dragStartLocation; }
			set { dragStartLocation = value; }
		}

		public Command Command
		{
			get { return command; }
		}

		public abstract void StartStroke(Point point, MouseEventArgs e, Keys keys);
		public abstract void Draw(Point point, MouseEventArgs e, Keys keys);

		/// <summary>The point is in control coordinates (BrushTool passes the mouse position).</summary>
		public virtual void EndStroke(Point point, MouseEventArgs e, Keys keys)
		{
			command = null;
		}

		/// <summary>The viewer shows another image instance (after undo or redo).</summary>
		public abstract void ImageChanged(PhotoImage image, bool newSize);
	}
}
