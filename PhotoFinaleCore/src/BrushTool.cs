using System;
using System.Windows.Forms;
using System.Drawing;
using System.Reflection;
using LowLib;

namespace PhotoFinaleCore
{
	/// <summary>
	/// Tool to paint and erase using a \"paintbrush\"
	/// </summary>
	public class BrushTool : Tool
	{
		#region Member Variables
		protected Cursor crosshairs;
		protected Cursor crosshairsPress;

		protected bool bHaveMouse;

		protected System.Drawing.Point ptOriginal = new Point();
		protected System.Drawing.Point ptLast = new Point();

		protected PhotoBrush brush;
		#endregion

		#region Constructor
		/// <summary>
		/// BrushTool constructor
		/// </summary>
		/// <param name="viewer">Viewer</param>
		public BrushTool(Viewer viewer, PhotoBrush brush) : base( viewer)
		{
			this.brush = brush;

			if ( !BrinoVik.ControlSystem.DesignMode)
			{
				crosshairs = Utility.GetAssemblyCursor(Assembly.GetExecutingAssembly(), "PhotoFinaleCore.crosshairs.cur");
				crosshairsPress = Utility.GetAssemblyCursor(Assembly.GetExecutingAssembly(), "PhotoFinaleCore.crosshairspress.cur");
			}
			else
			{
				crosshairs = Cursors.Default;
				crosshairsPress = Cursors.Default;
			}
		}
		#endregion

		#region Events
		public delegate void StatusInfoChangedEventHandler(string status);
		public event StatusInfoChangedEventHandler StatusInfoChanged;
		#endregion

		#region Methods

		private void DisplayStatus()
		{
			if ( StatusInfoChanged != null)
			{
				// The status line shows both the image coordinates at the current zoom and the raw
				// screen position.
				PointF imagePoint = (PointF)viewer.GetImagePoint((PointF)Cursor.Position, viewer.Zoom);

				string strLocation, strMouse;
				strLocation = "   " + "Location (" + imagePoint.X + "," + imagePoint.Y + ")  ";
				strMouse = "   Mouse (" + Cursor.Position.X + "," + Cursor.Position.Y + ")  ";

				StatusInfoChanged(strLocation + strMouse);
			}
		}

		/// <summary>
		/// Nothing is drawn by the brush tool itself.
		/// </summary>
		/// <param name="g">Graphics device</param>
		public override void Draw(Graphics g)
		{
			// No drawing to be done normally-- unless we ever decide to implement
			// continuous brushing
		}

		/// <summary>
		/// Start painting/erasing/washing/etc
		/// </summary>
		/// <param name="e">MouseEventArgs</param>
		public override bool MouseDown(MouseEventArgs e, Keys keys)
		{
			if ( enabled)
			{
				Cursor.Current = crosshairsPress;

				bHaveMouse = true;
				PointF newLocation = new PointF(e.X, e.Y);
				ptLast = viewer.GetImagePoint(newLocation, viewer.Zoom);
				// DragStartLocation is set even when the press is off the image, where it holds
				// the -1 marker.
				brush.DragStartLocation = ptLast;

				// The brush fires once at the press point, so a click with no movement still
				// paints.
				if (ptLast.X != -1)
				{
					// start and fire the cursor at the new location just in case
					// they did not move the mouse first before mouse down
					brush.StartStroke(ptLast, e, keys);
					brush.Draw(ptLast, e, keys);

					RequestDraw(true);
				}

				return true;
			}

			return false;
		}

