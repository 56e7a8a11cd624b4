/*
 * Shows a photo collection either as a grid of thumbnails or, in TableView mode, as a details
 * list, and lets the user select, hover, drag and open photos. Thumbnails fill the grid column by
 * column, and a horizontal scroll bar moves it one column per step. Any change of collection,
 * size, view or selection calls InvalidateDisplay. That sets a dirty flag and signals an event
 * that wakes a background drawing thread. The thread renders the visible range into an off-screen
 * bitmap under a mutex, and OnPaint copies that bitmap to the screen. Layout is always recomputed
 * in the order CalculateDisplayMetrics, CalculateScrollValues, CalculateDisplayRange, because each
 * step reads the previous step's results. Mouse handling hit-tests against the placements recorded
 * by the last drawing pass.
 */
namespace PhotoFinaleCore {
	using System;
	using System.IO;
	using System.Drawing;
	using System.Drawing.Drawing2D;
	using System.Collections;
	using System.ComponentModel;
	using System.Threading;
	using System.Windows.Forms;
	using BrinoVik;
	using BrinoVik.Utils;

	public partial class ThumbPanel : System.Windows.Forms.Panel {

		#region Enumerations and Delegates
		
		/// <summary>
		/// Subscribers can veto a change by returning false. SetSingleSelectedPhoto,
		/// AddPhotoToSelection, RemovePhotoFromSelection and AddShiftKeySelectionList then return
		/// without touching the selection, while ClearSelection and OnMouseUp ignore the result.
		/// </summary>
		public delegate bool SelectionChangedEventHandler(PhotoInfo photoInfo);
		public delegate void RightClickEventHandler(PhotoInfo photoInfo, MouseEventArgs e);
		public delegate void DoubleClickEventHandler(PhotoInfo photoInfo, MouseEventArgs e);
		public delegate void StatusInfoChangedEventHandler(string status);
		/// <summary>
		/// Receives first as a 1-based index and last as the exclusive end, which equals the
		/// 1-based last index. For example, first 0 with 12 visible slots is reported as (1, 12).
		/// </summary>
		public delegate void DisplayRangeChangedEventHandler(int firstDisplayed, int lastDisplayed);

		#endregion

		#region Constants
		/// <summary>
		/// Width of the hover highlight pen in DrawThumbHighlight.
		/// </summary>
		const int HighLightThickness = 3;
		/// <summary>
		/// Pixel heights reserved under each thumbnail for its caption at each DisplayDetail level,
		/// chosen into textHeight by CalculateDisplayMetrics. MoreTextSize is also reused as slack
		/// in the row count and as the hover timer period in milliseconds.
		/// </summary>
		const int NoTextSize = 0;
		const int SomeTextSize = 22;
		const int MoreTextSize = 50;
		/// <summary>
		/// Vertical advance for each caption line, so MoreDetail's four lines take 60 pixels from
		/// the top of the caption.
		/// </summary>
		const int TextLineSize = 15;
		#endregion
		#region Class Variables

		/// <summary>
		/// Current view mode. It sets the caption height and, when it is TableView, swaps the
		/// thumbnail grid for the list view.
		/// </summary>
		DisplayDetail attributesDisplayed = DisplayDetail.SomeDetail;

		PhotoCollection photoCollection;

		///
		/// double buffered display
		/// 
		System.Drawing.Bitmap doubleBuffer;
		///
		/// hover highlight variables
		/// 
		int hoverAnimationStage = 128;
		/// <summary>
		/// The hover stage is passed as the alpha of the highlight colour. It climbs from
		/// hoverFirstStage by hoverStageIncrement on each timer tick until it reaches
		/// hoverLastStage, so 128 rises to 256 in 8 ticks.
		/// </summary>
		int hoverFirstStage = 128;
		int hoverLastStage = 256;
		int hoverStageIncrement = 16;
		/// <summary>
		/// True while a hover timer is running for hoverRect.
		/// </summary>
		bool hovering = false;
		System.Threading.Timer hoverTimer = null;

		/// <summary>
		/// OnSizeChanged sets this false when the panel has no drawable area. DrawPhotoCollection
		/// then only clears the panel and keeps the previous placements.
		/// </summary>
		bool redrawRequired = true;
		/// <summary>
		/// Set by InvalidateDisplay and cleared by the drawing thread at the start of each pass.
		/// DrawPhotoCollection polls it after every thumbnail and abandons a pass that has become
		/// stale.
		/// </summary>
		bool displayIsDirty = false;
		/// <summary>
		/// Gates OnPaint and the collection-change handler. It is changed through RedrawEnabled,
		/// which also starts and stops the drawing thread.
		/// </summary>
		bool displayIsEnabled = false;

		/// <summary>
		/// Set to the completed placement list at the end of each drawing pass.
		/// </summary>
		ArrayList thumbRects;
		/// <summary>
		/// ThumbPlacement entries for the thumbnails of the current pass, replaced by a new list at
		/// the start of every pass. Readers copy the reference into a local first, so a swap made
		/// by the drawing thread does not change the list they are looping over.
		/// </summary>
		ArrayList lastDrawnThumbRects;
		/// <summary>
		/// Wakes BackgroundDrawingThread. It stays set while work remains, and the thread resets it
		/// once a pass completes with no new invalidation.
		/// </summary>
		ManualResetEvent displayIsDirtyEvent = new ManualResetEvent(false);
		/// <summary>
		/// Guards BackgroundBuffer among the drawing thread, OnPaint and OnSizeChanged.
		/// </summary>
		Mutex syncDisplayBufferAccess = new Mutex();
		Mutex syncBackBufferAccess = new Mutex();

		///
		///  thumb panel variables
		/// 
		Hashtable selectedPhotos = new Hashtable();
		/// <summary>
		/// Image bounds of the thumbnail currently being hover-animated.
		/// </summary>
		Rectangle hoverRect = new Rectangle();

		/// <summary>
		/// Thumbnail cell size in pixels. ThumbSize keeps it between 20 and the panel width minus
		/// 5.
		/// </summary>
		Size thumbSize = new Size(120, 120);
		/// <summary>
		/// Thumbnail size used by the previous drawing pass. Its width is 0 until the first pass,
		/// which lets DrawPhotoCollection detect a resize.
		/// </summary>
		Size lastThumbSize = new Size(0, 0);

		/// <summary>
		/// Each step of the scroll value is one column of rows photos.
		/// </summary>
		HScrollBar scroll;
		/// <summary>
		/// Vertical pitch of one cell: thumbnail height plus margin plus caption height.
		/// </summary>
		int totalThumbnailHeight = -1;

		/// <summary>
		/// Grid shape and visible range. first and last are collection indexes, with last
		/// exclusive, and slots = rows × columns.
		/// </summary>
		int rows = 0;
		int columns = 0;
		int first = 0;

		int slots = 0;
		int last = -1;
		int textHeight = NoTextSize;

		Font font;
		SolidBrush black;
		Pen selectedColor;

		/// <summary>
		/// When false, StartBackgroundLoading returns without starting a loader.
		/// </summary>
		bool EnableBackgroundLoading;

		/// <summary>
		/// backgroundLoading is null whenever no loader runs, because the loader clears it itself
		/// on exit. StopBackgroundOperations waits for that, and DrawPhotoCollection starts a
		/// loader only while it is null.
		/// </summary>
		private Thread backgroundLoading;
		private Thread backgroundDrawing;
		/// <summary>
		/// Start index and collection handed to the loader thread through fields.
		/// </summary>
		private int backgroundStartImage;
		private PhotoCollection backgroundCollection;

