using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Threading;
using System.Windows.Forms;
using LowLib;

namespace PhotoFinaleCore
{
	//
	// This tool is used to draw selection rectangles on the viewer.
	// making a selection is the same as return a PhotoImage object that
	// contains the image data on the selected rectangle.
	//
	// this is the tools protocol:
	//
	// 1. Clients first set the tool's constraint. a constraint on (0,0) means no constraints 
	//    in the selection size.
	// 2. The tool becomes visible
	// 3. The tool waits for the user to draw a desired selection.
	// 4. pressing the ESC key turns the tool off.
	// 5. The owner of this tool still needs to call Visible=false after getting a valid selection.
	//    this allows the client plenty of time to get the selected image, or do whatever he wants.
	//
	public partial class SelectionTool : Tool
	{
		//
		// Sizing handle indexes.
		//
		private const int TopLeft = 0;
		private const int TopRight = 1;
		private const int BottomLeft = 2;
		private const int BottomRight = 3;
		private const int TopMiddle = 4;
		private const int BottomMiddle = 5;
		private const int MiddleRight = 6;
		private const int MiddleLeft = 7;
		private const int NoHandle = 8;

		//
		// How many handles are checked with and without a ratio constraint.
		//
		private const int AllSizeHandles = 8;
		private const int PrimarySizeHandles = 4;

		//
		// The type of functions used to report the current status info
		//
		public delegate void StatusInfoChangedEventHandler(string status);

		//
		// The events handlers subscribed to report the current status info.
		//
		public event StatusInfoChangedEventHandler StatusInfoChanged;

		//
		// FIELD INITIALIZERS
		//
		// The current rectangle, in the current TrvControl coordinates
		//
		private RectangleF selectionRect;

		//
		// The last size of the selection rectangle.
		// If somehow this size is bad, we can restore to this size
		// this situation is from MouseDown to a MouseUp that has very little movemnt (like a mouse click)
		//
		private SizeF lastSelectionSize;

		//
		// the size constraint (0,0) means no constraint
		//
		private SizeF constraint;

		//
		// Starting point for resizing.
		private Point dragStart = new Point(0, 0);

		//
		// The moving point, we save the last location of the mouse, so 
		//	we can track the movment.
		//
		private Point dragTracker = new Point(0, 0);

		//
		// The ratio of width/height, necessary to maintain
		// corner and or middle handles when resizing.
		//
		private float constraintRatio;

		//
		// Color of the lines in the selection rectangle.
		//
		private Color selectionColor;

		//
		// Font used to display information on a display of one PhotoFinale version or another.
		//
		private Font selectionFont;

		//
		// Brush used to paint the background of the selection rectangle.
		//
		private Brush selectionBrush;

		//
		// Brush used to paint the rectangles in the selection rectangle.
		//
		private Brush handleBrush;

		//
		// Brush used to paint the text in the selection rectangle.
		//
		private Brush textBrush;

		//
		// Pen used to paint the lines around the handles.
		//
		private Pen handlePen;

		//
		// Which handle is active when the user begind to size the selection.
		//
		private int currentHandle;

		//
		// The current offset for dash lines animation.
		//
		private float dashOffset;

		//
		// Current transparency for the animation
		//
		private int transparency;

		//
		// Timer for animation.
		//
		private System.Threading.Timer animationTimer;

		//
		// An array holding the sizing handles rectangles, for easy comparison
		// when the mouse moves.
		//
		private Rectangle[] handleRect;

		//
		// The text with the ratio for PhotoFinale v7.14.
		//
		private string ratioText;

		//
		// Counter used to refresh the ratio text.
		private int counter;

		//
		// Determines the different modes of operation of this tool (like move, resize etc.)
		//
		private SelectionMode mode;

		//
		// Determines if the handles are to be displayed
		//
		private bool handlesAreActive;

		//
		// Determines if we should display the selection ration, valid only when in PhotoFinale v7.14 compatibility mode.
		//
		private bool displaySelectionRatio;

		//
		// Member functions
		//
		public Rectangle SelectionArea
		{
			get
			{
				// The selection rectangle, no matter if it lies outside or not
				// it needs to be "fixed" from PointF to Point.
				// First, take the oposite rectangle point.
				PointF bottomRightPoint = new PointF(selectionRect.Right, selectionRect.Bottom);
				// Then, convert it to image coordinates.
				Point convertedBottomRightPoint = viewer.GetImagePoint(bottomRightPoint, viewer.Zoom);
				// We need to convert the corner point too.
				Point convertedLocation = viewer.GetImagePoint(selectionRect.Location, viewer.Zoom);
				// If the corner rectangle lies outside the image, then convertedLocation will be fixed to a valid one.
				// Then, calculate the proper rectangle size.
				Rectangle convertedSelection = new Rectangle(convertedLocation.X, convertedLocation.Y, convertedBottomRightPoint.X - convertedLocation.X, convertedBottomRightPoint.Y - convertedLocation.Y);
				// return the convertedSelection.
				return convertedSelection;
			}
		}

