/*
 * Drop-down list that draws each entry as an image from a caller-supplied ImageList, followed by
 * its name; both are looked up by the item's index.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.Drawing;

namespace BrinoVik
{
	// Represents a custom combobox that can draw custom objects in 
	// its listitems.

	public class OwnerDrawComboBox : System.Windows.Forms.ComboBox
	{
		private	ImageList itemImages;
		private	ArrayList itemNames;

		public OwnerDrawComboBox()
		{
			DrawMode		= System.Windows.Forms.DrawMode.OwnerDrawFixed;
			DropDownStyle	= ComboBoxStyle.DropDownList;
			DropDownWidth	= 145;
		}


		/// <summary>
		/// The image list and the name list must both be given and have equal counts, or the call
		/// does nothing. The box then owns the image list and disposes the previous one on the next
		/// call, while the name list is kept by reference.
		/// </summary>
		public void SetListData(ImageList itemImages, ArrayList itemNames)
		{
			if (itemImages == null || itemNames == null)
				return;

			if (itemImages.Images.Count != itemNames.Count)
				return;

			if (this.itemImages  != null)
				this.itemImages.Dispose();

			this.itemImages  = itemImages;
			this.itemNames   = itemNames;
			
			Items.Clear();
			for (int i=0; i<itemNames.Count; i++)
				Items.Add(itemNames[i]);

			// Set default selection in combobox

			if (itemNames.Count > 0)
				SelectedIndex = 0;
				
		}

		protected override void OnDrawItem(System.Windows.Forms.DrawItemEventArgs e)
		{
			base.OnDrawItem(e); // let any other drawing happen first.

			if (e.Index == -1) 
				return;

			SolidBrush theBrush = new SolidBrush(ForeColor);

			e.Graphics.DrawImage(itemImages.Images[e.Index], e.Bounds.Left, e.Bounds.Top, 
				itemImages.ImageSize.Width, itemImages.ImageSize.Height);

			e.Graphics.DrawString((string)itemNames[e.Index], Font, theBrush, 
				e.Bounds.Left + itemImages.ImageSize.Width + 1, e.Bounds.Top);
	
			// Because this is an equality test, the focus rectangle appears only when Focus is the
			// sole state flag.
			if (e.State == System.Windows.Forms.DrawItemState.Focus) 
				e.DrawFocusRectangle();

			theBrush.Dispose();
		}
	}
}
