namespace PhotoFinaleCore
{
	using System.Collections;
	using System.Drawing;
	using System.Windows.Forms;

	public partial class ThumbPanel
	{
		/// <summary>
		/// Everything the drawing thread and the ThumbSize setter use is made here, because the
		/// designer starts the drawing thread (RedrawEnabled) and sets ThumbSize before anything
		/// else runs. The window handle is made here too, on the thread that creates the panel:
		/// the drawing thread draws through CreateGraphics, which would otherwise make the
		/// handle on the drawing thread, where no messages are ever pumped for it.
		/// </summary>
		public ThumbPanel()
		{
			scroll = new HScrollBar();
			scroll.Dock = DockStyle.Bottom;
			scroll.Visible = false;
			scroll.ValueChanged += new System.EventHandler(this.scroll_ValueChanged);
			Controls.Add(scroll);

			font = new Font("Arial", 8f);
			black = new SolidBrush(Color.Black);
			selectedColor = new Pen(Color.DarkBlue, HighLightThickness);

			lastDrawnThumbRects = new ArrayList();
			thumbRects = lastDrawnThumbRects;
			BackgroundBuffer = new Bitmap(Width, Height, System.Drawing.Imaging.PixelFormat.Format24bppRgb);

			EnableBackgroundLoading = true;
			CreateHandle();
		}
	}
}