		/// <summary>
		/// Polled by the loader and drawing threads so they exit their loops. The Stop methods
		/// reset these flags after the thread has gone.
		/// </summary>
		private bool shutdownBackgroundOperations;
		private bool shutdownBackgroundDrawing;

		/// <summary>
		/// Name of the collection a drag started from. It is set just before DoDragDrop.
		/// </summary>
		string dragSource;

		/// <summary>
		/// The setter disposes the previous bitmap, so swapping in a new buffer releases the old
		/// one.
		/// </summary>
		private Bitmap BackgroundBuffer {
			get {
				return doubleBuffer;
			}
			set {
				if (doubleBuffer != null)
					doubleBuffer.Dispose();
				doubleBuffer = value;
			}
		}


		DataListView listViewControl;
		bool listViewInitialized = false;

		/// <summary>
		/// Builds the list view on first access: docked to fill the panel, hidden, with eight
		/// 100-pixel columns. listViewInitialized lets the View setter hide an existing list
		/// without creating one.
		/// </summary>
		DataListView ListViewControl {
			get {
				if (!listViewInitialized) {
					listViewControl = new DataListView();
					Controls.Add(listViewControl);
					listViewControl.Dock = DockStyle.Fill;
					listViewControl.GridLines = true;
					listViewControl.View = System.Windows.Forms.View.Details;
					listViewControl.FullRowSelect = true;
					listViewControl.BackColor = Color.Beige;
					listViewControl.Columns.Add("Name", 100, System.Windows.Forms.HorizontalAlignment.Left);
					listViewControl.Columns.Add("Date Taken", 100, System.Windows.Forms.HorizontalAlignment.Left);
					listViewControl.Columns.Add("Dimensions", 100, System.Windows.Forms.HorizontalAlignment.Left);
					listViewControl.Columns.Add("Megapixels", 100, System.Windows.Forms.HorizontalAlignment.Left);
					listViewControl.Columns.Add("Focal Length", 100, System.Windows.Forms.HorizontalAlignment.Left);
					listViewControl.Columns.Add("Exposure Time", 100, System.Windows.Forms.HorizontalAlignment.Left);
					listViewControl.Columns.Add("Camera Model", 100, System.Windows.Forms.HorizontalAlignment.Left);
					listViewControl.Columns.Add("Manufacturer", 100, System.Windows.Forms.HorizontalAlignment.Left);
					// A row picked in the table becomes the single thumbnail selection.
					listViewControl.SelectedIndexChanged += new System.EventHandler(this.TableView_SelectionChanged);
					listViewControl.Visible = false;
					listViewInitialized = true;
				}
				return listViewControl;
			}
		}

		/// <summary>
		/// Rubber-band state. bHaveMouse is true from a left press on empty space until the
		/// release, and ptLast.X of -1 means no frame has been drawn yet. lastSelectionRect holds
		/// the last frame in screen coordinates.
		/// </summary>
		bool bHaveMouse;
		Point ptOriginal;
		Point ptLast;
		Rectangle lastSelectionRect;

		#endregion

		#region Events

		public event ThumbPanel.SelectionChangedEventHandler SelectionChanged;
		public event ThumbPanel.RightClickEventHandler RightClick;
		public event ThumbPanel.DoubleClickEventHandler ThumbDoubleClick;
		public event ThumbPanel.StatusInfoChangedEventHandler StatusInfoChanged;
		public event ThumbPanel.DisplayRangeChangedEventHandler DisplayRangeChanged;

		#endregion

		#region Control Events

		/// <summary>
		/// Left empty because OnPaint covers the whole surface from the buffer, so erasing first
		/// would only add flicker.
		/// </summary>
		override protected void OnPaintBackground(System.Windows.Forms.PaintEventArgs pe) {
		}

		/// <summary>
		/// Does nothing while the display is disabled. Otherwise it copies the finished buffer and
		/// re-outlines the selected thumbnails under the buffer mutex. It refreshes the status text
		/// on every paint.
		/// </summary>
		protected override void OnPaint(System.Windows.Forms.PaintEventArgs pe) {
			if (displayIsEnabled) {
				if (photoCollection != null) {
					syncDisplayBufferAccess.WaitOne();
					{
						pe.Graphics.DrawImageUnscaled(BackgroundBuffer, 0, 0);
						DrawSelectedThumbs(pe.Graphics);
					}
					syncDisplayBufferAccess.ReleaseMutex();

					UpdateStatus();
				} else {
					syncDisplayBufferAccess.WaitOne();
					{
						pe.Graphics.Clear(BackColor);
					}
					syncDisplayBufferAccess.ReleaseMutex();
				}
			}
		}

		/// <summary>
		/// Takes the PhotoInfo stored with the first selected row and routes it through the
		/// vetoable SetSingleSelectedPhoto. An empty selection is ignored.
		/// </summary>
		private void TableView_SelectionChanged(object sender, System.EventArgs e) {
			if (this.ListViewControl.SelectedItems.Count == 0)
				return;
			Application.DoEvents();
			ListViewItem item = this.ListViewControl.SelectedItems[0];
			PhotoInfo photoInfo = (PhotoInfo)ListViewControl.GetUserData(item);
			this.SetSingleSelectedPhoto(photoInfo);
		}
		
		#endregion

		#region Properties

		/// <summary>
		/// The live table, not a copy. Keys are PhotoInfo objects and every value is 0, so only
		/// membership matters.
		/// </summary>
		public Hashtable SelectedPhotos {
			get {
				return selectedPhotos;
			}
		}

		/// <summary>
		/// Switching to TableView shows the list and hides the scroll bar; any other mode does the
		/// reverse. The layout chain is then rerun, because the caption height depends on the mode.
		/// </summary>
		public DisplayDetail View {
			get {
				return attributesDisplayed;
			}
			set {
				if (attributesDisplayed == value)
					return;
				attributesDisplayed = value;
				if (value == DisplayDetail.TableView) {
					ListViewControl.Visible = true;
					scroll.Visible = false;
					PopulateTableView();
				} else {
					if (listViewInitialized)
						ListViewControl.Visible = false;
					scroll.Visible = true;
				}
				if (photoCollection != null) {
					CalculateDisplayMetrics();
					CalculateScrollValues();
					CalculateDisplayRange();
					InvalidateDisplay();
				}
			}
		}

		public string DragSource {
			get {
				return dragSource;
			}
			set {
				dragSource = value;
			}
		}

		/// <summary>
		/// Loading is stopped before the swap so the loader does not keep reading the old
		/// collection. The CollectionChanged subscription moves to the new collection. Layout is
		/// recomputed and the drawing thread is started if it is not already running.
		/// </summary>
		public PhotoCollection PhotoCollection {
			get {
				return photoCollection;
			}
			set {
				if (photoCollection == value)
					return;
				if (value != null) {
					StopBackgroundOperations();
					if (photoCollection != null)
						photoCollection.Events.CollectionChanged -= new PhotoCollectionEvents.CollectionChangedEventHandler(this.PhotoCollection_CollectionChanged);
					value.Events.CollectionChanged += new PhotoCollectionEvents.CollectionChangedEventHandler(this.PhotoCollection_CollectionChanged);
				}

				photoCollection = value;
				if (attributesDisplayed == DisplayDetail.TableView)
					PopulateTableView();
				CalculateDisplayMetrics();
				CalculateScrollValues();
				CalculateDisplayRange();
				InvalidateDisplay();
				StartBackgroundDrawing();
			}
		}

