/*
 * List view of the same colors with their swatch icons, one ListViewItem per ListColor, with the
 * ListColor kept as that item's user data in DataListView's table. Like the combo box, it fills
 * itself only when ControlSystem.DesignMode is false at construction, though the image list is
 * attached either way.
 */
using System.Drawing;
using System.Windows.Forms;

namespace BrinoVik
{
	public class ColorSelectorListView : DataListView
	{

		public ColorSelectorListView()
		{
			SmallImageList = ColorSelectorBaseData.ImageList;
			this.View	  = System.Windows.Forms.View.Details;

			MultiSelect = false;

			Items.Clear();

			if (ControlSystem.DesignMode)
				return;

			for (int i=0; i < ColorSelectorBaseData.Items.Count; i++)
			{
				ListColor	curColor = (ListColor)ColorSelectorBaseData.Items.GetByIndex(i);
				ListViewItem item	 = new ListViewItem(curColor.Item.Text, curColor.Item.ImageIndex);
				AddUserDataItem(item,curColor);
			}
	
			Items[0].Selected = true; 
		}



		public Color SelectedColor
		{
			get
			{                
				// No selection reads as White, as does a selected item without user data.
				if(SelectedItems.Count == 0)
					return Color.White;

				ListColor lc = (ListColor)GetUserData(SelectedItems[0]);
				if (lc != null)
					return lc.Color;
				else
					return Color.White;
			}
			set
			{
				for(int i=0; i < Items.Count; i++)
				{
					ListColor listColor = (ListColor)GetUserData(Items[i]);
					if(listColor.Color == value)
						Items[i].Selected = true;
				}
			}
		}

		
	}
}
