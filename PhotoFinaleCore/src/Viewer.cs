/*
 * Displays a photo held by a LowLib.Viewer inside a scrollable panel, with zoom, fit-to-window,
 * mouse panning and pluggable tools. Two rectangles drive every draw: imageDisplayArea, the part
 * of the photo in image pixels, and viewerDisplayArea, where that part lands in control pixels.
 * Zoom and size changes update the scroll limits and scroll values, then VisibleAreaChanged
 * recomputes both rectangles. Scroll and pan changes only recompute the rectangles. DrawViewer
 * renders them through lowViewer's StartDraw and EndDraw. Mouse events go to the registered tools
 * first, in order, and only events that no tool claims start panning or raise RightClick.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;
using Microsoft.Win32;
using System.Collections;
using LowLib;
using BrinoVik;

namespace PhotoFinaleCore
{	
	public partial class Viewer : System.Windows.Forms.Panel
	{
		private const float HighQuality = 0.6f;
		private const int smallScrollIncrement = 1;
		private const int halfIncrement = 1;
		/// <summary>
		/// SetZoom clamps every requested zoom to the range between MinimumZoom and this value.
		/// </summary>
		private const float MaximumZoom = 30.0f;
		private const float MinimumZoom = 0.03f;

		private System.Drawing.Size originalPhotoSize; // size of the osmp file.
		private System.Drawing.RectangleF imageDisplayArea; // Area of image displayed in image coords
		private System.Drawing.RectangleF lastImageDisplayArea; 
		/// <summary>
		/// The rectangle in control pixels where the visible part of the image is drawn. It is
		/// narrower than the control and centered when the zoomed image is smaller than the
		/// control.
		/// </summary>
		private System.Drawing.RectangleF viewerDisplayArea;
		private System.Drawing.SizeF controlSize; // Size of user control
		private System.Drawing.SizeF zoomedSize = new SizeF(0,0); // Total Visible size after zoom

		private float visibleAreaX; // Visible Area rounded up
		private float visibleAreaY;

		private Point lastImageDisplayCenter = new Point(0, 0);

		/// <summary>
		/// DrawViewer passes quick as true to StartDraw when zoom is below this threshold and
		/// useHighQuality is set.
		/// </summary>
		private float qualityThreshold;
		private bool useHighQuality;
		private bool imageLoaded = false;
		private bool redrawEnabled = true;
		/// <summary>
		/// While false, scroll_ValueChanged ignores scrollbar changes, so several programmatic
		/// scroll updates lead to a single recompute and redraw.
		/// </summary>
		private bool scrollChangeEnabled = false;
		private bool disposePrevious = true;
		/// <summary>
		/// Held by DrawViewer from StartDraw through EndDraw so that two draws cannot interleave.
		/// </summary>
		private Mutex syncDrawingThreads = new Mutex();

		public LowLib.Viewer lowViewer = new LowLib.Viewer();

		/// <summary>
		/// Set by an unclaimed left-button press and cleared by an unclaimed mouse up.
		/// </summary>
		private bool panning = false;
		private Point panStartLocation = new Point(0,0);

		private float largeScrollChangeX;
		private float largeScrollChangeY;

		private System.Windows.Forms.HScrollBar hScroll;
		private System.Windows.Forms.VScrollBar vScroll;

		public delegate void ZoomChangedEventHandler(float zoom);
		public delegate void StatusInfoChangedEventHandler(string status);
		public delegate void RightClickEventHandler(MouseEventArgs e);

		public event ZoomChangedEventHandler ZoomChanged;
		public event StatusInfoChangedEventHandler StatusInfoChanged;
		public event RightClickEventHandler RightClick;


		public bool ImageLoaded { get { return imageLoaded;} }
		public bool UseHighQuality { set { useHighQuality = value; } get { return useHighQuality; } }

		/// <summary>
		/// Each call builds a new Bitmap from the current photo.
		/// </summary>
		public Bitmap Image
		{
			get 
			{
				LowLib.PhotoImage photoImage = lowViewer.GetImage();
				Bitmap image = Bitmap.FromHbitmap(photoImage.GetHBitmap());

				return image;
			}
		}

		public bool DisposePrevious { get { return disposePrevious; } set { disposePrevious = value; } }
		public LowLib.PhotoImage PhotoImage { get { return lowViewer.GetImage(); } }

		public void LoadImage(IntPtr bitmap)
		{
			LowLib.PhotoImage photoImage = new LowLib.PhotoImage(bitmap);
			LoadImage(photoImage);
		}

		/// <summary>
		/// A load failure is logged and shown in a message box instead of being thrown to the
		/// caller.
		/// </summary>
		public void LoadImage(string path)
		{
			try
			{
				LowLib.PhotoImage photoImage = Utility.LoadPhotoImage(path);
				LoadImage(photoImage);
			}
			catch (Exception exp)
			{
				Log.Exception(exp);
				MessageBox.Show(this, exp.Message, Application.ProductName);
			}
		}
		
		public System.Drawing.Size ImageSize { get { return originalPhotoSize; } }

		/// <summary>
		/// Renders the currently visible region with the same two rectangles DrawViewer uses.
		/// FromHbitmap makes its own copy, so the GDI handle is deleted right after.
		/// </summary>
		public System.Drawing.Image ScaledImage
		{
			get
			{
				// ... Get the viewer's visible region as an hbitmap
				IntPtr hbitmap = lowViewer.GetBMPofViewerRegion((int)viewerDisplayArea.X, (int)viewerDisplayArea.Y, (int)viewerDisplayArea.Width, (int)viewerDisplayArea.Height, 
																(int)imageDisplayArea.X, (int)imageDisplayArea.Y, (int)imageDisplayArea.Width, (int)imageDisplayArea.Height,
																this.BackColor);

				Bitmap image = Bitmap.FromHbitmap(hbitmap);
				Win32.DeleteObject(hbitmap);
				return image;
			}
		}

		private float zoom;
		/// <summary>
		/// Setting this keeps the view centered on the image point that was at its center before
		/// the change.
		/// </summary>
		public float Zoom
		{
			get { return zoom; }

			set { SetZoom(value, true, ScrollPosition.CenterAroundLastRegion); }
		}

		/// <summary>
		/// Setting this centers the view on the image point under the mouse cursor.
		/// </summary>
		public float ZoomAuto
		{
			get { return zoom; }

			set { SetZoom(value, true, ScrollPosition.CenterAroundMousePosition); }
		}

		/// <summary>
		/// The zoom at which the whole photo fits the client area, taken from the fitted width. For
		/// example, a fitted width of 800 for a photo 1600 wide gives 0.5.
		/// </summary>
		public float ZoomFit
		{
			get 
			{ 
				Size result = Utility.FitRectangleWithAspectRatio(base.ClientSize, originalPhotoSize);
				float resizedWidth = result.Width;
				float zoom = resizedWidth/originalPhotoSize.Width;
				return zoom;
			}
		}

		/// <summary>
		/// The zoom before the latest change. SetScrollValues uses it to map the cursor to an image
		/// point, because the display rectangles still reflect the old zoom at that moment.
		/// </summary>
		private float lastZoom;

		/// <summary>
		/// A zoom of 0 marks the first call; lastZoom then takes the new value because there is no
		/// earlier one. Auto becomes CenterAroundLastRegion. NoChange follows the mouse when
		/// zooming in and keeps the last region when zooming out. VisibleAreaChanged calls this
		/// with updateDisplay false, which keeps the two methods from calling each other endlessly.
		/// </summary>
		private void SetZoom(float newZoom, bool updateDisplay, ScrollPosition scrollPosition)
		{
			bool firstZoom;

			if (zoom == 0)
				firstZoom = true;
			else
				firstZoom = false;

			newZoom = Math.Max(newZoom, MinimumZoom);
			newZoom = Math.Min(newZoom, MaximumZoom);
			// The value is compared after clamping, so asking for 50 while already at 30 changes
			// nothing and raises no event.
			if (zoom == newZoom)
				return;

			if (firstZoom)
				lastZoom = newZoom;
			else
				lastZoom = zoom;

			if (scrollPosition == ScrollPosition.Auto)
			{
				scrollPosition = ScrollPosition.CenterAroundLastRegion;
			}
			else if (scrollPosition == ScrollPosition.NoChange)
			{
				if (zoom < newZoom)
					scrollPosition = ScrollPosition.CenterAroundMousePosition;
				else
					scrollPosition = ScrollPosition.CenterAroundLastRegion;
			}

			zoom = newZoom;

			lastImageDisplayArea = imageDisplayArea;
			// The center of the current visible area in image pixels. For example, X 100 and Width
			// 400 give 300. A center of 0 falls back to the middle of the photo.
			lastImageDisplayCenter.X = (int)((imageDisplayArea.X + imageDisplayArea.Width / 2));
			lastImageDisplayCenter.Y = (int)((imageDisplayArea.Y + imageDisplayArea.Height / 2));

			if (lastImageDisplayCenter.X == 0)
				lastImageDisplayCenter.X = originalPhotoSize.Width/2;
			if (lastImageDisplayCenter.Y == 0)
				lastImageDisplayCenter.Y = originalPhotoSize.Height/2;

			if (updateDisplay)
			{
				// The order matters: scroll values are clamped against limits set first, and
				// VisibleAreaChanged reads the new scroll values.
				ScrollLimitsChanged();
				SetScrollValues(scrollPosition);
				VisibleAreaChanged();
				DrawViewer();
			}
			if (ZoomChanged != null)
				ZoomChanged(zoom);	
		}


		private ViewerZoomMode zoomMode;

		/// <summary>
		/// Any mode except NoFitAdjustment triggers a full relayout and redraw.
		/// </summary>
		public ViewerZoomMode ZoomMode
		{
			set
			{
				zoomMode = value;
				if(zoomMode != ViewerZoomMode.NoFitAdjustment) 
				{
					ScrollLimitsChanged();
					SetScrollValues(ScrollPosition.CenterAroundLastRegion);
					VisibleAreaChanged();
					DrawViewer();
				}
			}
			get { return zoomMode; }
		}

		private void SetScrollValues(ScrollPosition newScrollPosition)
		{
			// Nothing is done in fit mode, or when the control or the photo has a zero size.
			if( ViewerIsTooSmall() || zoomMode == ViewerZoomMode.FitToViewer	)  return;

			// Turning scroll handling off stops each Value assignment from redrawing. Turning it
			// back on at the end performs one recompute and redraw through the ScrollChangeEnabled
			// setter.
			ScrollChangeEnabled = false;
			float newValue = 0;
			Point clientPoint = PointToClient(System.Windows.Forms.Cursor.Position);
			Point imagePoint = GetImagePoint(clientPoint, lastZoom);

			// Only an axis on which the zoomed image exceeds the control gets a new scroll value.
			if (zoomedSize.Width > base.ClientSize.Width)
			{
				if (newScrollPosition == ScrollPosition.CenterAroundMousePosition)
				{
					float diff = imagePoint.X - (visibleAreaX / 2);
					diff = Math.Max(0, zoom * diff);
					diff = Math.Min(diff, hScroll.Maximum - largeScrollChangeX);
					newValue = (int)diff;
				}
				else if (newScrollPosition == ScrollPosition.CenterAroundLastRegion)
				{
					// Dividing by 1/zoom multiplies by zoom. With a center of 500, visibleAreaX of
					// 400 and zoom 2, the value is (500-200)*2 = 600, then clamped to the
					// scrollable range.
					newValue = (lastImageDisplayCenter.X - visibleAreaX / 2) / (1.0f/zoom);
					newValue = Math.Max(0, newValue);
					newValue = Math.Min(newValue, hScroll.Maximum - largeScrollChangeX);
				}
				else if (newScrollPosition == ScrollPosition.CenterInViewer)
				{
					// Puts the scrollbar in the middle of its range, using integer division.
					newValue = hScroll.Maximum/2 - hScroll.LargeChange/2;
					newValue = Math.Max(0, newValue);
					newValue = Math.Min(newValue, hScroll.Maximum - largeScrollChangeX);
				}
				hScroll.Value = (int)newValue;
			}
			if (zoomedSize.Height > base.Height)
			{
				if (newScrollPosition == ScrollPosition.CenterAroundMousePosition)
				{
					float diff = imagePoint.Y - (visibleAreaY / 2);
					diff = Math.Max(0, zoom * diff);
					diff = Math.Min(diff, vScroll.Maximum - largeScrollChangeY);
					newValue = (int)diff;
				}
				else if (newScrollPosition == ScrollPosition.CenterAroundLastRegion)
				{
					newValue = (lastImageDisplayCenter.Y - visibleAreaY / 2) / (1.0f/zoom);
					newValue = Math.Max(0, newValue);
					newValue = Math.Min(newValue, vScroll.Maximum - largeScrollChangeY);
				}
				else if (newScrollPosition == ScrollPosition.CenterInViewer)
				{
					newValue = vScroll.Maximum/2 - vScroll.LargeChange/2;
					newValue = Math.Max(0, newValue);
					newValue = Math.Min(newValue, vScroll.Maximum - largeScrollChangeY);
				}
				vScroll.Value = (int)newValue;
			}
            ScrollChangeEnabled = true;			
		}

		/// <summary>
		/// Fit mode shows the whole photo at its fitted size, centered, and stores the resulting
		/// zoom without redrawing. Otherwise each axis is handled on its own. When the zoomed image
		/// is larger than the control, it fills the control and shows a slice starting at scroll
		/// value / zoom, rounded up: hScroll 600 at zoom 2 gives X 300. When it is smaller, the
		/// whole image is centered: a control 800 wide and an image zoomed to 600 give X 100.
		/// </summary>
		private void VisibleAreaChanged()
		{
			if (ViewerIsTooSmall()) return;
			if (zoomMode == ViewerZoomMode.FitToViewer)
			{
				Size resizedSize = Utility.FitRectangleWithAspectRatio(this.ClientSize, originalPhotoSize);
				SizeF resizedSizeF = resizedSize;
				viewerDisplayArea.Size = resizedSizeF;
				viewerDisplayArea.Location = CenterRect(this.ClientSize, viewerDisplayArea.Size);
				imageDisplayArea.Location = new Point(0,0);
				imageDisplayArea.Size = originalPhotoSize;
				SetZoom(viewerDisplayArea.Width/originalPhotoSize.Width, false, ScrollPosition.Auto);
			}
			if (zoomMode != ViewerZoomMode.FitToViewer)
			{
				if (zoomedSize.Width >= controlSize.Width)
				{
					viewerDisplayArea.X = 0;
					viewerDisplayArea.Width = controlSize.Width;
					imageDisplayArea.X = (int)Math.Ceiling(hScroll.Value * (1.0f/zoom));
					imageDisplayArea.Width = visibleAreaX;
				}
				else
				{
					viewerDisplayArea.X = (controlSize.Width - zoomedSize.Width)/2;
					viewerDisplayArea.Width = zoomedSize.Width;
					imageDisplayArea.X = 0;
					imageDisplayArea.Width = originalPhotoSize.Width;
				}
				if (zoomedSize.Height >= this.ClientSize.Height)
				{
					viewerDisplayArea.Y = 0;
					viewerDisplayArea.Height = controlSize.Height;
					imageDisplayArea.Y = (int)Math.Ceiling(vScroll.Value * (1.0f/zoom));
					imageDisplayArea.Height = visibleAreaY;
				}
				else
				{
					viewerDisplayArea.Y = (Height - zoomedSize.Height)/2;
					viewerDisplayArea.Height = zoomedSize.Height;
					imageDisplayArea.Y = 0;
					imageDisplayArea.Height = originalPhotoSize.Height;
				}
			}
		}

		private ArrayList toolList = new ArrayList();

		/// <summary>
		/// An immediate request draws at once. Otherwise Invalidate lets OnPaint draw later.
		/// </summary>
		public void ToolDrawRequest(bool immediate)
		{
			if (immediate)
				DrawViewer();
			else
				Invalidate();
		}

		/// <summary>
		/// Nothing is drawn while redrawing is disabled or no image is loaded. Registered tools
		/// take precedence: overlay layers are drawn only when the tool list is empty.
		/// </summary>
		protected void DrawViewer()
		{
			IntPtr hdc;
			bool quick;

			if (zoom < qualityThreshold && useHighQuality)
				quick = true;
			else
				quick = false;

			if (redrawEnabled && ImageLoaded)
			{
				syncDrawingThreads.WaitOne();
				
				hdc = IntPtr.Zero;

				hdc = lowViewer.StartDraw(quick,(int)viewerDisplayArea.X, (int)viewerDisplayArea.Y, (int)viewerDisplayArea.Width, (int)viewerDisplayArea.Height, 
					(int)imageDisplayArea.X, (int)imageDisplayArea.Y, (int)imageDisplayArea.Width, (int)imageDisplayArea.Height, this.BackColor);

				if (toolList.Count == 0)
					DrawLayers(hdc);
				else
					DrawTools(hdc);

				if (this.Handle != IntPtr.Zero)
				{
					lowViewer.EndDraw(this.Handle);
				}
		
				syncDrawingThreads.ReleaseMutex();
			}
		}

		/// <summary>
		/// Visible tools draw in registration order, so later tools paint over earlier ones.
		/// </summary>
		protected void DrawTools(IntPtr hdc)
		{
			if (toolList.Count == 0) return;

			Graphics g = Graphics.FromHdc(hdc);

			for(int i=0;i<toolList.Count;i++)
			{
				Tool tool = (Tool)toolList[i];
				if (tool.Visible)
				{
					tool.Draw(g);
				}
			}
			g.Dispose();
		}

		/// <summary>
		/// The overlay is scaled to half the photo's size, so the source rectangle uses halved
		/// image coordinates. For example, the area (200,100,400,300) reads (100,50,200,150) from
		/// the overlay.
		/// </summary>
		protected void DrawLayers(IntPtr hdc)
		{
			if (Overlay.Image == null) return;
			float width = lowViewer.GetImage().Width;
			float height = lowViewer.GetImage().Height;
			
			Graphics g = Graphics.FromHdc(hdc);

			Bitmap bmp = new Bitmap(Overlay.Image, (int)(width/2), (int)(height/2));

			RectangleF destArea = new RectangleF
				((int)viewerDisplayArea.X, (int)viewerDisplayArea.Y, (int)viewerDisplayArea.Width, (int)viewerDisplayArea.Height);

			RectangleF sourceArea = new RectangleF
				((int)imageDisplayArea.X/2, (int)imageDisplayArea.Y/2, (int)imageDisplayArea.Width/2, (int)imageDisplayArea.Height/2);

			g.DrawImage(bmp,destArea,sourceArea,GraphicsUnit.Pixel); 
				 
			bmp.Dispose();
			g.Dispose();
		}

		/// <summary>
		/// Each source pixel is filled as a zoom by zoom square, with no smoothing. At zoom 4, the
		/// pixel at Left+3 lands at destArea.Left+12.
		/// </summary>
		protected void DrawImageNoInterpolation(Graphics g, Bitmap image, RectangleF destArea, RectangleF sourceArea)
		{
			Brush brush;
			LockedImage lockedImage = new LockedImage(image,true);

			for (float y = sourceArea.Top;y<sourceArea.Bottom;y=y+1)
			{
				Color pixel = lockedImage.GetPixelRowStart((int)sourceArea.Left,(int)y);
				for (float x = sourceArea.Left; x<sourceArea.Right;x++)
				{
					brush = new SolidBrush(pixel);
					g.FillRectangle(brush, destArea.Left+(x-sourceArea.Left)*zoom, destArea.Top+(y-sourceArea.Top)*zoom, zoom, zoom);
					brush.Dispose();
					pixel = lockedImage.GetPixelRowNext();
				}
			}
			lockedImage.Unlock();
		}

		/// <summary>
		/// The background is painted only in the designer, so the panel is not cleared before
		/// DrawViewer paints over it.
		/// </summary>
		protected override void OnPaintBackground(PaintEventArgs pe)
		{
			if (DesignMode)
				base.OnPaintBackground(pe);
		}

		/// <summary>
		/// DrawViewer draws to the window handle through lowViewer rather than through pe.Graphics.
		/// </summary>
		protected override void OnPaint(PaintEventArgs pe)
		{
			if (!imageLoaded)
			{
				pe.Graphics.Clear(BackColor);
				return;
			}

			DrawViewer();
		}

		/// <summary>
		/// Recomputes limits, recenters the scrollbars and refreshes both rectangles for the new
		/// size.
		/// </summary>
		protected override void OnSizeChanged(EventArgs e)
		{
			base.OnSizeChanged(e);
			
			ScrollLimitsChanged();
			SetScrollValues(ScrollPosition.CenterInViewer);
			VisibleAreaChanged();
		}

		private void scroll_ValueChanged(object sender, System.EventArgs e)
		{
			if (ScrollChangeEnabled)
			{
				VisibleAreaChanged();
				DrawViewer();
			}
		}

		/// <summary>
		/// Converts a control point to image pixels at the given zoom. The cast to int applies to
		/// the location before it is multiplied. With viewer X 0, image X 300, zoom 2 and a point
		/// at 101, the result is (101+600)/2-0.5 = 350. Results are clamped into the photo.
		/// </summary>
		public Point GetImagePoint(PointF viewerPoint, float zoom)
		{
			viewerPoint.X -= viewerDisplayArea.X;
			viewerPoint.Y -= viewerDisplayArea.Y; 
			viewerPoint.X += (int) imageDisplayArea.Location.X * zoom; 
			viewerPoint.Y += (int) imageDisplayArea.Location.Y * zoom;
			viewerPoint.X /= zoom;
			viewerPoint.Y /= zoom;
			viewerPoint.X -= 0.5F;
			viewerPoint.Y -= 0.5F;
			Point imagePoint = Point.Round (viewerPoint);
			imagePoint.X = Math.Max(0, imagePoint.X);
			imagePoint.X = Math.Min((this.originalPhotoSize.Width-1), imagePoint.X); 
			imagePoint.Y = Math.Max(0, imagePoint.Y);
			imagePoint.Y = Math.Min((this.originalPhotoSize.Height-1), imagePoint.Y);

			return imagePoint; 
		}

		/// <summary>
		/// Converts a control size to image pixels and clamps it to one less than the photo size.
		/// At zoom 2, a width of 101 gives 50.5-0.5 = 50.
		/// </summary>
		public Size GetImageSize(SizeF viewerSize, float zoom)
		{
			viewerSize.Width /= zoom;
			viewerSize.Height /= zoom;
			viewerSize.Width -= 0.5f;
			viewerSize.Height -= 0.5f;
			Size imageSize = Size.Round (viewerSize);
			imageSize.Width = Math.Max(0, imageSize.Width);
			imageSize.Width = Math.Min((this.originalPhotoSize.Width-1), imageSize.Width); 
			imageSize.Height = Math.Max(0, imageSize.Height);
			imageSize.Height = Math.Min((this.originalPhotoSize.Height-1), imageSize.Height);

			return imageSize; 
		}

		/// <summary>
		/// The first tool that returns true consumes the press, and later tools do not see it.
		/// </summary>
		protected override void OnMouseDown(System.Windows.Forms.MouseEventArgs e)
		{
			Focus();

			bool toolEvent = false;

			for(int i=0;i<toolList.Count;i++)
			{
				Tool tool = (Tool)toolList[i];

				if (tool.MouseDown(e,Control.ModifierKeys))
				{
					toolEvent = true;
					break;
				}
			}

			if (!toolEvent)
			{
				if(e.Button == MouseButtons.Left)
				{
					panning = true;
					panStartLocation.X = e.X;
					panStartLocation.Y = e.Y;
				}

				if ((e.Button  == MouseButtons.Right) && imageLoaded && RightClick != null)
					RightClick(e);
			}
		}

		protected override void OnMouseUp(System.Windows.Forms.MouseEventArgs e)
		{			
			bool toolEvent = false;

			for(int i=0;i<toolList.Count;i++)
			{
				Tool tool = (Tool)toolList[i];

				if (tool.MouseUp(e,Control.ModifierKeys))
				{
					toolEvent = true;
					break;
				}
			}

			if (toolEvent) return;

			panning = false;
		}

		/// <summary>
		/// The drag offset is the start point minus the current point. Moving from x 100 to x 90
		/// adds 10 to hScroll, clamped between 0 and Maximum minus LargeChange. The start point
		/// then moves to the current point, so each move scrolls by its own change.
		/// </summary>
		protected override void OnMouseMove(System.Windows.Forms.MouseEventArgs e)
		{
			Point mouseMovePoint = new Point(e.X, e.Y);	

			bool toolEvent = false;

			for(int i=0;i<toolList.Count;i++)
			{
				Tool tool = (Tool)toolList[i];

				if (tool.MouseMove(e,Control.ModifierKeys))
				{
					toolEvent = true;
					break;
				}
			}

			if (toolEvent) return;

			if (hScrollEnabled || vScrollEnabled)	
				Cursor.Current = Cursors.Hand;
			else
				Cursor.Current = Cursors.Default;

			if (panning)
			{
				if(e.Button == MouseButtons.Left)
				{
					Size smallMovement = new Size(panStartLocation.X - mouseMovePoint.X, panStartLocation.Y - mouseMovePoint.Y);

					ScrollChangeEnabled = false;
					if(hScroll.Value+smallMovement.Width < 0)
						hScroll.Value = 0;
					else if(hScroll.Value+smallMovement.Width > hScroll.Maximum-hScroll.LargeChange)
						hScroll.Value = hScroll.Maximum-hScroll.LargeChange;
					else
						hScroll.Value += smallMovement.Width;

					if(vScroll.Value+smallMovement.Height < 0)
						vScroll.Value = 0;
					else if(vScroll.Value+smallMovement.Height > vScroll.Maximum-vScroll.LargeChange)
						vScroll.Value = vScroll.Maximum-vScroll.LargeChange;
					else
						vScroll.Value += smallMovement.Height;
					ScrollChangeEnabled = true;

					panStartLocation = mouseMovePoint;
				}
			}
		}

		/// <summary>
		/// Enabled and Visible always change together, and the getter reads Enabled only.
		/// </summary>
		private bool vScrollEnabled
		{
			get { return vScroll.Enabled; }
			set 
			{
				if (value)
				{ 
					vScroll.Enabled = true;
					vScroll.Visible = true;
				}
				else
				{
					vScroll.Enabled = false;
					vScroll.Visible = false;
				}
			}

		}
		private bool hScrollEnabled
		{
			get { return hScroll.Enabled; }
			set 
			{
				if (value)
				{ 
					hScroll.Enabled = true;
					hScroll.Visible = true;
				}
				else
				{
					hScroll.Enabled = false;
					hScroll.Visible = false;
				}
			}
		}

		/// <summary>
		/// Draws are skipped while this is false, so switching it back to true recomputes and
		/// redraws once.
		/// </summary>
		public bool RedrawEnabled
		{
			get { return redrawEnabled; }

			set
			{
				if (redrawEnabled != value)
				{
					redrawEnabled = value;
				
					if (redrawEnabled)
					{
						VisibleAreaChanged();
						DrawViewer();
					}
				}
			}
		}

		/// <summary>
		/// Only a change from false to true recomputes and redraws. Setting the same value again
		/// does nothing.
		/// </summary>
		private bool ScrollChangeEnabled
		{
			get { return scrollChangeEnabled; }

			set
			{
				if (scrollChangeEnabled != value)
				{
					scrollChangeEnabled = value;
					
					if (scrollChangeEnabled)
					{
						VisibleAreaChanged();
						DrawViewer();
					}
				}
			}
		}

		protected override void Dispose( bool disposing )
		{
			if (disposing)
			{
				lowViewer.Dispose();
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// The result is negative on an axis where the object is larger than the container. A
		/// container 800 wide and an object 600 wide give X 100.
		/// </summary>
		public PointF CenterRect(SizeF containerArea, SizeF objectToCenter)
		{
			PointF location = new Point(0,0);
			
			location.X = (containerArea.Width - objectToCenter.Width)/2;
			location.Y = (containerArea.Height - objectToCenter.Height)/2;

			return location;

		}

		/// <summary>
		/// Callers skip layout when this is true, which covers a control or photo with a zero or
		/// negative dimension.
		/// </summary>
		private bool ViewerIsTooSmall()
		{
			if (controlSize.Width <= 0 || controlSize.Height <= 0) return true;
			if (originalPhotoSize.Width <= 0 || originalPhotoSize.Height <= 0) return true;

			return false;
		}

		// Event Handlers ///////////////////////////////////////////////////////////////////////////////////////////////////

		public void UseTool(Tool tool)
		{
			// The tool's RequestDraw is routed to ToolDrawRequest. Adding the same tool twice
			// subscribes it and lists it twice.
			if (tool == null) return;

			tool.DrawToolEvent += new Tool.DrawToolEventHandler(ToolDrawRequest);

			toolList.Add(tool);
		}

		/// <summary>
		/// Disposes the tool and removes one occurrence of it from the list.
		/// </summary>
		public void StopUsingTool(Tool tool)
		{
			if (tool == null) return;

			tool.Dispose();

			toolList.Remove(tool);
		}

		protected override void OnDragOver(DragEventArgs e)
		{
			base.OnDragOver (e);

			// Only file drops get an effect. Any other data gets None.
			if (e.Data.GetDataPresent(DataFormats.FileDrop ))
			{
				// Checks the KeyState flags: 9 is left button plus Ctrl and gives Copy, 1 is left
				// button alone and gives Move. Any other combination leaves Effect as it was.
				// Mono passes 0 while dragging (a drag holds the button), so Ctrl is then read
				// from the keyboard.
				int keyState = e.KeyState != 0 ? e.KeyState : 1 + ((ModifierKeys & Keys.Control) != 0 ? 8 : 0);
				if ( (keyState == 9))
				{ 
					e.Effect = DragDropEffects.Copy;
				}
				else if ( (keyState == 1))
				{
					e.Effect = DragDropEffects.Move;
				}
				// A drop from another program allows Mono only the action its source proposed, and
				// Copy; any other effect would refuse it.
				if ((e.Effect & e.AllowedEffect) == 0)
					e.Effect = e.AllowedEffect & DragDropEffects.Copy;
			}
			else
				e.Effect = DragDropEffects.None;
		}
	}
}
