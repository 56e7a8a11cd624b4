using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using System.Collections;

namespace BrinoVik
{
	/// <summary>
	/// Shared, lazily built catalogue of every named Color, each with an 18x18 swatch. All selector
	/// controls read the same static list and image list.
	/// </summary>
	public class ColorSelectorBaseData
	{
		// A sorted list of all the available colors.

		private static SortedList	colorList;
		private static	ImageList	imageColorSelectorBaseData = new ImageList();


		/// <summary>
		/// The swatch rectangle at (1,2) is 15x15. A 1-pixel outline covers x 1..16 and y 2..17, so
		/// it fits inside the 18x18 bitmap.
		/// </summary>
		private static Size size = new Size(18, 18);
		private static Rectangle rect = new Rectangle(1, 2, 15, 15); 

		public ColorSelectorBaseData()
		{
		}

		public static ImageList	ImageList
		{
			get	{	return ColorSelectorBaseData.imageColorSelectorBaseData;	}
		}
	
		public static SortedList Items
		{
			// Only Items triggers the build. Reading the ImageList property does not, so read
			// Items first.
			get { if (ColorSelectorBaseData.colorList == null) BuildSortedColorSelectorBaseData(); return ColorSelectorBaseData.colorList; }
		}


		private static void BuildSortedColorSelectorBaseData()
		{
			Type ct = typeof(Color);
			PropertyInfo[] propInfos = ct.GetProperties();

			Pen blackPen = new Pen(Color.Black, 1);
			ColorSelectorBaseData.colorList = new SortedList();
			ColorSelectorBaseData.imageColorSelectorBaseData.ImageSize = size;

			// add unadulterated white to the colorlist

			ColorAdd(System.Drawing.Color.White);		// First color of every list

			// add all standard system colors to the colorlist

			for (int i=0; i<propInfos.Length; i++)
			{
				// Only the static Color-typed properties are named colours. The instance
				// properties (R, Name, IsEmpty...) are skipped here.
				if(propInfos[i].PropertyType != typeof(Color))
					continue;

				// A null target works because the named colours are static properties.
				Color color = (Color)propInfos[i].GetValue(null, null);
				ColorAdd(color);
			}

			// create a ImageColorSelectorBaseData for every color in colorList
	
			int i2 = 0;

			// SortedList enumerates in key order, so i2 is also the entry's position in Items. The
			// controls rely on list index equalling image index.
			foreach (DictionaryEntry dict in ColorSelectorBaseData.colorList)
			{
				ListColor	curColor			= (ListColor)dict.Value;
				curColor.Item.ImageIndex = i2;

				curColor.Image   = new Bitmap(size.Width, size.Height);
				curColor.Item.Text	   = curColor.Color.Name;

				Graphics graphics	 = Graphics.FromImage(curColor.Image);
				graphics.Clear(System.Drawing.Color.White);

				SolidBrush	b     = new SolidBrush(curColor.Color);
				graphics.FillRectangle(b, ColorSelectorBaseData.rect);
				graphics.DrawRectangle(blackPen, ColorSelectorBaseData.rect);

				b.Dispose();
				graphics.Dispose();

				ColorSelectorBaseData.imageColorSelectorBaseData.Images.Add(curColor.Image);
				i2++;
			}


			blackPen.Dispose();
		}



		/**********************************************************************

		// Method  : private void ColorAdd(Color color)
		// Purpose : Adds a color to the sorted list of colors with a sort key

		***********************************************************************/

		private static void ColorAdd(Color color)
		{
			ListColor lcol		 = new ListColor();
			lcol.Color			 = color;

			// "000.000" pads the value so that string order matches numeric order. A hue of 225.0
			// gives "225.000" and a brightness of 0.5 gives "000.500".
			String	colHue		 = lcol.Color.GetHue().ToString("000.000");
			String	colBrightness= lcol.Color.GetBrightness().ToString("000.000");
			String	colSaturation= lcol.Color.GetSaturation().ToString("000.000");

			// The white, grey and black colors are grouped by their own sortkey.

			if (lcol.Color.GetSaturation() == 0 )
				colHue = "999" + colHue;
			// Colors with a Hue less than that of RoyalBlue are grouped by their own sortkey

			else if (lcol.Color.GetHue() < Color.RoyalBlue.GetHue())
				colHue = "998" + colHue;
						
		
			// create sortkey 
		
			String colKey = colHue+colBrightness+colSaturation;

			// Add the color only if colKey doesn't already exist.
			if(!ColorSelectorBaseData.colorList.Contains(colKey) && lcol != null)
				ColorSelectorBaseData.colorList.Add(colKey, lcol);
		}

	}

	/**********************************************************************

	// Class   : public class ListColor
	// Purpose : Holds information about a color for internal use

	***********************************************************************/
	public class ListColor
	{
		public Color 	Color;
		public Image	Image;
		public String	ColorSortingKey;		
		public ListViewItem Item= new ListViewItem();

		public ListColor()
		{
		}
	}

}
