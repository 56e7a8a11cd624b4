/*
 * Owner-drawn drop-down list of the colors built by ColorSelectorBaseData, each drawn as its
 * swatch image and name. The constructor fills the list only when ControlSystem.DesignMode is
 * false at that moment; with its default of true the box stays empty. Items are the shared
 * ListColor objects themselves. They are added in the sorted list's order, which is also the order
 * their swatches went into the shared image list, so an item's index doubles as its image index.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace BrinoVik
{
	/**********************************************************************

	// Class   : public class ColorSelectorComboBox : System.Windows.Forms.ComboBox
	// Purpose : It is a custom control that is populated with the colors 
	//			 of the system color

	***********************************************************************/
	public class ColorSelectorComboBox : ComboBox
	{
		public ColorSelectorComboBox()
		{
			DrawMode		= System.Windows.Forms.DrawMode.OwnerDrawFixed;
			DropDownStyle	= ComboBoxStyle.DropDownList;
			DropDownWidth	= 145;

			if (ControlSystem.DesignMode)
				return;

			InitColors();
		}


		private void InitColors()
		{
			Items.Clear();

			for (int i=0; i < ColorSelectorBaseData.Items.Count; i++)
			{
				ListColor	curColor = (ListColor)ColorSelectorBaseData.Items.GetByIndex(i);
				ListViewItem item	 = new ListViewItem(curColor.Item.Text, curColor.Item.ImageIndex);
				Items.Add(curColor);
			}

			if (Items.Count>0)
				SelectedIndex = 0; 
		}



		protected override void OnDrawItem(System.Windows.Forms.DrawItemEventArgs e)
		{
			base.OnDrawItem(e);
			
			if (e.Index == -1) 
				return;

			e.DrawBackground();

			ListColor	 listColor = (ListColor)Items[e.Index];
			SolidBrush	 theBrush = new SolidBrush(Color.Black);

			// Indexing the shared image list by e.Index relies on the items staying in the order
			// InitColors added them; inserting or removing items would pair names with the wrong
			// swatches.
			e.Graphics.DrawImageUnscaled(ColorSelectorBaseData.ImageList.Images[e.Index],e.Bounds.Left, e.Bounds.Top);
			e.Graphics.DrawString(listColor.Item.Text, Font, theBrush, e.Bounds.Left+22, e.Bounds.Top);
	
			if ((e.State & System.Windows.Forms.DrawItemState.Focus) == System.Windows.Forms.DrawItemState.Focus)
				e.DrawFocusRectangle();

			theBrush.Dispose();
		}


		public Color SelectedColor
		{
			get
			{                
				if(SelectedItem == null || SelectedIndex == -1)
					return Color.White;

				ListColor lc = (ListColor)SelectedItem;
				if (lc != null)
					return lc.Color;
				else
					return Color.White;
			}
			set
			{
				for(int i=0; i < Items.Count; i++)
				{
					ListColor listColor = (ListColor)Items[i];
					// Color equality also compares the known-color identity, so a color made with
					// Color.FromArgb does not match a named entry with the same ARGB value. Each
					// match is selected in turn, so the last one wins, and with no match the
					// selection is left unchanged.
					if(listColor.Color == value)
						SelectedIndex = i;
				}
			}
		}

		public int SelectedColorArgb
		{
			get
			{                
				if(SelectedItem == null || SelectedIndex == -1)
					return Color.White.ToArgb();

				ListColor lc = (ListColor)SelectedItem;
				if (lc != null)
					return lc.Color.ToArgb();
				else
					return Color.White.ToArgb();
			}
			set
			{
				for(int i=0; i < Items.Count; i++)
				{
					ListColor listColor = (ListColor)Items[i];
					if(listColor.Color.ToArgb() == value)
						SelectedIndex = i;
				}
			}
		}




	}
}