		/// <summary>
		/// Continue the brush stroke to the current mouse position
		/// </summary>
		/// <param name="e">MouseEventArgs</param>
		public override bool MouseMove(MouseEventArgs e, Keys keys)
		{
			// Move and up events are ignored while the tool is inactive. MouseDown checks enabled
			// instead.
			if ( !toolIsActive)
			{
				return false;
			}

			DisplayStatus();

			if ( bHaveMouse)
			{
				Point ptMouse = viewer.GetImagePoint(new PointF(e.X, e.Y), viewer.Zoom);

				// An X of -1 from GetImagePoint is treated as "no image point". Interpolation runs
				// only when both ends are on the image and differ, so width is never zero inside
				// DrawBrushedLine.
				if (ptLast.X != -1 && ptMouse.X != -1 && ptLast != ptMouse)
				{
					DrawBrushedLine(ptLast, ptMouse, e, keys);
				}
				// if the point we are currenlty on is the last point
				else if (ptMouse.X != -1)
				{
					brush.Draw(ptMouse, e, keys);
				}
				// ptLast is updated even when the mouse is off the image. A later move then starts
				// from that point rather than bridging across the gap.
				ptLast = ptMouse;
				Cursor.Current = crosshairsPress;
				RequestDraw(true);
			}
			else
			{
				Cursor.Current = crosshairs;
			}

			return true;
		}

		/// <summary>
		/// Linearlly interpolates between one point and another applying the
		/// brush at each step
		/// </summary>
		/// <param name="start">start point for interpolation</param>
		/// <param name="end">end point for interpolation</param>
		/// <param name="e">MouseEventArgs</param>
		private void DrawBrushedLine(Point start, Point end, MouseEventArgs e, Keys keys)
		{
			bool bXIsStep;				// y = mx + b line equation
			int xStep;

			int height;						//rise = y
			int width;						//run = x
			int  temp;
			double slope;					//steepness of a line increment (must be in form 0.%)

			height = end.Y - start.Y;
			width  = end.X - start.X;

			// determine how to draw the line, we always want to be incrementing by
			// a value of 1 while computing the other value, this will help with
			// steepness of the slopes being drawn
			if ( (int)Math.Abs(height) > (int)Math.Abs(width) )
			{
				// Swap the axes so that width is always the longer one. Each loop step then moves
				// exactly one pixel along the long axis, and steep strokes leave no gaps between
				// brush stamps.
				temp = height;
				height = width;
				width = temp;

				bXIsStep = true;
			}
			else
				bXIsStep = false;

			// The step sign follows the long axis so that the counter reaches width exactly and
			// the != test ends the loop.
			if (width < 0)
				xStep = -1;
			else
				xStep =  1;

			// calculate the step we need to take while drawing
			if ( width != 0)
				slope = ((double)height / (double)width);
			else
				slope = height;

			// Don't fire brush at the end point, it gets fired at the start
			// point at the beginning of the next segment

			if (bXIsStep)
			{
				// Y-major walk. The counter steps along Y and the X offset is y*slope. Because of
				// the earlier swap, slope here is run over rise.
				for ( int y = 0; y != width; y += xStep)
				{
					brush.Draw(new Point(
						start.X + (int)(y*slope),
						start.Y + y),
						e,
						keys);
				}
			}
			else
			{
				// X-major walk. For start (0,0) and end (4,2): width 4, height 2, slope 0.5, so
				// stamps land at (0,0), (1,0), (2,1) and (3,1). The cast truncates toward zero.
				for ( int x = 0; x != width; x += xStep)
				{
					brush.Draw(new Point(
						start.X + x,
						start.Y + (int)(x*slope)),
						e,
						keys);
				}
			}
		}


		/// <summary>
		/// End the brush stroke
		/// </summary>
		/// <param name="e">MouseEventArgs</param>
		public override bool MouseUp(MouseEventArgs e, Keys keys)
		{
			if ( !toolIsActive)
			{
				return false;
			}

			bHaveMouse = false;
			// The stroke's command goes on the undo stack before EndStroke is called.
			if ( brush.Command != null)
			{
				CommandStack.Add(brush.Command);
			}
			brush.EndStroke(new Point(e.X,e.Y), e, keys);
			RequestDraw(true);
			return true;
		}
		#endregion

		public override void ImageChanged(PhotoImage photoImage, bool newSize)
		{
			brush.ImageChanged(photoImage, newSize);
		}

		public override void Dispose()
		{
		}
	}
}
