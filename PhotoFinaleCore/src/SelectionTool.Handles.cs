using System;
using System.Drawing;
using System.Windows.Forms;
using LowLib;

namespace PhotoFinaleCore
{
	public partial class SelectionTool
	{
		//
		// Length of the arrow handles' sides, in viewer pixels.
		//
		private const int ArrowSize = 10;

		//
		// Extra pixels around a drawn handle that still pick it.
		//
		private const int HandleGrabMargin = 2;

		//
		// The tool draws with the fast viewer drawing while it is in use; Dispose turns high
		// quality back on.
		//
		public SelectionTool(Viewer viewer) : base(viewer)
		{
			handleRect = new Rectangle[AllSizeHandles];
			selectionFont = new Font("Arial", 10f, FontStyle.Bold);
			selectionBrush = new SolidBrush(Color.FromArgb(32, Color.Magenta));
			mode = SelectionMode.Floating;
			viewer.UseHighQuality = false;
		}

		//
		// Floating: the cursor shows what a press would do. HandleResizing: the selection
		// spans from the anchor (dragStart) to the mouse, kept to the ratio when there is one;
		// a middle handle moves one side only. Moving: the selection follows the mouse.
		// The mouse is kept inside the viewer. Returns true while the tool is shown and enabled,
		// so the viewer neither pans nor changes the cursor.
		//
		public override bool MouseMove(MouseEventArgs e, Keys keys)
		{
			if (toolIsActive == false || enabled == false)
			{
				return false;
			}

			Point location = new Point(
				Math.Max(0, Math.Min(e.X, viewer.ClientSize.Width - 1)),
				Math.Max(0, Math.Min(e.Y, viewer.ClientSize.Height - 1)));

			if (e.Button != MouseButtons.Left || mode == SelectionMode.Floating)
			{
				Cursor.Current = SizingHandleCursor(location);
				return true;
			}

			if (mode == SelectionMode.Moving)
			{
				selectionRect.Offset(location.X - dragTracker.X, location.Y - dragTracker.Y);
				dragTracker = location;
			}
			else if (mode == SelectionMode.HandleResizing)
			{
				if (currentHandle == TopMiddle || currentHandle == BottomMiddle)
				{
					// The anchor is a corner on the opposite edge; only one side follows.
					selectionRect.Y = Math.Min(dragStart.Y, location.Y);
					selectionRect.Height = Math.Abs(location.Y - dragStart.Y);
				}
				else if (currentHandle == MiddleLeft || currentHandle == MiddleRight)
				{
					selectionRect.X = Math.Min(dragStart.X, location.X);
					selectionRect.Width = Math.Abs(location.X - dragStart.X);
				}
				else
				{
					float width = Math.Abs(location.X - dragStart.X);
					float height = Math.Abs(location.Y - dragStart.Y);
					if (constraintRatio != 0)
					{
						// The smaller side wins, so the selection never outgrows the mouse.
						if (height == 0 || width / height > constraintRatio)
						{
							width = height * constraintRatio;
						}
						else
						{
							height = width / constraintRatio;
						}
					}
					selectionRect.X = (location.X < dragStart.X) ? dragStart.X - width : dragStart.X;
					selectionRect.Y = (location.Y < dragStart.Y) ? dragStart.Y - height : dragStart.Y;
					selectionRect.Width = width;
					selectionRect.Height = height;
				}
			}

			DisplayStatus();
			RequestDraw(false);
			return true;
		}

		//
		// Draws an arrow at each corner and each side's middle, pointing out of the selection,
		// and records where each is for SizingHandleAtPoint.
		//
		private void DrawArrowHandles(Graphics g)
		{
			Rectangle r = Rectangle.Round(selectionRect);
			int midX = r.Left + r.Width / 2;
			int midY = r.Top + r.Height / 2;
			int half = ArrowSize / 2;

			Point[][] arrows = new Point[AllSizeHandles][];
			arrows[TopLeft] = new Point[] { new Point(r.Left, r.Top), new Point(r.Left + ArrowSize, r.Top), new Point(r.Left, r.Top + ArrowSize) };
			arrows[TopRight] = new Point[] { new Point(r.Right, r.Top), new Point(r.Right, r.Top + ArrowSize), new Point(r.Right - ArrowSize, r.Top) };
			arrows[BottomLeft] = new Point[] { new Point(r.Left, r.Bottom), new Point(r.Left, r.Bottom - ArrowSize), new Point(r.Left + ArrowSize, r.Bottom) };
			arrows[BottomRight] = new Point[] { new Point(r.Right, r.Bottom), new Point(r.Right - ArrowSize, r.Bottom), new Point(r.Right, r.Bottom - ArrowSize) };
			arrows[TopMiddle] = new Point[] { new Point(midX, r.Top), new Point(midX + half, r.Top + half + 2), new Point(midX - half, r.Top + half + 2) };
			arrows[BottomMiddle] = new Point[] { new Point(midX, r.Bottom), new Point(midX - half, r.Bottom - half - 2), new Point(midX + half, r.Bottom - half - 2) };
			arrows[MiddleRight] = new Point[] { new Point(r.Right, midY), new Point(r.Right - half - 2, midY + half), new Point(r.Right - half - 2, midY - half) };
			arrows[MiddleLeft] = new Point[] { new Point(r.Left, midY), new Point(r.Left + half + 2, midY - half), new Point(r.Left + half + 2, midY + half) };

			for (int i = 0; i < AllSizeHandles; i++)
			{
				DrawArrow(g, arrows[i]);
				handleRect[i] = BoundsOf(arrows[i]);
				handleRect[i].Inflate(HandleGrabMargin, HandleGrabMargin);
			}
		}

		//
		// Draws a square of 2 * size + 1 pixels on each corner and each side's middle, and records
		// where each is for SizingHandleAtPoint.
		//
		private void DrawSquareHandles(Graphics g, int size)
		{
			Rectangle r = Rectangle.Round(selectionRect);
			int midX = r.Left + r.Width / 2;
			int midY = r.Top + r.Height / 2;

			Point[] centers = new Point[AllSizeHandles];
			centers[TopLeft] = new Point(r.Left, r.Top);
			centers[TopRight] = new Point(r.Right, r.Top);
			centers[BottomLeft] = new Point(r.Left, r.Bottom);
			centers[BottomRight] = new Point(r.Right, r.Bottom);
			centers[TopMiddle] = new Point(midX, r.Top);
			centers[BottomMiddle] = new Point(midX, r.Bottom);
			centers[MiddleRight] = new Point(r.Right, midY);
			centers[MiddleLeft] = new Point(r.Left, midY);

			for (int i = 0; i < AllSizeHandles; i++)
			{
				Rectangle square = new Rectangle(centers[i].X - size, centers[i].Y - size, 2 * size + 1, 2 * size + 1);
				g.FillRectangle(handleBrush, square);
				g.DrawRectangle(handlePen, square);
				handleRect[i] = square;
				handleRect[i].Inflate(HandleGrabMargin, HandleGrabMargin);
			}
		}

		private static Rectangle BoundsOf(Point[] points)
		{
			int left = points[0].X, right = points[0].X, top = points[0].Y, bottom = points[0].Y;
			for (int i = 1; i < points.Length; i++)
			{
				left = Math.Min(left, points[i].X);
				right = Math.Max(right, points[i].X);
				top = Math.Min(top, points[i].Y);
				bottom = Math.Max(bottom, points[i].Y);
			}
			return Rectangle.FromLTRB(left, top, right + 1, bottom + 1);
		}
	}
}