		/// <summary>
		/// Rebuilds the list with one row per photo, in collection order. The eight cells match the
		/// column headers, and each row carries its PhotoInfo as user data. DoEvents after every
		/// row keeps the window responsive on large folders.
		/// </summary>
		private void PopulateTableView() {
			if (photoCollection == null) {
				ListViewControl.Visible = false;
				return;
			}
			this.ListViewControl.Items.Clear();
			ListViewControl.Visible = true;
			for (int i = 0; i < photoCollection.Count; i++) {
				PhotoInfo photoInfo = (PhotoInfo)photoCollection[i];
				string[] items = new string[8] {
												   photoInfo.FileInfo.Name, photoInfo.DateTakenString, photoInfo.DimensionsString,
												   Utility.MegaPixelsString(photoInfo.Width,photoInfo.Height), photoInfo.CameraFocalLength, 
												   photoInfo.ExposureTime, photoInfo.CameraModel, photoInfo.CameraManufacturer
											   };
				ListViewItem listItem = new ListViewItem(items);
				ListViewControl.AddUserDataItem(listItem, photoInfo);
				Application.DoEvents();
			}
		}
		#endregion

		#region Other Class Methods

		/// <summary>
		/// Column count allows 10% slack: with Width 800, thumb 120 and margin 6, columns = (800 +
		/// 12) / 126 = 6. Rows add slack too. At SomeDetail the cell is 148 pixels tall, and with a
		/// visible height of 583 the test height is (int)(583 + 50 + 120 × 0.66) = 712, so rows =
		/// 712 / 148 = 4. The last row may therefore be partly cut off.
		/// </summary>
		private void CalculateDisplayMetrics() {
			if (photoCollection == null)
				return;
			if (attributesDisplayed == DisplayDetail.PhotoOnly)
				textHeight = NoTextSize;
			else if (attributesDisplayed == DisplayDetail.SomeDetail)
				textHeight = SomeTextSize;
			else if (attributesDisplayed == DisplayDetail.MoreDetail)
				textHeight = MoreTextSize;
			float columnSlack = 0.10F;
			float percentHeight;
			int change = (int)(thumbSize.Width * columnSlack);

			columns = ((Width + change) / (thumbSize.Width + Margin.Width));

			totalThumbnailHeight = thumbSize.Height + Margin.Height + textHeight;
			int verticalHeight = Height - scroll.Height;
			if (thumbSize.Height < 200)
				percentHeight = 0.66F;
			else
				percentHeight = 0.85F;
			int testHeight = (int)(verticalHeight + MoreTextSize + (thumbSize.Height * percentHeight));
			rows = testHeight / totalThumbnailHeight;
		}

		/// <summary>
		/// Sizes the scroll bar in columns. For 30 photos and 4 rows, Maximum = 30 / 4 - 1 = 6. The
		/// bar is hidden when Maximum + 1 &lt; columns, meaning all columns fit. Its value is reset
		/// to 0 whenever its visibility flips, so the range cannot start past the end. It returns
		/// early during drawing shutdown.
		/// </summary>
		private void CalculateScrollValues() {
			if (scroll == null)
				return;
			if (shutdownBackgroundDrawing)
				return;
			if (photoCollection == null) {
				scroll.Visible = false;
				scroll.Value = 0;
				return;
			}
			int maximum = 0;

			scroll.Minimum = 0;
			if (rows != 0)
				if ((photoCollection.Count / rows) - 1 >= 0)
					maximum = photoCollection.Count / rows - 1;
			scroll.Maximum = maximum;
			scroll.LargeChange = ((columns != 0) ? columns - 1 : 0);
			scroll.SmallChange = 1;
			bool originallyVisible = scroll.Visible;
			if (scroll.Maximum + 1 < columns)
				scroll.Visible = false;
			else if (attributesDisplayed != DisplayDetail.TableView)
				scroll.Visible = true;
			if (originallyVisible != scroll.Visible)
				scroll.Value = 0;
		}

		/// <summary>
		/// One scroll step is one column. With Value 2, rows 4 and columns 6: first = 8, slots =
		/// 24, and since 32 exceeds a count of 30, last = 30. DisplayRangeChanged then receives (9,
		/// 30).
		/// </summary>
		private void CalculateDisplayRange() {
			if (photoCollection == null)
				return;
			first = scroll.Value * rows;
			slots = rows * columns;
			if (first + slots > photoCollection.Count)
				last = photoCollection.Count;
			else
				last = first + slots;
			if (DisplayRangeChanged != null)
				DisplayRangeChanged(first + 1, last);
		}

