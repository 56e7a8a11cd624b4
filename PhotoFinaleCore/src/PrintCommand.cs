/*
 * Names the print command and sets its availability; it defines no image operation.
 */
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;

namespace PhotoFinaleCore
{
	public class PrintCommand : BaseCommand
	{
		public PrintCommand()
		{
			Name = "Print";
			DisplayName = "Print";
			MenuName = "&Print...";
			SetBundleAvailability();
		}
	}
}
