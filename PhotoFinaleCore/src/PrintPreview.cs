namespace PhotoFinaleCore
{
	using System;
	using System.Drawing;
	using System.Windows.Forms;
	using System.Drawing.Printing;
	using System.Drawing.Imaging;
	using System.Drawing.Drawing2D;
	using System.Drawing.Text;

	public partial class PrintPreview : Panel
	{
		/// <summary>
		/// A photo dragged so that its offset passes the frame size minus this many units is
		/// removed on release. For a frame 4 wide the limit is 3.2.
		/// </summary>
		private const float DragOffMargin = 0.8f;

		private PrintJob printJob;
		private int currentPageIndex;
		private Rectangle previewAreaInPixels;
		private Rectangle paperSizeInPixels;
		private SizeF pageMargins;
		private float dpi = 0.0f;

		Bitmap printFrameToolbar;
		Rectangle printFrameToolbarRect;
		int printFrameToolbarIndex;		//index of frame for which toolbar is shown
		int printFrameToolbarButtonIndex;

		Rectangle rotateRightButtonBase;
		Rectangle rotateLeftButtonBase;
		Rectangle zoomInButtonBase;
		Rectangle zoomOutButtonBase;
		Rectangle removeButtonBase;

		Rectangle rotateRightButton;
		Rectangle rotateLeftButton;
		Rectangle zoomOutButton;
		Rectangle zoomInButton;
		Rectangle removeButton;

		//drag photo on canvas
		bool draggingPhoto = false;
		Point ptOriginal;			//All relevant to dragging
		Point ptLast;
		PointF draggedPhotoOriginalOffset;
		PrintPhotoInfo draggedPhotoInfo;
		Rectangle draggedFrame;
		Int32 draggedPhotoIndex;

		Font font;
		Font smallFont;
		SolidBrush blackBrush;
		SolidBrush whiteBrush;
		SolidBrush greenBrush;
		SolidBrush readableBrush;
		Pen blackPen;
		Pen greenPen;
		Pen selectedColor;

		Bitmap doubleBuffer;
		bool sameForAll = false;

		public PrintPreview()
		{
		}

		public PrintJob PrintJob
		{
			get{ return printJob; }
			set{ printJob = value; }
		}

		public bool SameForAll
		{
			get { return sameForAll; }
			set 
			{ 
				if (value == sameForAll)
					return;

				sameForAll = value;
				if (sameForAll == true)
				{
					FillTemplateWithSamePhotoForAll();
				}
				else
				{
					//The user was using SameForAll and now leaves it,
					//so we keep the photo in the first place only
					//and make all other images null.
					PrintPage page = GetCurrentPage();
					//Find first non null image
					int firstNonNullImageIndex;
					// Finds the first filled frame; the next loop leaves every frame as it is
					// unless all filled frames hold the same photo object.
					for (firstNonNullImageIndex = 0; firstNonNullImageIndex < page.pageLayout.ItemCount;
						firstNonNullImageIndex++)
					{
						if (page.photos[firstNonNullImageIndex] != null)
							break;
					}
					if (firstNonNullImageIndex >= page.pageLayout.ItemCount)
						return;
					//check if all places are same. if not, there is nothing to collapse
					int nloop;
					for (nloop = 0; nloop < page.pageLayout.ItemCount; nloop++)
					{
						// Compares references, so two frames with separate copies of one file
						// count as different.
						if ((page.photos[nloop] != page.photos[firstNonNullImageIndex]) && 
							(page.photos[nloop] != null))
						{
							//the places are not same
							return;
						}
					}
					//keep the photo in the first place only
					page.photos[0] = page.photos[firstNonNullImageIndex];
					for (nloop = 1; nloop < page.pageLayout.ItemCount; nloop++)
					{
						page.photos[nloop] = null;
					}
				}
				InvalidateDisplay();
				return;
			}
		}

		/// <summary>
		/// Puts the first filled frame's photo object in every frame, so all frames share one
		/// object and a zoom, rotate or drag in one shows in all.
		/// </summary>
		void FillTemplateWithSamePhotoForAll()
		{
			//Choose intelligent photo for filling purpose
			int firstValidPhotoIndex;
			int nloop;
			//get current page
			PrintPage page = GetCurrentPage();
			for (firstValidPhotoIndex = 0; firstValidPhotoIndex < page.pageLayout.ItemCount;
				firstValidPhotoIndex++)
			{
				if (page.photos[firstValidPhotoIndex] != null)
					break;
			}
			if (firstValidPhotoIndex >= page.pageLayout.ItemCount)
				return;
			for (nloop = 0; nloop < page.pageLayout.ItemCount; nloop++)
			{
				page.photos[nloop] = page.photos[firstValidPhotoIndex];
			}
		}

		public int PageCount
		{
			get { return printJob.PageCount; }
		}
		
		public PageOrientation Orientation {
					get {
						return GetCurrentPage().pageLayout.Orientation;
					}
					set {
						GetCurrentPage().pageLayout.Orientation = value;
				// The paper rectangle depends on orientation, so it is recomputed before
				// redrawing.
				CalculateSizing();
						InvalidateDisplay();
			}
		}
		
		
		public PrintPage GetCurrentPage()
		{
			PrintPage page = printJob.GetPage(currentPageIndex);
			return page;
		}

		public void SetCurrentPage(int index)
		{
			currentPageIndex = index;
		}

		public void AddPage(PageLayout page)
		{
			printJob.AddPage(page);
			InvalidateDisplay();
		}

		public void RemovePage(int pageIndex)
		{
			if (printJob.PageCount > 0)
			{
				printJob.RemovePage(pageIndex);
				// Selects the page before the removed one; removing page 0 stays on page 0.
				SetCurrentPage(Math.Max(pageIndex - 1, 0));
				InvalidateDisplay();
			}
		}

		public void SetPageLayout(PageLayout page)
		{
			// With no pages yet, the layout is added as the first page and made current.
			if (printJob.PageCount == 0)
			{
				SetCurrentPage(0);
				AddPage(page);
			}
			else
			{
				printJob.SetPageLayout(currentPageIndex, page);
			}
			// Sizing is worked out before the frames are refilled and redrawn, since drawing uses
			// the new paper rectangle.
			CalculateSizing();
			if (sameForAll)
				FillTemplateWithSamePhotoForAll();
			InvalidateDisplay();
		}

		//Set Background to transparent
		protected override void OnPaintBackground(PaintEventArgs pe)
		{
		}

		protected override void OnPaint(PaintEventArgs pe)
		{
			//Print the buffer image to the screen
			pe.Graphics.DrawImageUnscaled(BackgroundBuffer ,0,0);
		}

		/// <summary>
		/// Setting a new buffer disposes the old bitmap; callers must not keep the old one.
		/// </summary>
		private Bitmap BackgroundBuffer
		{
			get{return doubleBuffer;}
			set
			{
				if(doubleBuffer!=null)
					doubleBuffer.Dispose();
				doubleBuffer=value;
			}
		}

		private void DrawPrintPage()
		{
			//Note if the PageCount==0 that was coded with a purpose
			//if we do not use this type of structure designer could have
			//have a graphic error
			if(printJob.PageCount==0)
				return;

			try
			{
				PrintPage page = GetCurrentPage();
				Rectangle rect;
				Graphics g = Graphics.FromImage(BackgroundBuffer);
				g.InterpolationMode = InterpolationMode.HighQualityBicubic;
                
				//don't set textrendering hint to antialias!! messes up.

				blackPen.DashStyle = DashStyle.Solid;
				blackPen.Width = 1f;
				
				g.Clear ( BackColor );
				g.FillRectangle(whiteBrush, paperSizeInPixels);

				g.DrawRectangle(blackPen, paperSizeInPixels );

				for(int i=0; i < page.pageLayout.ItemCount; i++)
				{
					SizeF sz;
					PointF ptSz = new PointF(0,0);
					PhotoPlacement frame = page.pageLayout.Item(i);
					rect = PrintJob.GetFrameInPixels(page, i, paperSizeInPixels,pageMargins);
					PrintPhotoInfo ppi = page.photos[i];
					// Empty frames and the frame being dragged are drawn as a dotted outline with
					// their size, so the drop target stays visible while its photo is moved.
					if ((ppi == null) || ((draggedPhotoIndex == i) && (draggingPhoto == true)))
					{
						blackPen.DashStyle = DashStyle.Dot;
						blackPen.DashCap = DashCap.Flat;
						blackPen.Width = 1f;
						string text = GetDimensionText(frame, page.pageLayout.Unit);
						g.DrawRectangle(blackPen, rect.X - 1,	rect.Y - 1, rect.Width + 1, rect.Height + 1);
						sz = g.MeasureString(text, font);
						ptSz.X = rect.X + (rect.Width - sz.Width) / 2;
						ptSz.Y = rect.Y + (rect.Height - sz.Height) / 2;
						//Draw text only if it is within region
						if ((sz.Width < rect.Width) && (sz.Height < rect.Height))
						{
							g.DrawString(text, font, blackBrush, ptSz);
						}
					}
				}
				
				// Photos are drawn after the outlines so they cover them.
				printJob.RenderPage(page, g, paperSizeInPixels, pageMargins, false);

				//Draw on screen toolbar on whatever is highlighted currently
				if ((printFrameToolbarIndex != -1) && (printFrameToolbarIndex < page.pageLayout.ItemCount) &&
					(page.photos[printFrameToolbarIndex] != null) && (draggingPhoto == false))
				{
					PhotoPlacement placement = page.pageLayout.Item(printFrameToolbarIndex);
					string sizeText = GetDimensionText(placement, page.pageLayout.Unit);
					rect = PrintJob.GetFrameInPixels(page, printFrameToolbarIndex, paperSizeInPixels,
						pageMargins);
					//Place this toolbar to the left or top slightly inside the specified rect
					printFrameToolbarRect.X = rect.X + 5;		
					printFrameToolbarRect.Y = rect.Y + 5;		
					printFrameToolbarRect.Size = printFrameToolbar.Size;
					g.DrawImage(printFrameToolbar, printFrameToolbarRect);
					g.DrawString(sizeText, this.smallFont,
						readableBrush, printFrameToolbarRect.Left, printFrameToolbarRect.Bottom+10);
					//Highlight whatever button is underneath the toolbar
					if (printFrameToolbarButtonIndex != -1)
					{
						rotateRightButton = rotateRightButtonBase;
						rotateRightButton.Offset(printFrameToolbarRect.Location);
						rotateLeftButton = rotateLeftButtonBase;
						rotateLeftButton.Offset(printFrameToolbarRect.Location);
						zoomInButton = zoomInButtonBase;
						zoomInButton.Offset(printFrameToolbarRect.Location);
						zoomOutButton = zoomOutButtonBase;
						zoomOutButton.Offset(printFrameToolbarRect.Location);
						removeButton = removeButtonBase;
						removeButton.Offset(printFrameToolbarRect.Location);

						Rectangle currentRect = new Rectangle(0,0,0,0);
						// Button numbers 0 to 4 match the order used for hit testing in
						// OnMouseMove.
						if (printFrameToolbarButtonIndex == 0) 
						{
							currentRect = rotateRightButton;
						}
						else if (printFrameToolbarButtonIndex == 1)
						{
							currentRect = rotateLeftButton;
						}
						else if (printFrameToolbarButtonIndex == 2)
						{
							currentRect = zoomInButton;
						}
						else if (printFrameToolbarButtonIndex == 3)
						{
							currentRect = zoomOutButton;
						}
						else if (printFrameToolbarButtonIndex == 4)
						{
							currentRect = removeButton;
						}
						g.DrawRectangle(greenPen,currentRect);
						g.FillRectangle (greenBrush,currentRect);
					}
				}
				else
				{
					printFrameToolbarRect = Rectangle.Empty;
				}
				g.Dispose();

			}
			catch (Exception)
			{
			}
		}

		private string GetDimensionText(PhotoPlacement placement, PageUnit unit)
		{
			string returnString = "";
			string unitString = "";
			SizeF dim = placement.imageRect.Size;
			//Printed sizes are a little bit smaller than displayed sizes due
			//to the largeness of the printer margin
			if (unit == PageUnit.Centimeter)
			{
				dim.Width *= 2.2f;
				dim.Height *= 2.2f;
				unitString = "cm";
			}
			else
			{
				unitString = "\"";
			}
			if (dim.Width < dim.Height)
			{
				returnString = dim.Width.ToString()+ unitString + " x " +
					dim.Height.ToString() + unitString;
			}
			else
			{
				returnString = dim.Height.ToString()+ unitString + " x " +
					dim.Width.ToString() + unitString;
			}

			return returnString;
		}
		
		
		private void RemovePreviewImage(int index)
		{
			//current index
			PrintPage page = GetCurrentPage();
			page.photos[index] = null;
			InvalidateDisplay();
		}

		private void ZoomInPreviewImage(int index)
		{
			PrintPage page = GetCurrentPage();
			// 1.1111112 is 1 / 0.9, so zoom in then zoom out leaves the zoom as it was.
			page.photos[index].Zoom *= 1.1111112f;
			InvalidateDisplay();
		}

		private void ZoomOutPreviewImage(int index)
		{
			PrintPage page = GetCurrentPage();
			page.photos[index].Zoom *= 0.9f;
			InvalidateDisplay();
		}

		private void RotateLeftPreviewImage(int index)
		{
			PrintPage page = GetCurrentPage();
			page.photos[index].Rotation -= 90;
			InvalidateDisplay();
		}

		private void RotateRightPreviewImage(int index)
		{
			PrintPage page = GetCurrentPage();
			page.photos[index].Rotation += 90;
			InvalidateDisplay();
		}
		
		
		/// <summary>
		/// Maps a panel pixel to a page position by its share of the drawn paper. With paper 8.5
		/// wide drawn 850 px wide from x = 50, pixel 475 gives (475 - 50) / 850 * 8.5 = 4.25.
		/// </summary>
		private PointF PixelsToInches(PageLayout page, int x, int y)
		{
			PointF position = new PointF(0,0);
			position.X = ((float)(x-paperSizeInPixels.Left)/(float)paperSizeInPixels.Width * page.PaperSize.Width);
			position.Y = ((float)(y-paperSizeInPixels.Top)/(float)paperSizeInPixels.Height * page.PaperSize.Height);
			return position;
		}

		protected override void OnSizeChanged(EventArgs e)
		{
			base.OnSizeChanged(e);
				CalculateSizing();
		}

		//Return index of hit point
		private int GetFrameIndexAtLocation(int x, int y)
		{
			PageLayout pageLayout = GetCurrentPage().pageLayout;

			//Now convert x and y to inches
			PointF ptInInches = PixelsToInches(pageLayout, x, y);

			for (int i = 0; i < pageLayout.ItemCount; i++)
			{
				PhotoPlacement pp = pageLayout.Item(i);
				if (pp.imageRect.Contains(ptInInches))
				{
					return i;
				}
			}
			return -1;
		}

		public void FireMouseWheelEvent(MouseEventArgs e)
		{
			PrintPage page = GetCurrentPage();
			//Check if the cursor is on any of the image
			Point p = this.PointToClient(System.Windows.Forms.Cursor.Position);
			int index = GetFrameIndexAtLocation(p.X, p.Y);
			if ((index == -1) || (page.photos[index] == null))
					return;
			// One step per 120 units of wheel delta; a smaller delta gives no step. A delta of 240
			// gives two steps, zoom times 0.85 * 0.85 = 0.7225.
			int cnt = Math.Abs(e.Delta / 120);
			for (int i = 0; i < cnt; i++)
			{
				if(Math.Sign(e.Delta) == 1)
				{
					// Wheel forward shrinks the zoom; backward uses 1 / 0.85, so one step each way
					// returns the same zoom.
					page.photos[index].Zoom *= 0.85f;
				}
				else if(Math.Sign(e.Delta) == -1)
				{
					page.photos[index].Zoom *= 1.17647059f;
				}
			}
			InvalidateDisplay();
		}

		public void DoubleClickAdd(PhotoInfo photoInfo, MouseEventArgs e)
		{
			if (this.Visible == false)
				return;

			PrintPage page = GetCurrentPage();
			PrintPhotoInfo ppi = new PrintPhotoInfo(photoInfo);
			//Find the first free image position
			int firstFreeFrameIndex;
			// In same-for-all mode one new object goes in every frame.
			if (sameForAll)
			{
				for (int nloop = 0; nloop < page.pageLayout.ItemCount; nloop++)
					page.photos[nloop] = ppi;
			}
			else
			{
				for (firstFreeFrameIndex = 0; firstFreeFrameIndex < page.pageLayout.ItemCount;
					firstFreeFrameIndex++)
				{
					if (page.photos[firstFreeFrameIndex] == null)
						break;
				}
				// When every frame is filled, the new photo replaces the one in the first frame.
				if (firstFreeFrameIndex >= page.pageLayout.ItemCount)
					firstFreeFrameIndex = 0;
				page.photos[firstFreeFrameIndex] = ppi;
			}
			InvalidateDisplay();
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			PrintPage page = GetCurrentPage();
			Point p = this.PointToClient(System.Windows.Forms.Cursor.Position);
			Point rightClickPoint = new Point(e.X, e.Y);
			// The frame is found from the cursor position, while the drag start uses the event
			// point.
			int index = GetFrameIndexAtLocation(p.X, p.Y);
			if (index == -1)
				return;
			if (page.photos[index] == null)
				return;
			// Presses on the toolbar start no drag, so OnMouseUp can treat them as button clicks.
			if (printFrameToolbarRect.Contains(rightClickPoint) == true)
			{
				//ignore on toolbar
				return;
			}
			//Setup stuff needed for dragging
			draggedPhotoIndex = index;
			draggedPhotoInfo = page.photos[draggedPhotoIndex];
			draggedFrame = PrintJob.GetFrameInPixels(page, draggedPhotoIndex,
				paperSizeInPixels,pageMargins);
			draggedPhotoOriginalOffset = draggedPhotoInfo.Offset;
			draggingPhoto = true;
			ptOriginal.X = e.X;
			ptOriginal.Y = e.Y;
			ptLast.X = -1;
			ptLast.Y = -1;
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			//get current position of cursor
			Point p = new Point(e.X, e.Y);

			//Decide if something is highlighted b'cos of mouse move.
			int oldPrintFrameToolbarIndex = printFrameToolbarIndex;
			int oldPrintFrameToolbarButtonIndex = printFrameToolbarButtonIndex;
			bool bUpdateDisplay = false;	//will be only true if something is highlighted
											//or unhighlighted
			printFrameToolbarIndex = GetFrameIndexAtLocation(e.X, e.Y);
			// Keeps the toolbar on its frame while the pointer is over the toolbar, even if that
			// spot lies over another frame, so its buttons stay clickable.
			if ((oldPrintFrameToolbarIndex != -1) && 
				(printFrameToolbarIndex != oldPrintFrameToolbarIndex) &&
				(printFrameToolbarRect.Contains(p) == true))
			{
				//Don't let the hit index go off unless the pointer has gone over a new image
				//Since the toolbar slightly overlaps the image to the left, and the user
				//would be wanting to click on that toolbar
				printFrameToolbarIndex = oldPrintFrameToolbarIndex;
			}

			// The hovered button only changes inside the toolbar; outside it the last value is
			// kept.
			if (printFrameToolbarRect.Contains(p) == true)
			{
				rotateRightButton = rotateRightButtonBase;
				rotateLeftButton = rotateLeftButtonBase;
				zoomInButton = zoomInButtonBase;
				zoomOutButton = zoomOutButtonBase;
				removeButton = removeButtonBase;
				rotateRightButton.Offset(printFrameToolbarRect.Location);
				rotateLeftButton.Offset(printFrameToolbarRect.Location);
				zoomInButton.Offset(printFrameToolbarRect.Location);
				zoomOutButton.Offset(printFrameToolbarRect.Location);
				removeButton.Offset(printFrameToolbarRect.Location);
				if (rotateRightButton.Contains(p) == true)
				{
					printFrameToolbarButtonIndex = 0;
				}	
				else if (rotateLeftButton.Contains(p) == true)
				{
					printFrameToolbarButtonIndex = 1;
				}
				else if (zoomInButton.Contains(p) == true)
				{
					printFrameToolbarButtonIndex = 2;
				}
				else if (zoomOutButton.Contains(p) == true)
				{
					printFrameToolbarButtonIndex = 3;
				}
				else if (removeButton.Contains(p) == true)
				{
					printFrameToolbarButtonIndex = 4;
				}
				else
				{
					printFrameToolbarButtonIndex = -1;
				}
			}

			// Redraws only when the highlighted frame or button changed, or during a drag.
			if ((oldPrintFrameToolbarIndex != printFrameToolbarIndex) ||
				(oldPrintFrameToolbarButtonIndex != printFrameToolbarButtonIndex))
			{
				bUpdateDisplay = true;
			}
		
			if (draggingPhoto == true)
			{
				// The offset moves opposite to the pointer, since the sign is original minus
				// current.
				float dx = (ptOriginal.X - e.X);	//Number of pixels moved
				float dy = (ptOriginal.Y - e.Y);

				//Convert these pixel dimensions to inches
				dx = dx / dpi;
				dy = dy / dpi;
				//Now convert them to inches inside the photo
				dx = dx / draggedPhotoInfo.Zoom;
				dy = dy / draggedPhotoInfo.Zoom;

				//Now decide which way the pixels moved in the photo
				//This is to work out the direction the image should
				//be moved off its position
				//dx and dy are the x and y components with respect to the
				//point of click on the image. It is half way thru when the component
				//changes sign
				draggedPhotoInfo.Offset.X = draggedPhotoOriginalOffset.X + dx;
				draggedPhotoInfo.Offset.Y = draggedPhotoOriginalOffset.Y + dy;
				ptLast = p;
				bUpdateDisplay = true;
			}
			if (bUpdateDisplay == true)
			{
				InvalidateDisplay();
				// Repaints at once so the photo follows the pointer during a drag.
				this.Update();
			}
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			Point p = new Point(e.X, e.Y);
			// A drag is handled first and returns, so releasing a drag over the toolbar never
			// fires a button.
			if (draggingPhoto == true)
			{
				draggingPhoto = false;
				PrintPage page = GetCurrentPage();

				PhotoPlacement framePlacement = page.pageLayout.Item(draggedPhotoIndex);

				//Check if the photo was moved off its place, if yes then set it to null
				//means only those pages are remaining which were not off the frame
				//get photo size

				SizeF sz = framePlacement.imageRect.Size;
				// Only one axis has to pass the limit for the photo to be dropped from its frame.
				if(
					(Math.Abs((draggedPhotoInfo.Offset.X)) > (sz.Width - DragOffMargin)) ||
					(Math.Abs(draggedPhotoInfo.Offset.Y) > (sz.Height - DragOffMargin))
				)
				{
					InvalidateDisplay();
					RemovePreviewImage(draggedPhotoIndex);
				}
				else
				{
					InvalidateDisplay();
				}
				ptLast.X = -1;
				ptLast.Y = -1;
				ptOriginal.X = -1;
				ptOriginal.Y = -1;
				draggedPhotoIndex = -1;
				draggedPhotoInfo = null;
				return;
			}
			// Button rectangles are stored relative to the toolbar and moved to its current place
			// before each hit test, because the toolbar follows the frame under the pointer.
			if (printFrameToolbarRect.Contains(p) == true)
			{
				rotateRightButton = rotateRightButtonBase;
				rotateLeftButton = rotateLeftButtonBase;
				zoomInButton = zoomInButtonBase;
				zoomOutButton = zoomOutButtonBase;
				removeButton = removeButtonBase;
				rotateRightButton.Offset(printFrameToolbarRect.Location);
				rotateLeftButton.Offset(printFrameToolbarRect.Location);
				zoomInButton.Offset(printFrameToolbarRect.Location);
				zoomOutButton.Offset(printFrameToolbarRect.Location);
				removeButton.Offset(printFrameToolbarRect.Location);
				if (rotateRightButton.Contains(p) == true)
				{
					RotateRightPreviewImage(printFrameToolbarIndex);
					return;
				}	
				else if (rotateLeftButton.Contains(p) == true)
				{
					RotateLeftPreviewImage(printFrameToolbarIndex);
					return;
				}
				else if (zoomInButton.Contains(p) == true)
				{
					ZoomInPreviewImage(printFrameToolbarIndex);
					return;
				}
				else if (zoomOutButton.Contains(p) == true)
				{
					ZoomOutPreviewImage(printFrameToolbarIndex);
					return;
				}
				else if (removeButton.Contains(p) == true)
				{
					RemovePreviewImage(printFrameToolbarIndex);
					return;
				}
			}
		}

		private Size Margin
		{
			get{return new Size(6,6);}
		}

		/// <summary>
		/// Redraws the buffer first, then asks Windows to repaint from it.
		/// </summary>
		public void InvalidateDisplay()
		{
			DrawPrintPage();
			this.Invalidate();
		}

		protected override void Dispose( bool disposing )
		{
			UnInitialize();
			base.Dispose( disposing );
		}

		public void UnInitialize()
		{
			this.Visible = false;
			if (font != null)
			{
				font.Dispose();
				font = null;
			}
			if (smallFont != null)
			{
				smallFont.Dispose();
				smallFont = null;
			}
			if (blackBrush != null)
			{
				blackBrush.Dispose();
				blackBrush = null;
			}
			if (whiteBrush != null)
			{
				whiteBrush.Dispose();
				whiteBrush = null;
			}
			if (blackPen != null)
			{
				blackPen.Dispose();
				blackPen = null;
			}
			if (greenBrush != null)
			{
				greenBrush.Dispose();
				greenBrush = null;
			}
			if (greenPen != null)
			{
				greenPen.Dispose();
				greenPen = null;
			}
			if (readableBrush != null)
			{
				readableBrush.Dispose();
				readableBrush = null;
			}
			if (BackgroundBuffer != null)
			{
				BackgroundBuffer.Dispose();
				BackgroundBuffer = null;
			}
			if (printFrameToolbar != null)
			{
				printFrameToolbar.Dispose();
				printFrameToolbar = null;
			}

			// The print job is disposed with the panel, so it must not be used after this.
			if(printJob != null)
				printJob.Dispose();
		}

		protected override void OnDragOver(DragEventArgs e)
		{
			//Make sure the data is a file or else don't allow drop
			//Don't need a check if the drop is not on any of the location then
			//dropeffect is set to none, lets screen knows not to drop

			if(e.Data.GetDataPresent(DataFormats.FileDrop))
			{
				// Drag coordinates are in screen space and must be turned into panel space before
				// hit testing.
				Point point = PointToClient(new Point(e.X, e.Y));
				int index = GetFrameIndexAtLocation(point.X, point.Y);
				if (index == -1)
				{
					e.Effect = DragDropEffects.None;
					return;
				}
				else
				{
					e.Effect = DragDropEffects.Copy;
					return;
				}
			}
			else
			{
				e.Effect = DragDropEffects.None;
			}
		}

		protected override void OnDragDrop(DragEventArgs e)
		{
			//Set a check here again this is just like adding vaildity on what was
			//done in dragoverevent because it is recomended practice as it ensure
			//that is the data available is still file and whether or not it is under 
			//the desired areas
			if(!e.Data.GetDataPresent(DataFormats.FileDrop))
				return;
			Point point = this.PointToClient(new Point(e.X, e.Y));
			int index = GetFrameIndexAtLocation(point.X, point.Y);

			if(index != -1)
			{
				if (sameForAll)
				{
					// In same-for-all mode only the first dropped file is used, shared by every
					// frame.
					string text = 
						((string[]) e.Data.GetData(DataFormats.FileDrop))[0];
					PrintPhotoInfo ppi = new PrintPhotoInfo();
					ppi.PhotoInfo = new PhotoInfo(text);
					for (int nloop = 0; nloop < GetCurrentPage().pageLayout.ItemCount; nloop++)
						GetCurrentPage().photos[nloop] = ppi;
				}
				else
				{
				// Several dropped files fill consecutive frames from the one under the drop; files
				// past the last frame are ignored.
				foreach (string text in (string[]) e.Data.GetData(DataFormats.FileDrop))
				{
					if (index >= GetCurrentPage().pageLayout.ItemCount)
						break;
					PrintPhotoInfo ppi;
					ppi = new PrintPhotoInfo();
						ppi.PhotoInfo = new PhotoInfo(text);
						GetCurrentPage().photos[index] = ppi;
						index ++;
					}
				}
				InvalidateDisplay();
			}

		}
	}

}