		/// <summary>
		/// Runs on the drawing thread with values the caller read under lock(this). It holds the
		/// buffer mutex while painting each thumbnail and caption into BackgroundBuffer, and
		/// records a ThumbPlacement per drawn photo for hit-testing. The finished buffer reaches
		/// the screen through OnPaint.
		/// </summary>
		private void DrawPhotoCollection(int first, int last, Size thumbSize, Size Margin, Color backColor,
						bool redrawRequired, int rows, int columns, int totalThumbHeight, PhotoCollection photoCollection, Font font,
						SolidBrush black, Graphics panelGraphics) {

			Point topLeft = new Point(Margin.Width, Margin.Height);
			PhotoInfo photoInfo;
			ThumbPlacement thumbPlacement;
			int i;
			int row = 0;
			bool attributesAvailable;
			bool needsResize;
			bool wasResized = false;
			// Read on every pass, so a change to the extension setting shows on the next redraw.
			bool showThumbExtensions = (bool)Config.GetValue("Show Thumb Extensions");

			syncDisplayBufferAccess.WaitOne();
			if (!redrawRequired || photoCollection == null) {
				panelGraphics.Clear(backColor);
				syncDisplayBufferAccess.ReleaseMutex();
				thumbRects = lastDrawnThumbRects;
				return;
			}

			// A width change counts as a resize only after a first pass has run.
			if (lastThumbSize.Width != thumbSize.Width && lastThumbSize.Width != 0)
				wasResized = true;
			lastThumbSize = thumbSize;

			Graphics bufferGraphics = System.Drawing.Graphics.FromImage(BackgroundBuffer);
			bufferGraphics.Clear(backColor);

			for (i = first; i < last; i++) {
				// An index the collection rejects is skipped without moving topLeft, so the
				// following thumbnails close the gap.
				try {
					photoInfo = (PhotoInfo)photoCollection[i];
				} catch {
					continue;
				}

				// Photos with a zero dimension are removed from the panel's collection and take no
				// cell.
				if (photoInfo.Width == 0 || photoInfo.Height == 0) {
					this.photoCollection.Remove(photoInfo);
					continue;
				}

				Size imageSize;
				ImageCache.DrawThumbnail(photoInfo, thumbSize, bufferGraphics, topLeft, out imageSize, out attributesAvailable, out needsResize);
				// imageRect covers only the drawn image and serves hover, clicks, rubber bands and
				// outlines. areaRect covers the whole cell including the caption.
				thumbPlacement = new ThumbPlacement(photoInfo, new Rectangle(topLeft.X, topLeft.Y, imageSize.Width, imageSize.Height), new Rectangle(topLeft.X, topLeft.Y, thumbSize.Width, totalThumbHeight));
				lastDrawnThumbRects.Add(thumbPlacement);

				Utility.DrawRoundedCorners(bufferGraphics, topLeft, imageSize, backColor);
				// The caption starts one pixel above the image's bottom edge and is one cell wide.
				Rectangle textPosition = new Rectangle(topLeft.X, topLeft.Y + imageSize.Height - 1, thumbSize.Width, TextLineSize);
				// Relies on the enum order: SomeDetail and above show the name, or the file name
				// when extensions are configured, then the date if there is one. MoreDetail adds
				// dimensions and megapixels.
				if (attributesDisplayed >= DisplayDetail.SomeDetail) {
					if (!showThumbExtensions)
						bufferGraphics.DrawString(photoInfo.Name, font, black, textPosition);
					else
						bufferGraphics.DrawString(photoInfo.FileName, font, black, textPosition);
					textPosition.Y += TextLineSize;
					if (photoInfo.DateTakenString != "") {
						bufferGraphics.DrawString(photoInfo.DateTakenString, font, black, textPosition);
						textPosition.Y += TextLineSize;
					}
				}
				if (attributesDisplayed == DisplayDetail.MoreDetail) {
					bufferGraphics.DrawString(photoInfo.DimensionsString, font, black, textPosition);
					textPosition.Y += TextLineSize;
					bufferGraphics.DrawString(Utility.MegaPixelsString(photoInfo.Width, photoInfo.Height) + " megapixels", font, black, textPosition);
					textPosition.Y += TextLineSize;
				}

				/// Optimization: 
				///   The code below allows background loading and drawing to occur in parallel.
				///		During the background drawing process, if any attributes need to be loaded from disk
				///		the statement below will start the loading process (assuming that it is allowed).
				///		The background drawing process continues to completion, and the background loading process
				///		starts at the point where it was needed.
				/// 
				if ((!attributesAvailable) || (!needsResize && !wasResized)) {
					// Releasing and retaking the mutex between thumbnails lets other users of the
					// buffer in. The partial buffer is copied to the panel so thumbnails appear as
					// they are drawn. lock(this) with the null check ensures a loader is started
					// only while none runs, and it begins at last, the index just past the visible
					// range.
					bufferGraphics.Dispose();
					syncDisplayBufferAccess.ReleaseMutex();
					syncDisplayBufferAccess.WaitOne();
					bufferGraphics = System.Drawing.Graphics.FromImage(BackgroundBuffer);
					panelGraphics.DrawImageUnscaled(BackgroundBuffer, 0, 0);
					lock (this) {
						if (backgroundLoading == null)
							this.StartBackgroundLoading(last, photoCollection);
					}
				}
				// An InvalidateDisplay call during this pass ends it early without selection
				// outlines. BackgroundDrawingThread sees the flag and starts a fresh pass with
				// current values.
				if (displayIsDirty) {
					bufferGraphics.Dispose();
					syncDisplayBufferAccess.ReleaseMutex();
					thumbRects = lastDrawnThumbRects;
					return;
				}
				// Cells fill downward. With rows 4, the fourth thumbnail sets row to 4, so X moves
				// right by 126 and Y returns to 6.
				topLeft.Y += totalThumbHeight;
				row++;
				if (row == rows) {
					topLeft.X += thumbSize.Width + Margin.Width;
					topLeft.Y = Margin.Height;
					row = 0;
				}

			}

			// Selection outlines are painted into the buffer as well, so they survive the copy in
			// OnPaint.
			DrawSelectedThumbs(bufferGraphics);
			syncDisplayBufferAccess.ReleaseMutex();
			thumbRects = lastDrawnThumbRects;
			bufferGraphics.Dispose();
		}

		/// <summary>
		/// Outlines every placement whose photo is selected. Any exception during the loop is
		/// swallowed, leaving the remaining outlines for the next paint.
		/// </summary>
		private void DrawSelectedThumbs(Graphics g) {
			ArrayList lastDrawnThumbRects = this.lastDrawnThumbRects;
			int count = lastDrawnThumbRects.Count;
			try {
				for (int i = 0; i < count; i++) {
					ThumbPlacement thumbPlacement = (ThumbPlacement)lastDrawnThumbRects[i];
					if (selectedPhotos.Contains(thumbPlacement.photoInfo)) {
						DrawQuickThumbHighlight(g, thumbPlacement.imageRect);
					}
				}
			} catch {
			}
		}

		/// <summary>
		/// Matches by full file path, not by reference. It returns -1 when the photo was not drawn
		/// in the last pass, and any failure is rethrown as an ApplicationException.
		/// </summary>
		private int IndexOfThumbPlacement(ThumbPlacement thumbPlacement) {
			ArrayList lastDrawnThumbRects = this.lastDrawnThumbRects;
			try {
				for (int i = 0; i < lastDrawnThumbRects.Count; i++) {
					if (thumbPlacement.photoInfo.FileInfo.FullName == ((ThumbPlacement)lastDrawnThumbRects[i]).photoInfo.FileInfo.FullName)
						return i;
				}
			} catch {
				throw new ApplicationException("Please report error 4168.");
			}
			return -1;
		}

		#region Selection Methods

		/// <summary>
		/// Moves from the highest-indexed selected photo. Previous and Next wrap around, and PageUp
		/// and PageDown move one screen (rows × columns) and clamp. With count 30, 4 rows and 6
		/// columns: PageDown from 5 gives 29, Next from 29 gives 0. With nothing selected curr is
		/// -1, so Next gives 0 and Previous gives 29. It returns null for an empty collection or
		/// for a single photo that is already selected.
		/// </summary>
		public PhotoInfo GetPhoto(SelectedThumbPosition specialPosition, bool scrollView) {
			int curr, rowsPage;

			if (photoCollection == null)
				return null;

			rowsPage = rows * columns;
			int photoCount = photoCollection.Count;
			if (photoCount == 0 || (photoCount == 1 && selectedPhotos.Count == 1))
				return null;

			curr = IndexOfLastSelectedPhoto();

			switch (specialPosition) {
			case SelectedThumbPosition.First:
				curr = 0;
				break;
			case SelectedThumbPosition.Last:
				curr = photoCollection.Count - 1;
				break;
			case SelectedThumbPosition.Previous:
				curr = ((curr - 1 < 0) ? (photoCount - 1) : curr - 1);
				break;
			case SelectedThumbPosition.Next:
				curr = ((curr + 1 > photoCount - 1) ? 0 : curr + 1);
				break;
			case SelectedThumbPosition.PageUp:
				curr = Math.Max(0, curr - rowsPage);
				break;
			case SelectedThumbPosition.PageDown:
				curr = Math.Min(photoCount - 1, curr + rowsPage);
				break;
			}

			if (scrollView)
				ScrollPhotoIntoView(curr);
			return (PhotoInfo)photoCollection[curr];
		}

		/// <summary>
		/// Notifies before changing anything, and a veto returns false with the selection
		/// untouched. A null photo just empties the selection.
		/// </summary>
		public bool SetSingleSelectedPhoto(PhotoInfo photoInfo, bool notify) {
			if (notify)
				if (SelectionChanged != null)
					if (!SelectionChanged(photoInfo))
						return false;

			selectedPhotos.Clear();
			if (photoInfo != null)
				selectedPhotos.Add(photoInfo, 0);
			InvalidateDisplay();
			return true;
		}

		public bool SetSingleSelectedPhoto(PhotoInfo photoInfo) {
			return SetSingleSelectedPhoto(photoInfo, true);
		}

		/// <summary>
		/// Does nothing while the scroll bar is hidden. Otherwise it scrolls to the photo's column:
		/// index 13 with 4 rows sets value 3. Index 0 and the last photo are special-cased.
		/// </summary>
		private void ScrollPhotoIntoView(int index) {
			if (scroll.Visible == false)
				return;
			if (index == 0) {
				scroll.Value = 0;
				return;
			}
			if (index >= photoCollection.Count - 1) {
				scroll.Value = scroll.Maximum - 1;
				return;
			}
			scroll.Value = index / rows;
			return;
		}