		// Gets or sets the size constraint; also updates the width/height ratio.
		// The ratio will always be 0 if there is no ratio.
		public SizeF Constraint
		{
			get
			{
				return constraint;
			}

			set
			{
				constraint = value;

				// the ratio is the the constraint width/height (will be 0 if there is no ratio).
				// we need to have this to avoid divitions by zero.
				if (constraint.Height != 0)
				{
					constraintRatio = constraint.Width / constraint.Height;
				}
				else
				{
					// no ratio, set this to 0.
					constraintRatio = 0.0f;
				}

			}
		}
		public bool DisplaySelectionRatio
		{
			get
			{
				return displaySelectionRatio;
			}

			set
			{
				displaySelectionRatio = value;
			}
		}

		public override bool Visible
		{
			get
			{
				return toolIsActive;
			}
			set
			{
				if (value == true)
				{
					// we are visible, (this is called from the dialog when we are shown
					// so we assume that there is no selection yet, and we need to draw one
					// in the middle of the viewer automatically.

					// start in floating state.
					toolIsActive = true;
					mode = SelectionMode.Floating;
					handlesAreActive = true;

					// the ratio text is the current ratio.
					ratioText = constraint.Width.ToString("######.##") + " x " + constraint.Height.ToString("######.##") + " ratio";

					// default selection, in the middle of the viewer.
					// new size is half viewer size
					SizeF newSize = new SizeF(viewer.Width / 2, viewer.Height / 2);

					// With a ratio, the height stays at half the viewer and the width follows it.
					// For example, a 600-pixel-high viewer with a 1.5 ratio gives a height of 300
					// and a width of 450. The cast truncates the width to whole pixels.
					if (constraintRatio != 0)
					{
						newSize.Width = (int)(constraintRatio * newSize.Height);
					}

					// new location is 1/4 of the viewer size ( so it is exactly in the middle)
					PointF newLocation = new Point(viewer.Width / 4, viewer.Height / 4);

					dragStart = Point.Round(newLocation);
					dragTracker = dragStart;
					selectionRect.Location = newLocation;
					selectionRect.Size = newSize;
					DisplayStatus();

					// Start the animation loop, to drat the dashed lines.
					StartTimer();
				}
				else
				{
					// no longer visible
					toolIsActive = false;

					// if the timer is still running, kill it.
					// this is absolutely required so that the closing dialog doesn't re-draw the selection rectangle.
					if (animationTimer != null)
					{
						// Stop further callbacks before disposing, so no tick fires RequestDraw
						// after the tool is hidden; then null the field so StartTimer can create a
						// fresh timer next time.
						animationTimer.Change(0, Timeout.Infinite);
						animationTimer.Dispose();
						animationTimer = null;
						// One last draw with toolIsActive false makes DrawSelectionRectangle paint
						// nothing, which clears the outline from the viewer.
						RequestDraw(false);
					}
				}
			}
		}

		private void DisplayStatus()
		{
			// only if we are visible and StatusInofChanged isn't null
			if (Visible && StatusInfoChanged != null)
			{
				Rectangle selection = SelectionArea;
				string sizeLocationInfo = "   Selected Area:  Location (" + selection.Left + "," + selection.Top + ")  Size (" + selection.Width + "," + selection.Height + ")";
				StatusInfoChanged(sizeLocationInfo);
			}
		}

		private void StartTimer()
		{
			if (animationTimer == null)
			{
				transparency = 255;
				TimerCallback callBack = new TimerCallback(AnimationTimer);
				// Due time 0 makes the first tick run at once, then every 100 ms. A timer that
				// already exists is reused, so a second call keeps a single timer.
				animationTimer = new System.Threading.Timer(callBack, null, 0, 100);
			}
		}

		public override void Draw(Graphics g)
		{
			DrawSelectionRectangle(g);
		}



		public override bool MouseDown(MouseEventArgs e, Keys keys)
		{
			// Abort drawing the selection rectangle if there is no active image.
			if (e.Button == MouseButtons.Left && enabled)
			{
				StartSelection(new Point(e.X, e.Y));
				return true;
			}
			return false;
		}

