using System;
using System.Collections;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Xml;

namespace PhotoFinaleCore
{
	/// <summary>
	/// The print templates shipped with the program in data/PrintTemplates.xml beside it:
	/// paper sizes, each with its list of page layouts. Items maps the paper name to an ArrayList
	/// of PageLayout, in file order.
	/// </summary>
	public class PrintTemplates
	{
		public const string FileName = "PrintTemplates.xml";

		private static SortedList items = new SortedList();

		public static IDictionary Items
		{
			get { return items; }
		}

		/// <summary>
		/// The templates file lives in the data folder of the program's directory.
		/// </summary>
		public static string FilePath
		{
			get { return Path.Combine(Path.Combine(PhotoSystem.ApplicationDirectory, "data"), FileName); }
		}

		/// <summary>
		/// Reads the templates file again, replacing whatever was read before.
		/// </summary>
		public static void Parse()
		{
			XmlDocument doc = new XmlDocument();
			doc.Load(FilePath);

			SortedList parsed = new SortedList();
			foreach (XmlElement paper in doc.DocumentElement.SelectNodes("Paper"))
			{
				string category = paper.GetAttribute("name");
				SizeF paperSize = new SizeF(ReadFloat(paper, "width"), ReadFloat(paper, "height"));
				ArrayList layouts = new ArrayList();
				foreach (XmlElement layout in paper.SelectNodes("Layout"))
				{
					PageOrientation orientation = PageOrientation.Either;
					if (layout.HasAttribute("orientation"))
						orientation = (PageOrientation)Enum.Parse(typeof(PageOrientation), layout.GetAttribute("orientation"), true);
					PageUnit unit = PageUnit.Inch;
					if (layout.GetAttribute("unit") == "cm")
						unit = PageUnit.Centimeter;
					bool borderless = layout.GetAttribute("borderless") == "true";

					PageLayout pageLayout = new PageLayout(layout.GetAttribute("name"), paperSize, orientation, unit, borderless);
					foreach (XmlElement frame in layout.SelectNodes("Frame"))
					{
						pageLayout.AddItem(new RectangleF(ReadFloat(frame, "x"), ReadFloat(frame, "y"),
							ReadFloat(frame, "width"), ReadFloat(frame, "height")));
					}
					layouts.Add(pageLayout);
				}
				parsed[category] = layouts;
			}
			items = parsed;
		}

		private static float ReadFloat(XmlElement element, string attribute)
		{
			return float.Parse(element.GetAttribute(attribute), CultureInfo.InvariantCulture);
		}
	}
}