		/// <summary>
		/// Scans from the end, so it returns the highest collection index that is selected, or -1
		/// when none is.
		/// </summary>
		private int IndexOfLastSelectedPhoto() {
			for (int i = photoCollection.Count - 1; i >= 0; i--) {
				PhotoInfo photoInfo = (PhotoInfo)photoCollection[i];
				if (selectedPhotos.Contains(photoInfo)) {
					return i;
				}
			}
			return -1;
		}

		/// <summary>
		/// Listeners get null before the table is emptied, and their return value is ignored.
		/// </summary>
		public void ClearSelection() {
			if (SelectionChanged != null)
				SelectionChanged(null);
			selectedPhotos.Clear();
			InvalidateDisplay();
		}

		#endregion

		#region Event Handlers
		/// <summary>
		/// Grid shape is unchanged, so only the visible range is recomputed before the redraw.
		/// </summary>
		private void scroll_ValueChanged(object sender, System.EventArgs e) {
			CalculateDisplayRange();
			InvalidateDisplay();
		}

		/// <summary>
		/// A panel with no drawable area only turns drawing off and keeps the old buffer. Otherwise
		/// a new 24-bit bitmap the size of the panel replaces the buffer under the mutex, and the
		/// setter disposes the old one. The full layout chain then runs.
		/// </summary>
		protected override void OnSizeChanged(EventArgs e) {
			if (shutdownBackgroundDrawing)
				return;
			base.OnSizeChanged(e);
			if (Height - scroll.Height <= 0 || Width <= 0) {
				redrawRequired = false;
				return;
			} else {
				redrawRequired = true;
			}
			syncDisplayBufferAccess.WaitOne();
			BackgroundBuffer = new Bitmap(Width, Height, System.Drawing.Imaging.PixelFormat.Format24bppRgb);
			Graphics g = System.Drawing.Graphics.FromImage(BackgroundBuffer);
			g.Clear(this.BackColor);
			g.Dispose();

			syncDisplayBufferAccess.ReleaseMutex();
			CalculateDisplayMetrics();
			CalculateScrollValues();
			CalculateDisplayRange();
			InvalidateDisplay();
		}

		/// <summary>
		/// Size, thumbnail size and view are unchanged, so the metrics are kept and only the scroll
		/// range and visible range follow the new count.
		/// </summary>
		private void PhotoCollection_CollectionChanged() {
			if (shutdownBackgroundDrawing)
				return;
			if (displayIsEnabled) {
				CalculateScrollValues();
				CalculateDisplayRange();
				InvalidateDisplay();
			}
		}

		/// <summary>
		/// With no collection it reports the product name. For example, 3,221,225,472 bytes is 3072
		/// MB and 3.0 GB, so the text shows "3.0 Gigabytes". An empty collection reports only the
		/// prefix. Folders append their lower-cased directory.
		/// </summary>
		private void UpdateStatus() {
			if (shutdownBackgroundDrawing)
				return;
			if (photoCollection == null) {
				if (StatusInfoChanged != null)
					StatusInfoChanged(Application.ProductName);
				return;
			}

			// The status text gives the collection's storage size in megabytes, or in gigabytes or
			// terabytes once it reaches one of those.
			float fileMegaBytes = this.photoCollection.StorageSize / 1048576.0F;
			float fileGigaBytes = fileMegaBytes / 1024.0F;
			float fileTeraBytes = fileGigaBytes / 1024.0F;
			string statusText = " Folder Info:  ";
			if (this.photoCollection.Count > 0) {
				statusText += photoCollection.Count + " Pictures,  ";
				if (fileGigaBytes < 1.0F)
					statusText += fileMegaBytes.ToString("###0.0") + " Megabytes";
				else if (fileTeraBytes < 1.0F)
					statusText += fileGigaBytes.ToString("###0.0") + " Gigabytes";
				else
					statusText += fileTeraBytes.ToString("######0.00") + " Terabytes";
			}
			if (this.photoCollection is PhotoFolder) {
				PhotoFolder photoFolder = (PhotoFolder)this.photoCollection;
				statusText += "   " + photoFolder.Directory.ToLower();
			}
			if (StatusInfoChanged != null)
				StatusInfoChanged(statusText);
		}

		#endregion

		#region Event handlers

		/// <summary>
		/// DrawReversibleFrame works in screen coordinates and inverts the pixels, so drawing the
		/// same frame twice erases it. The corners are normalised so width and height are never
		/// negative, and the result is kept in lastSelectionRect for OnMouseUp.
		/// </summary>
		private void DrawReversibleRectangle(Point p1, Point p2) {
			p1 = PointToScreen(p1);
			p2 = PointToScreen(p2);
			if (p1.X < p2.X) {
				lastSelectionRect.X = p1.X;
				lastSelectionRect.Width = p2.X - p1.X;
			} else {
				lastSelectionRect.X = p2.X;
				lastSelectionRect.Width = p1.X - p2.X;
			}
			if (p1.Y < p2.Y) {
				lastSelectionRect.Y = p1.Y;
				lastSelectionRect.Height = p2.Y - p1.Y;
			} else {
				lastSelectionRect.Y = p2.Y;
				lastSelectionRect.Height = p1.Y - p2.Y;
			}

			ControlPaint.DrawReversibleFrame(lastSelectionRect, Color.DarkBlue, FrameStyle.Dashed);
		}

		/// <summary>
		/// While rubber-banding, it erases the previous frame (none on the first move), draws the
		/// new one, and skips hover. Otherwise, hovering an unselected thumbnail starts a timer
		/// calling AnimateHover every 50 ms. Moving to another thumbnail restarts the fade, and
		/// leaving thumbnails or reaching a selected one stops the timer and repaints to erase the
		/// highlight.
		/// </summary>
		protected override void OnMouseMove(MouseEventArgs e) {
			Point coordinates = new Point(e.X, e.Y);
			if (bHaveMouse) {
				if (ptLast.X != -1) {
					// erase the old rect
					DrawReversibleRectangle(ptOriginal, ptLast);
				}
				ptLast = coordinates;
				// draw the new rect
				DrawReversibleRectangle(ptOriginal, coordinates);
				return;
			}
			ThumbPlacement thumbPlacement = GetThumbImageAtLocation(e.X, e.Y);
			if (thumbPlacement != null) {
				if (!hovering) {
					if (selectedPhotos.Contains(thumbPlacement.photoInfo))
						return;
					TimerCallback CreateBorderHighlight = new TimerCallback(AnimateHover);
					hoverAnimationStage = hoverFirstStage;
					hovering = true;
					hoverRect = thumbPlacement.imageRect;
					hoverTimer = new System.Threading.Timer(CreateBorderHighlight, null, 0, MoreTextSize);
				} else {
					if (selectedPhotos.Contains(thumbPlacement.photoInfo)) {
						StopHovering();
						this.Invalidate();
						return;
					}
					if (thumbPlacement.imageRect != hoverRect) {
						/// 
						/// set up hover for current thumb
						/// 
						hoverAnimationStage = hoverFirstStage;
						hoverRect = thumbPlacement.imageRect;
						this.Invalidate();
					}
				}
			} else {
				if (hovering) {
					StopHovering();
					this.Invalidate();
				}
			}
		}

		/// <summary>
		/// Disposing the timer stops further AnimateHover ticks.
		/// </summary>
		private void StopHovering() {
			if (hoverTimer != null) {
				hoverTimer.Dispose();
				hovering = false;
			}
		}