		public override bool MouseUp(MouseEventArgs e, Keys keys)
		{
			// sanity
			if (toolIsActive == false)
			{
				return false;
			}
			Point location = new Point(e.X, e.Y);

			// restore size if the new size is too small.
			if (selectionRect.Width < 5 && selectionRect.Height < 5)
			{
				selectionRect.Size = lastSelectionSize;
			}

			// in this state the selection is a floating one. we need to show the drag
			// handles, amd enable resizing while having the respect on the ratio, if there is one.
			mode = SelectionMode.Floating;
			handlesAreActive = true;

			// set the cursor to the sizing handle at this point
			Cursor.Current = SizingHandleCursor(location);

			return true;
		}


		// Use this method to begin drawing a selection rectangle.
		// EventArgs will contain the starting point for the selection.
		private void StartSelection(Point location)
		{
			currentHandle = SizingHandleAtPoint(location);

			// if the user down-clicks in the selection rectangle, record the drag offset point.
			// else, draw a new selection rectangle
			if (currentHandle != NoHandle)
			{
				// set the state to a resizing one.
				mode = SelectionMode.HandleResizing;

				// start being resized from this given handle location. (the opposite point)
				dragStart = SizingHandleAnchorPoint(currentHandle);
			}
			else if (selectionRect.Contains(location))
			{
				//
				// If the user clicks in the selection, the selection is being moved.
				//
				// set the state to a movement state.
				mode = SelectionMode.Moving;
				dragStart = location;
				dragTracker = location;
			}
			else
			{
				// stop floating.
				Visible = false;

				//
				// The user is redefining the selection rectangle.  Change anchor point.
				//

				// set the state to a resizing one.
				mode = SelectionMode.HandleResizing;

				// set the visible state to true (the selection can no longer be moved)
				toolIsActive = true;

				// hide the sizing handles
				handlesAreActive = false;

				// start being resized from this given handle location. (the opposite point)
				dragStart = location;
				dragTracker = location;

				// use the dragStart as the new location for the selection rectangle.
				selectionRect.Location = location;

				// record the size of the current selection rectangle.
				lastSelectionSize = selectionRect.Size;

				// start with a zero sized selection.
				selectionRect.Width = 1;
				selectionRect.Height = 1;

				// Start the animation loop, to drat the dashed lines.
				StartTimer();
			}


		}

		public void DrawSelectionRectangle(Graphics g)
		{
			if (toolIsActive == false)
			{
				return;
			}

			// Draw the selection rectangle ------------------------------------
			{
				Pen drawPen = GetSelectionPen(dashOffset, transparency);
				g.DrawRectangle(drawPen, Rectangle.Round(selectionRect));
				drawPen.Dispose();
			}

			// Draw the resizing handles ------------------------------
			if (handlesAreActive)
			{
				// create these pen and brush after teh sizingHandleSize is determined.
				handlePen = new Pen(Color.Yellow);
				handleBrush = new SolidBrush(Color.Green);

				// The handle style depends on the selection size: arrows when both sides are over
				// 55 pixels, larger squares when both are over 20, and the smallest squares
				// otherwise.
				if (selectionRect.Width > 55 && selectionRect.Height > 55)
				{
					DrawArrowHandles(g);
				}
				else if (selectionRect.Width > 20 && selectionRect.Height > 20)
				{
					DrawSquareHandles(g, 3);
				}
				else
				{
					DrawSquareHandles(g, 1);
				}

				handlePen.Dispose();
				handleBrush.Dispose();

			}


			// Draw the text ratio (v7.14 compatibility) ---------------------------
			if (displaySelectionRatio && constraintRatio != 0)
			{
				textBrush = new SolidBrush(Color.FromArgb(192, 192, 0));
				// The text is drawn 23 pixels above the selection's top edge, so it is outside the
				// rectangle.
				g.DrawString(ratioText, selectionFont, textBrush, selectionRect.X + 5, selectionRect.Y - 23);
				textBrush.Dispose();
			}

			counter++;
			// The counter is never reset, so after the sixth draw the ratio text is rebuilt on
			// every draw, with three decimals instead of the two used in the Visible setter.
			if (counter > 5)
			{
				if (constraintRatio != 0)
				{
					ratioText = constraint.Width.ToString("####.###") + " x " + constraint.Height.ToString("######.###") + " ratio";
				}
				else
				{
					ratioText = "";
				}
			}
		}

