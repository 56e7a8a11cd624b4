using System;
using System.Drawing;
using System.Windows.Forms;

namespace PhotoFinaleCore
{
	public partial class Viewer
	{
		/// <summary>
		/// The scroll bars sit on the bottom and right edges and stay hidden until the zoomed
		/// image is larger than the viewer.
		/// </summary>
		public Viewer()
		{
			hScroll = new System.Windows.Forms.HScrollBar();
			vScroll = new System.Windows.Forms.VScrollBar();
			hScroll.Dock = DockStyle.Bottom;
			vScroll.Dock = DockStyle.Right;
			hScroll.SmallChange = smallScrollIncrement;
			vScroll.SmallChange = smallScrollIncrement;
			hScroll.ValueChanged += new System.EventHandler(this.scroll_ValueChanged);
			vScroll.ValueChanged += new System.EventHandler(this.scroll_ValueChanged);
			Controls.Add(hScroll);
			Controls.Add(vScroll);
			hScrollEnabled = false;
			vScrollEnabled = false;

			qualityThreshold = HighQuality;
			useHighQuality = true;
		}

		/// <summary>
		/// Shows the image. The zoom and zoom mode are kept (fit mode fits the new image). The
		/// image shown before is disposed when DisposePrevious is set, unless it is the same
		/// image. Every tool is told, with newSize true when the size changed.
		/// </summary>
		public void LoadImage(LowLib.PhotoImage photoImage)
		{
			LowLib.PhotoImage previous = lowViewer.GetImage();
			lowViewer.SetImage(photoImage);
			if (disposePrevious && previous != null && previous != photoImage)
				previous.Dispose();

			Size newPhotoSize = new Size(photoImage.Width, photoImage.Height);
			bool newSize = newPhotoSize != originalPhotoSize;
			originalPhotoSize = newPhotoSize;
			// A new size makes the last shown area meaningless; an empty one makes the next zoom
			// centre on the photo's middle.
			if (newSize)
				imageDisplayArea = RectangleF.Empty;
			imageLoaded = true;

			for (int i = 0; i < toolList.Count; i++)
			{
				Tool tool = (Tool)toolList[i];
				tool.ImageChanged(photoImage, newSize);
			}

			ScrollLimitsChanged();
			VisibleAreaChanged();
			DrawViewer();
		}

		/// <summary>
		/// Leaves the viewer empty. ZoomChanged gets -1, meaning there is no zoom to show.
		/// </summary>
		public void ClearImage()
		{
			LowLib.PhotoImage previous = lowViewer.GetImage();
			lowViewer.Clear();
			if (disposePrevious && previous != null)
				previous.Dispose();

			imageLoaded = false;
			originalPhotoSize = Size.Empty;
			imageDisplayArea = RectangleF.Empty;
			ScrollLimitsChanged();
			Invalidate();
			if (ZoomChanged != null)
				ZoomChanged(-1);
		}

		/// <summary>
		/// Works out the area left for the image, the zoomed image size and how many image pixels
		/// fit across and down, and sets up the scroll bars. A bar is shown only when the zoomed
		/// image is larger than the viewer in that direction (never in fit mode); a shown bar
		/// takes its width off the area, which can make the other bar needed too. Scroll values
		/// are zoomed pixels: Maximum is the zoomed size and LargeChange the visible size, and the
		/// value is kept within Maximum - LargeChange.
		/// </summary>
		private void ScrollLimitsChanged()
		{
			Size client = ClientSize;
			bool needH = false;
			bool needV = false;

			if (imageLoaded && zoom > 0)
			{
				zoomedSize = new SizeF(originalPhotoSize.Width * zoom, originalPhotoSize.Height * zoom);
				if (zoomMode != ViewerZoomMode.FitToViewer)
				{
					needH = zoomedSize.Width > client.Width;
					needV = zoomedSize.Height > client.Height - (needH ? hScroll.Height : 0);
					if (needV && !needH)
						needH = zoomedSize.Width > client.Width - vScroll.Width;
				}
			}
			else
			{
				zoomedSize = new SizeF(0, 0);
			}

			controlSize = new SizeF(client.Width - (needV ? vScroll.Width : 0), client.Height - (needH ? hScroll.Height : 0));
			if (zoom > 0)
			{
				visibleAreaX = (float)Math.Ceiling(controlSize.Width / zoom);
				visibleAreaY = (float)Math.Ceiling(controlSize.Height / zoom);
			}

			bool wasEnabled = scrollChangeEnabled;
			scrollChangeEnabled = false;
			SetScrollBarLimits(hScroll, needH, zoomedSize.Width, controlSize.Width);
			SetScrollBarLimits(vScroll, needV, zoomedSize.Height, controlSize.Height);
			scrollChangeEnabled = wasEnabled;
			largeScrollChangeX = hScroll.LargeChange;
			largeScrollChangeY = vScroll.LargeChange;

			hScrollEnabled = needH;
			vScrollEnabled = needV;
		}

		private static void SetScrollBarLimits(ScrollBar scroll, bool needed, float zoomedLength, float visibleLength)
		{
			if (!needed)
			{
				scroll.Value = 0;
				return;
			}
			scroll.Minimum = 0;
			scroll.Maximum = Math.Max(1, (int)zoomedLength);
			scroll.LargeChange = Math.Max(1, Math.Min(scroll.Maximum, (int)visibleLength));
			scroll.Value = Math.Max(0, Math.Min(scroll.Value, scroll.Maximum - scroll.LargeChange));
		}
	}
}