		/// <summary>
		/// Runs on a timer thread and draws straight onto the control. Each tick raises the stage
		/// by 16. Once it reaches the last stage it returns early, so the highlight stays until a
		/// repaint.
		/// </summary>
		private void AnimateHover(Object state) {
			if (hoverAnimationStage >= hoverLastStage) {
				return;
			}

			hoverAnimationStage += hoverStageIncrement;
			if (hoverAnimationStage > hoverLastStage)
				hoverAnimationStage = hoverLastStage;
			if (this.Disposing) {
				StopHovering();
			}
			Rectangle rect = new Rectangle(hoverRect.Left - HighLightThickness, hoverRect.Top - HighLightThickness,
										   hoverRect.Width + 1, hoverRect.Height - 1);
			DrawThumbHighlight(hoverRect, Color.DarkSeaGreen, hoverAnimationStage, false);
		}

		/// <summary>
		/// Uses a temporary Graphics for the control, and any exception is swallowed.
		/// </summary>
		private void DrawThumbHighlight(Rectangle rect, Color color, int transparency, bool dashed) {
			try {
				Graphics g = this.CreateGraphics();
				DrawThumbHighlight(g, rect, color, transparency, dashed);
				g.Dispose();
			} catch { }
		}

		/// <summary>
		/// Outlines the image bounds with the selectedColor pen, without the fade or corner marks.
		/// </summary>
		private void DrawQuickThumbHighlight(Graphics g, Rectangle rect) {
			g.DrawRectangle(selectedColor, rect.X, rect.Y, rect.Width, rect.Height);
		}

		/// <summary>
		/// Draws a thick frame just outside the image and short corner ticks inside it. For rect
		/// (10, 10, 100, 80): the frame is (8, 8, 101, 80), the inner box is (10, 10, 98, 77), and
		/// each corner gets two 3-pixel strokes.
		/// </summary>
		private void DrawThumbHighlight(Graphics g, Rectangle rect, Color color, int transparency, bool dashed) {
			const int thickness = 3;
			const int side = 3;
			Pen HighlightPen = new Pen(Color.FromArgb(transparency, color), HighLightThickness);
			HighlightPen.LineJoin = LineJoin.Round;
			HighlightPen.MiterLimit = 10;
			g.SmoothingMode = SmoothingMode.AntiAlias;
			Rectangle rect2 = new Rectangle(rect.Left - thickness + 1, rect.Top - thickness + 1, rect.Width + 1, rect.Height);
			Rectangle rect3 = new Rectangle(rect.Left, rect.Top, rect.Width - thickness + 1, rect.Height - thickness);
			if (dashed)
				HighlightPen.DashStyle = DashStyle.Dash;
			g.DrawRectangle(HighlightPen, rect2.X, rect2.Y, rect2.Width, rect2.Height);
			using (Pen SelectedPen = new Pen(Color.FromArgb(transparency, color))) {

				/// Top left
				g.DrawLine(SelectedPen, rect3.X, rect3.Y + side - 1, rect3.X, rect3.Y);
				g.DrawLine(SelectedPen, rect3.X, rect3.Y, rect3.X + side - 1, rect3.Y);

				/// Top right
				g.DrawLine(SelectedPen, rect3.X + rect3.Width - 1, rect3.Y, rect3.X + rect3.Width - 1, rect3.Y + side - 1);
				g.DrawLine(SelectedPen, rect3.X + rect3.Width - side, rect3.Y, rect3.X + rect3.Width - 1, rect3.Y);

				/// Bottom right
				g.DrawLine(SelectedPen, rect3.X + rect3.Width - 1, rect3.Y + rect3.Height - 1, rect3.X + rect3.Width - side, rect3.Y + rect3.Height - 1);
				g.DrawLine(SelectedPen, rect3.X + rect3.Width - 1, rect3.Y + rect3.Height - side, rect3.X + rect3.Width - 1, rect3.Y + rect3.Height - 1);

				/// Bottom left
				g.DrawLine(SelectedPen, rect3.X, rect3.Y + rect3.Height - 1, rect3.X + side - 1, rect3.Y + rect3.Height - 1);
				g.DrawLine(SelectedPen, rect3.X, rect3.Y + rect3.Height - side, rect3.X, rect3.Y + rect3.Height - 1);

			}
			HighlightPen.Dispose();

		}

		/// <summary>
		/// Returns the first drawn placement whose image bounds contain the point, or null. Any
		/// failure is rethrown as an ApplicationException.
		/// </summary>
		private ThumbPlacement GetThumbImageAtLocation(int x, int y) {
			ArrayList lastDrawnThumbRects = this.lastDrawnThumbRects;
			try {
				for (int i = 0; i < lastDrawnThumbRects.Count; i++) {
					ThumbPlacement thumbPlacement = (ThumbPlacement)lastDrawnThumbRects[i];
					if (thumbPlacement.imageRect.Contains(x, y)) {
						return thumbPlacement;
					}
				}
			} catch {
				throw new ApplicationException("Please report error 6168.");
			}
			return null;
		}

		/// <summary>
		/// Same search as GetThumbImageAtLocation, but it tests the whole cell, caption included.
		/// </summary>
		private ThumbPlacement GetThumbAreaAtLocation(int x, int y) {
			ArrayList lastDrawnThumbRects = this.lastDrawnThumbRects;
			try {
				for (int i = 0; i < lastDrawnThumbRects.Count; i++) {
					ThumbPlacement thumbPlacement = (ThumbPlacement)lastDrawnThumbRects[i];
					if (thumbPlacement.areaRect.Contains(x, y)) {
						return thumbPlacement;
					}
				}
			} catch {
				throw new ApplicationException("Please report error 7168.");
			}
			return null;
		}

		/// <summary>
		/// Fills the table with every photo without raising SelectionChanged, then redraws.
		/// </summary>
		public void SelectAll() {
			if (photoCollection == null)
				return;
			selectedPhotos.Clear();
			for (int i = 0; i < photoCollection.Count; i++) {
				selectedPhotos.Add(photoCollection[i], 0);
			}
			InvalidateDisplay();
		}

		/// <summary>
		/// Hashtable.Add throws on a key that is already present. The shown caller,
		/// TogglePhotoSelection, only adds photos that are not yet selected.
		/// </summary>
		private void AddPhotoToSelection(PhotoInfo photoInfo) {
			if (this.SelectionChanged != null)
				if (!this.SelectionChanged(photoInfo))
					return;

			selectedPhotos.Add(photoInfo, 0);
			InvalidateDisplay();
		}

		/// <summary>
		/// Asks SelectionChanged first and leaves the selection unchanged on a veto.
		/// </summary>
		private void RemovePhotoFromSelection(PhotoInfo photoInfo) {
			if (this.SelectionChanged != null)
				if (!this.SelectionChanged(
					(selectedPhotos.Count > 0 ?
					(PhotoInfo)selectedPhotos[selectedPhotos.Count - 1] : null)))
					return;
			if (selectedPhotos.Contains(photoInfo))
				selectedPhotos.Remove(photoInfo);
			InvalidateDisplay();
		}

		private void TogglePhotoSelection(PhotoInfo photoInfo) {
			if (selectedPhotos.Contains(photoInfo))
				RemovePhotoFromSelection(photoInfo);
			else
				AddPhotoToSelection(photoInfo);
		}

