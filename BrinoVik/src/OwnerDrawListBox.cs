/*
 * List box that draws every entry as the fixed word "Item" with a beige border, whatever object
 * the entry holds.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace BrinoVik
{
	public class OwnerDrawListBox : System.Windows.Forms.ListBox
	{
		public OwnerDrawListBox()
		{
			DrawMode		= System.Windows.Forms.DrawMode.OwnerDrawFixed;
		}

		protected override void OnDrawItem(System.Windows.Forms.DrawItemEventArgs e)
		{
			base.OnDrawItem(e); // let any other drawing happen first.

			if (e.Index == -1) 
				return;

			SolidBrush theBrush = new SolidBrush(ForeColor);

			e.Graphics.DrawString("Item", Font, theBrush, 
				e.Bounds.Left, e.Bounds.Top);
			
			e.Graphics.DrawRectangle(new Pen(Color.Beige), e.Bounds.Left, e.Bounds.Top, e.Bounds.Width, e.Bounds.Height);
	
			// The focus rectangle is drawn only when Focus is the only state flag set.
			if (e.State == System.Windows.Forms.DrawItemState.Focus) 
				e.DrawFocusRectangle();

			theBrush.Dispose();
		}
	}

}
