/*
 * Splitter that tiles ImageHorizontal across its width when docked at the top or bottom, and
 * ImageVertical down its height when docked left or right. With no image for the current docking,
 * it draws a translucent cross and its Name instead, so a null image falls back to that.
 */
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

namespace BrinoVik
{
	public class PictureSplitter : System.Windows.Forms.Splitter
	{
		#region Private Members
		private Image	imageHorizontal;
		private Image	imageVertical;

		#endregion

		#region Properties
		/// <summary>
		/// Image tiled when docked at the top or bottom
		/// </summary>
		[Browsable(true)]
		public Image ImageHorizontal
		{
			get {return imageHorizontal;}
			// Invalidate followed by Update repaints at once instead of waiting for the next paint
			// message.
			set { imageHorizontal = value;
				Invalidate();
				Update();}
		}

		/// <summary>
		/// Image tiled when docked at the left or right
		/// </summary>
		[Browsable(true)]
		public Image ImageVertical
		{
			get {return imageVertical;}
			set { imageVertical = value;
				Invalidate();
				Update();}
		}

		#endregion

		#region Con(De)structors
		/// <summary>
		/// Constructor
		/// </summary>
		public PictureSplitter()
		{
			
		}
		#endregion

		protected override void OnPaint(PaintEventArgs pe)
		{
			if (imageHorizontal != null)
			{
				if (Dock == System.Windows.Forms.DockStyle.Top || Dock == System.Windows.Forms.DockStyle.Bottom)
				{
					// Tiles start at the clip rectangle's edge, not the control's: with a clip
					// starting at x=30 and a 20-pixel image, they are drawn at 30, 50, 70 and so
					// on until the clip's right edge.
					for (int h = pe.ClipRectangle.Left; h<pe.ClipRectangle.Right; h+=imageHorizontal.Width)
						pe.Graphics.DrawImage(imageHorizontal, h, 0);
					pe.Dispose();
					return;
				}
			}

			if (imageVertical != null)
			{
				if (Dock == System.Windows.Forms.DockStyle.Left || Dock == System.Windows.Forms.DockStyle.Right)
				{
					for (int v = pe.ClipRectangle.Top; v<pe.ClipRectangle.Bottom; v+=imageVertical.Height)
						pe.Graphics.DrawImage(imageVertical, 0, v);
					pe.Dispose();
					return;
				}
			}

			// Is image not there or was overloaded?
			// Draw diagonal cross
			Color crossColor = Color.FromArgb(128,255,1,252);
			Pen crossPen = new Pen(crossColor, 1);
			Font font = new Font("Arial", 8, FontStyle.Bold, GraphicsUnit.Pixel);
            
			pe.Graphics.DrawRectangle(crossPen,pe.ClipRectangle);
			pe.Graphics.DrawLine(crossPen, 0, 0, Width, Height);
			pe.Graphics.DrawLine(crossPen, Width, 0, 0, Height);
			pe.Graphics.DrawString(this.Name, font, 
				new SolidBrush(Color.Yellow), 5, 5);
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			if (Capture)
			{

			}
			base.OnMouseMove (e);
		}
	}
}