		/// <summary>
		/// Replaces the selection with a range. With nothing selected it takes 0 through the
		/// clicked photo. Otherwise it searches forward for the nearest selected photo, then
		/// backward. With {10} selected, clicking 4 gives 4 to 10 and clicking 15 gives 10 to 15.
		/// Clicking a selected photo selects just that one.
		/// </summary>
		private void AddShiftKeySelectionList(PhotoInfo photoInfo) {
			int topIndex = -1, bottomIndex = -1, clickedIndex = -1;
			if (this.SelectionChanged != null)
				if (!this.SelectionChanged(photoInfo))
					return;

			if (selectedPhotos.Count == 0) {
				bottomIndex = photoCollection.IndexOf(photoInfo);
				for (int i = 0; i <= bottomIndex; i++) {
					selectedPhotos.Add(photoCollection[i], 0);
				}
			} else {
				clickedIndex = photoCollection.IndexOf(photoInfo);
				for (int i = clickedIndex; i < photoCollection.Count; i++) {
					if (selectedPhotos.Contains(photoCollection[i])) {
						selectedPhotos.Clear();
						bottomIndex = i;
						for (i = clickedIndex; i <= bottomIndex; i++) {
							selectedPhotos.Add(photoCollection[i], 0);
						}
					}
					if (bottomIndex != -1)
						break;
				}
				if (bottomIndex == -1) {
					for (int i = clickedIndex; i >= 0; i--) {
						if (selectedPhotos.Contains(photoCollection[i])) {
							selectedPhotos.Clear();
							topIndex = i;
							for (i = topIndex; i <= clickedIndex; i++) {
								selectedPhotos.Add(photoCollection[i], 0);
							}
						}
						if (topIndex != -1)
							break;
					}
				}
			}
			InvalidateDisplay();
		}

		/// <summary>
		/// A left press on a thumbnail raises ThumbDoubleClick, toggles with Ctrl, selects a range
		/// with Shift, or otherwise selects it. An already-selected thumbnail keeps the selection,
		/// so multi-photo drags work. A left press on empty space starts a rubber band. A right
		/// press selects an unselected thumbnail, then raises RightClick and repaints.
		/// </summary>
		protected override void OnMouseDown(MouseEventArgs e) {
			ThumbPlacement thumbPlacement = GetThumbImageAtLocation(e.X, e.Y);
			if (e.Button == System.Windows.Forms.MouseButtons.Left) {
				if (thumbPlacement != null) {
					///
					/// perform double click
					/// 
					if (e.Clicks > 1) {
						if (this.ThumbDoubleClick != null) {
							this.ThumbDoubleClick(thumbPlacement.photoInfo, e);
						}
					} else {
						if ((ModifierKeys & Keys.Control) == Keys.Control) {
							TogglePhotoSelection(thumbPlacement.photoInfo);
							return;
						}
						if ((ModifierKeys & Keys.Shift) == Keys.Shift) {
							AddShiftKeySelectionList(thumbPlacement.photoInfo);
							return;
						}
						if (!selectedPhotos.Contains(thumbPlacement.photoInfo))
							if (!this.SetSingleSelectedPhoto(thumbPlacement.photoInfo))
								return;
						// Dragging is offered only for folder collections, as a FileDrop of every
						// selected file's full path, while the left button is still down (a save
						// prompt may have taken its release). DoDragDrop blocks until the drop ends,
						// after which the clicked photo becomes the only selection, or the next photo
						// if the file no longer exists.
						if (photoCollection is PhotoFolder && (MouseButtons & MouseButtons.Left) != 0) {

							// Collects the full path of every selected photo, in table order.
							int i = 0;
							string[] fileNames = new string[this.selectedPhotos.Count];
							foreach (DictionaryEntry de in this.selectedPhotos) {
								PhotoInfo photoInfo = (PhotoInfo)de.Key;
								fileNames[i++] = photoInfo.FileInfo.FullName;
							}

							/// Create a data object and add the files to it.
							DataFormats.Format FileFormat = DataFormats.GetFormat(DataFormats.FileDrop);
							DataObject objFiles = new DataObject(FileFormat.Name, fileNames);

							/// Start the Drag And Drop
							dragSource = photoCollection.Name;
							DoDragDrop(objFiles, DragDropEffects.Copy | DragDropEffects.Move);
						}
						this.PointToClient(Cursor.Position);
						if (thumbPlacement != null)
							if (File.Exists(thumbPlacement.photoInfo.FileInfo.FullName)) {
								if (!this.SetSingleSelectedPhoto(thumbPlacement.photoInfo))
									return;
							} else {
								if (!this.SetSingleSelectedPhoto(this.GetPhoto(SelectedThumbPosition.Next, true)))
									return;
							}
					}
				} else {
					// The selection is emptied without notification or redraw. OnMouseUp decides
					// the new selection when the band ends.
					selectedPhotos.Clear();
					bHaveMouse = true;
					ptOriginal.X = e.X;
					ptOriginal.Y = e.Y;
					ptLast.X = -1;
					ptLast.Y = -1;
				}
			} else if (e.Button == System.Windows.Forms.MouseButtons.Right) {
				if (thumbPlacement != null) {
					if (!selectedPhotos.Contains(thumbPlacement.photoInfo))
						if (!this.SetSingleSelectedPhoto(thumbPlacement.photoInfo))
							return;
					if (RightClick != null) {
						RightClick(thumbPlacement.photoInfo, e);
						this.Invalidate();
					}
				}
			}
		}


		#endregion

		#endregion

		#region Control Properties

		/// <summary>
		/// Ignores sizes under 20 pixels, widths above the panel width minus 5, and requests that
		/// keep the same width, so a height-only change is dropped. The scroll bar goes back to the
		/// start because column positions change, and the layout chain runs.
		/// </summary>
		public Size ThumbSize {
			get {
				return thumbSize;
			}
			set {
				/// 
				/// set size bounds here:
				/// 
				if (value.Width < 20 || value.Height < 20)
					return;
				if (value.Width > Width - 5)
					return;
				if (value.Width == thumbSize.Width)
					return;

				scroll.Value = scroll.Minimum;
				thumbSize.Width = value.Width;
				thumbSize.Height = value.Height;
				CalculateDisplayMetrics();
				CalculateScrollValues();
				CalculateDisplayRange();
				InvalidateDisplay();
			}
		}

		/// <summary>
		/// A fixed 6-pixel gap between cells, which is also the offset of the first cell. Inside
		/// this class it shadows the control's own Margin.
		/// </summary>
		private Size Margin {
			get {
				return new Size(6, 6);
			}
		}

		#endregion

		#region Drawing And Caching

		#region Background Drawing Thread

		/// <summary>
		/// Starts only when no drawing thread exists. Layout is computed and the display is marked
		/// dirty before Start, so the thread's first wait returns at once.
		/// </summary>
		private void StartBackgroundDrawing() {
			if (backgroundDrawing == null) {
				/// 
				/// Start new drawing thread here
				/// 
				ThreadStart threadStart = new ThreadStart(BackgroundDrawingThread);
				backgroundDrawing = new Thread(threadStart);

				CalculateDisplayMetrics();
				CalculateScrollValues();
				CalculateDisplayRange();

				InvalidateDisplay();
				backgroundDrawing.Priority = ThreadPriority.Normal;
				backgroundDrawing.Start();

			}
		}

		/// <summary>
		/// Disabling stops the drawing thread, then the loader; enabling restarts the drawing
		/// thread.
		/// </summary>
		public bool RedrawEnabled {
			get {
				return displayIsEnabled;
			}
			set {
				if (displayIsEnabled == value)
					return;
				displayIsEnabled = value;
				if (!displayIsEnabled) {
					StopBackgroundDrawing();
					StopBackgroundOperations();
				}
				else{
					StartBackgroundDrawing();
				}
			}
		}