		// This method draws the dashed, moving lines in the 
		// selection rectangle, to attract the user attention.
		private void AnimationTimer(object state)
		{
			// increase the dash offset.
			dashOffset += 0.5f;
			if (dashOffset > 32)
			{
				dashOffset = 0;
			}

			// increase the alpha value, up to fully opaque
			transparency += 15; ;
			if (transparency > 255)
			{
				transparency = 255;
			}

			// if there is no new position, exit.
			if (toolIsActive == false)
			{
				return;
			}

			// draw the new selection.
			RequestDraw(false);
		}

		private void DrawArrow(Graphics g, Point[] arrow)
		{
			g.FillPolygon(handleBrush, arrow);
			g.DrawPolygon(handlePen, arrow);
		}

		private int SizingHandleAtPoint(Point location)
		{
			// With a ratio only the four corner handles can be picked. Index order matters: the
			// corners are 0 to 3, so the loop can stop at PrimarySizeHandles.
			int howMany;
			if (constraintRatio == 0)
			{
				howMany = AllSizeHandles;
			}
			else
			{
				howMany = PrimarySizeHandles;
			}

			for (int i = 0; i < howMany; i++)
			{
				// handleRect must hold at least howMany entries before any mouse press or mouse up
				// reaches this loop.
				if (handleRect[i].Contains(location))
				{
					return i;
				}
			}

			// NoHandle equals AllSizeHandles, so it can never match a real handle index.
			return NoHandle;
		}


		private Point SizingHandleAnchorPoint(int handle)
		{
			PointF anchor;

			switch (handle)
			{
				// Each handle anchors at the opposite corner. The middle handles use a corner on
				// the opposite edge, so the edge across from the handle stays fixed while
				// resizing.
				case TopLeft:
					anchor = new PointF(selectionRect.Right, selectionRect.Bottom);
					break;
				case TopRight:
					anchor = new PointF(selectionRect.Left, selectionRect.Bottom);
					break;
				case BottomLeft:
					anchor = new PointF(selectionRect.Right, selectionRect.Top);
					break;
				case BottomRight:
					anchor = new PointF(selectionRect.Left, selectionRect.Top);
					break;
				case MiddleLeft:
					anchor = new PointF(selectionRect.Right, selectionRect.Top);
					break;
				case MiddleRight:
					anchor = new PointF(selectionRect.Left, selectionRect.Top);
					break;
				case TopMiddle:
					anchor = new PointF(selectionRect.Left, selectionRect.Bottom);
					break;
				case BottomMiddle:
					anchor = new PointF(selectionRect.Left, selectionRect.Top);
					break;
				default:
					anchor = new PointF(selectionRect.Right, selectionRect.Bottom);
					break;
			}

			return Point.Round(anchor);
		}

		private Cursor SizingHandleCursor(Point location)
		{
			Cursor cursor;

			int handle = SizingHandleAtPoint(location);
			switch (handle)
			{
				case TopLeft:
					cursor = Cursors.SizeNWSE;
					break;
				case TopRight:
					cursor = Cursors.SizeNESW;
					break;
				case BottomLeft:
					cursor = Cursors.SizeNESW;
					break;
				case BottomRight:
					cursor = Cursors.SizeNWSE;
					break;
				case MiddleLeft:
					cursor = Cursors.SizeWE;
					break;
				case MiddleRight:
					cursor = Cursors.SizeWE;
					break;
				case TopMiddle:
					cursor = Cursors.SizeNS;
					break;
				case BottomMiddle:
					cursor = Cursors.SizeNS;
					break;
				default:
					if (selectionRect.Contains(location))
					{
						cursor = Cursors.SizeAll;
					}
					else
					{
						cursor = Cursors.Default;
					}
					break;
			}

			return cursor;
		}

		//
		//  Returns a pen used to draw the selection rectangle, based on the dash offset and the transparency set.
		private Pen GetSelectionPen(float dashOffset, int transparency)
		{
			// Select a color for the selection rectulgle.
			selectionColor = Color.Magenta;

			// Create a new pen with this color.
			Pen drawPen = new Pen(Color.FromArgb(transparency, selectionColor), 2f);

			// Set the new dash offset.
			drawPen.DashOffset = dashOffset;

			// And make the line dashed
			drawPen.DashStyle = DashStyle.Dash;

			// return this pen.
			return drawPen;
		}

		public override void ImageChanged(PhotoImage photoImage, bool newSize)
		{
			// ignore this
		}

		
		//
		// Dispose this tool, cleaning up some objects.
		//
		public override void Dispose()
		{
			// High Quality Zooming
			viewer.UseHighQuality = true;

			if (selectionFont != null)
			{
				selectionFont.Dispose();
			}

			if (selectionBrush != null)
			{
				selectionBrush.Dispose();
			}
		}
	}
}
