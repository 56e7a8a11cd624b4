using System.Drawing;
using System.Windows.Forms;
using LowLib;

/*
	This file contains:
		Tool.cs
*/

namespace PhotoFinaleCore
{
	/// <summary>
	/// Base class for viewer tools. A mouse method returns true to consume the event, so later
	/// tools and the viewer's panning never see it.
	/// </summary>
	public abstract class Tool
	{
		protected bool toolIsActive = true;
		protected bool enabled = true;
		protected Viewer viewer;

		public Tool(Viewer viewer)
		{
			this.viewer = viewer;
		}

		public abstract bool MouseUp(MouseEventArgs e, Keys keys);

		public abstract bool MouseDown(MouseEventArgs e, Keys keys);

		public abstract bool MouseMove(MouseEventArgs e, Keys keys);

		public abstract void ImageChanged(PhotoImage photoImage, bool newSize);

		public abstract void Draw(System.Drawing.Graphics g);

		public abstract void Dispose();

		public virtual bool Enabled
		{
			get { return enabled; }
			set { enabled = value; }
		}

		// Clicking the tool will change the state of this: 
		// If visible will be false the tool will not be drawn or receive mouse notifications.
		public virtual bool Visible
		{
			// The viewer checks this only when drawing; it still passes mouse events to tools
			// whose Visible is false.
			get { return toolIsActive; }
			set { toolIsActive = value; }
		}

		public delegate void DrawToolEventHandler(bool immediate);

		public event DrawToolEventHandler DrawToolEvent;

		/// <summary>
		/// true makes the viewer draw at once; false only invalidates it and waits for the next
		/// paint.
		/// </summary>
		public void RequestDraw(bool immediate)
		{
			if (this.DrawToolEvent != null)
			{
				DrawToolEvent(immediate);
			}
		}
	}
}