		/// <summary>
		/// Only flags the work, so it can be called from any thread; the drawing thread does the
		/// rendering.
		/// </summary>
		public void InvalidateDisplay() {
			displayIsDirty = true;
			displayIsDirtyEvent.Set();
		}

		/// <summary>
		/// Waits on the event, then redraws for as long as the dirty flag stays set. The flag is
		/// cleared before each pass, so an invalidation during a pass causes another. Each pass
		/// runs under lock(this) with a new placement list and stops hover, since thumbnails may
		/// move. When the display ends clean it resets the event and invalidates, so OnPaint shows
		/// the finished buffer. On exit it clears backgroundDrawing for StopBackgroundDrawing.
		/// </summary>
		private void BackgroundDrawingThread() {
			if (ControlSystem.DesignMode)
				return;
			while (!shutdownBackgroundDrawing) {
				this.displayIsDirtyEvent.WaitOne();
				while (displayIsDirty && !shutdownBackgroundDrawing) {
					lock (this) {
						displayIsDirty = false;
						lastDrawnThumbRects = new ArrayList();

						StopHovering();
						Graphics g = this.CreateGraphics();
						this.DrawPhotoCollection(
							first, last, thumbSize, Margin, BackColor, redrawRequired,
							rows, columns, totalThumbnailHeight, photoCollection, font,
							black, g);
						g.Dispose();
					}
				}
				if (!displayIsDirty) {
					displayIsDirtyEvent.Reset();
					this.Invalidate();
				}
			}
			backgroundDrawing = null;
		}

		#endregion

		#region Background Loading Thread

		/// <summary>
		/// Hands the start index and collection to the thread through fields, and runs it at the
		/// lowest priority.
		/// </summary>
		private void StartBackgroundLoading(int backgroundStartImage, PhotoCollection backgroundCollection) {
			if (ControlSystem.DesignMode)
				return;
			if (!EnableBackgroundLoading)
				return;

			ThreadStart threadStart = new ThreadStart(BackgroundLoadingThread);
			backgroundLoading = new Thread(threadStart);
			this.backgroundStartImage = backgroundStartImage;
			this.backgroundCollection = backgroundCollection;
			backgroundLoading.Priority = System.Threading.ThreadPriority.Lowest;
			backgroundLoading.Start();

		}

		/// <summary>
		/// Reads each photo's attributes from the start index to the end, and caches a new
		/// thumbnail where the cache is stale. The shutdown flag is checked before each photo, and
		/// any exception ends loading quietly. Clearing its own fields at exit lets a later loader
		/// start.
		/// </summary>
		private void BackgroundLoadingThread() {
			if (ControlSystem.DesignMode)
				return;
			try {
				for (int i = backgroundStartImage; i < backgroundCollection.Count; i++) {
					if (shutdownBackgroundOperations)
						break;
					PhotoInfo photoInfo = (PhotoInfo)backgroundCollection[i];
					photoInfo.ReadImageAttributes();
					if (ImageCache.IsThumbnailDirty(photoInfo)) {
						ImageCache.CacheThumbnail(photoInfo, thumbSize);
					}
				}
			} catch { }
			backgroundLoading = null;
			this.backgroundCollection = null;
			this.backgroundStartImage = -1;
		}

		/// <summary>
		/// Keeps the shutdown flag set and pumps messages until the loader clears
		/// backgroundLoading, then resets the flag so later loaders can run.
		/// </summary>
		public void StopBackgroundOperations() {
			if (ControlSystem.DesignMode)
				return;
			StopHovering();
			while (backgroundLoading != null) {
				this.shutdownBackgroundOperations = true;
				Application.DoEvents();
			}
			this.shutdownBackgroundOperations = false;
		}

		/// <summary>
		/// Sets the shutdown flag and keeps signalling the event, so a waiting thread wakes, until
		/// the thread clears backgroundDrawing. The flag is then reset for the next start.
		/// </summary>
		public void StopBackgroundDrawing() {
			while (backgroundDrawing != null) {
				this.shutdownBackgroundDrawing = true;
				this.displayIsDirtyEvent.Set();
			}
			this.shutdownBackgroundDrawing = false;
		}

		#endregion

		/// <summary>
		/// The font and brush are released only on explicit disposal; the buffer is disposed in
		/// both cases, after base.Dispose.
		/// </summary>
		protected override void Dispose(bool disposing) {
			if (disposing) {
				if (font != null)
					font.Dispose();
				if (black != null)
					black.Dispose();
			}
			base.Dispose(disposing);
			if (BackgroundBuffer != null)
				BackgroundBuffer.Dispose();
		}

		#endregion

		#region Mouse events

		/// <summary>
		/// Ends a rubber band: it erases the last frame and maps it back to client coordinates.
		/// Ctrl removes intersecting selected thumbnails, Shift adds intersecting ones, and a plain
		/// release replaces the selection with them. Only thumbnails from the last drawing pass are
		/// considered. Listeners get null without a veto, and the panel is redrawn.
		/// </summary>
		protected override void OnMouseUp(MouseEventArgs e) {
			bool selectionChanged = false;
			if (bHaveMouse) {
				bHaveMouse = false;
				if (ptLast.X != -1) {
					// erase the old rect
					Point coordinates = new Point(e.X, e.Y);
					DrawReversibleRectangle(ptOriginal, ptLast);
				}
				ptLast.X = -1;
				ptLast.Y = -1;
				ptOriginal.X = -1;
				ptOriginal.Y = -1;
				ArrayList lastDrawnThumbRects = this.lastDrawnThumbRects;
				int count = lastDrawnThumbRects.Count;
				Rectangle recMouse = new Rectangle(this.PointToClient(lastSelectionRect.Location), lastSelectionRect.Size);
				if ((ModifierKeys & Keys.Control) == Keys.Control) {
					for (int i = 0; i < count; i++) {
						ThumbPlacement thumbPlacement = (ThumbPlacement)lastDrawnThumbRects[i];
						if (recMouse.IntersectsWith(thumbPlacement.imageRect)) {
							if (selectedPhotos.Contains(thumbPlacement.photoInfo)) {
								selectedPhotos.Remove(thumbPlacement.photoInfo);
								selectionChanged = true;
							}
						}
					}
				} else {
					if ((ModifierKeys & Keys.Shift) == Keys.Shift) {
						for (int i = 0; i < count; i++) {
							ThumbPlacement thumbPlacement = (ThumbPlacement)lastDrawnThumbRects[i];
							if (recMouse.IntersectsWith(thumbPlacement.imageRect)) {
								if (!selectedPhotos.Contains(thumbPlacement.photoInfo)) {
									selectedPhotos.Add(thumbPlacement.photoInfo, 0);
									selectionChanged = true;
								}
							}
						}
					} else {
						// A plain release always counts as a change, even when the band touches
						// nothing and the selection ends up empty.
						selectedPhotos.Clear();
						selectionChanged = true;
						for (int i = 0; i < count; i++) {
							ThumbPlacement thumbPlacement = (ThumbPlacement)lastDrawnThumbRects[i];
							if (recMouse.IntersectsWith(thumbPlacement.imageRect)) {
								if (!selectedPhotos.Contains(thumbPlacement.photoInfo)) {
									selectedPhotos.Add(thumbPlacement.photoInfo, 0);
								}
							}
						}
					}
				}
			}
			if (selectionChanged) {
				if (SelectionChanged != null)
					SelectionChanged(null);
				InvalidateDisplay();
			}
		}

		#endregion

	}


}
