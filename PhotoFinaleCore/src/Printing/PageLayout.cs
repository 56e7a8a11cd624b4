using System.Collections;
using System.Drawing;

namespace PhotoFinaleCore
{
	/// <summary>
	/// A named arrangement of photo frames on one sheet of paper, read from the print templates.
	/// The frames and the paper size are given for the portrait sheet; in landscape the sheet is
	/// turned a quarter turn and the frames turn with it. All sizes are in inches; Unit only
	/// chooses the unit the sizes are shown in.
	/// </summary>
	public class PageLayout
	{
		private string name;
		private SizeF portraitPaperSize;
		private ArrayList portraitItems = new ArrayList();
		private PageOrientation fixedOrientation = PageOrientation.Either;
		private PageOrientation orientation = PageOrientation.Portrait;
		private PageUnit unit = PageUnit.Inch;
		private bool borderless;

		public PageLayout(string name, SizeF paperSize, PageOrientation fixedOrientation, PageUnit unit, bool borderless)
		{
			this.name = name;
			this.portraitPaperSize = paperSize;
			this.fixedOrientation = fixedOrientation;
			this.unit = unit;
			this.borderless = borderless;
			if (fixedOrientation == PageOrientation.Landscape)
				orientation = PageOrientation.Landscape;
		}

		public void AddItem(RectangleF frame)
		{
			portraitItems.Add(frame);
		}

		public string Name { get { return name; } }

		public int ItemCount { get { return portraitItems.Count; } }

		public PageUnit Unit { get { return unit; } }

		/// <summary>
		/// True when the frames reach the paper's edges, so the printer must print without
		/// margins.
		/// </summary>
		public bool Borderless { get { return borderless; } }

		/// <summary>
		/// Either when the user may choose; otherwise the one orientation the layout is printed in.
		/// </summary>
		public PageOrientation FixedOrientation { get { return fixedOrientation; } }

		/// <summary>
		/// A layout with a fixed orientation keeps it whatever is set.
		/// </summary>
		public PageOrientation Orientation
		{
			get { return orientation; }
			set
			{
				if (fixedOrientation != PageOrientation.Either)
					return;
				if (value == PageOrientation.Portrait || value == PageOrientation.Landscape)
					orientation = value;
			}
		}

		/// <summary>
		/// The sheet in the current orientation: 8.5 x 11 in portrait is 11 x 8.5 in landscape.
		/// </summary>
		public SizeF PaperSize
		{
			get
			{
				if (orientation == PageOrientation.Landscape)
					return new SizeF(portraitPaperSize.Height, portraitPaperSize.Width);
				return portraitPaperSize;
			}
		}

		/// <summary>
		/// The frame in the current orientation. Landscape turns the portrait sheet a quarter
		/// turn counter-clockwise: the portrait frame (x, y, w, h) on a sheet w0 wide becomes
		/// (y, w0 - x - w, h, w).
		/// </summary>
		public PhotoPlacement Item(int index)
		{
			RectangleF r = (RectangleF)portraitItems[index];
			if (orientation == PageOrientation.Landscape)
				r = new RectangleF(r.Y, portraitPaperSize.Width - r.X - r.Width, r.Height, r.Width);
			return new PhotoPlacement(r);
		}
	}
}
