/*
 * Names the large-paper printing capability; it has no menu text and no image operation.
 */
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;

namespace PhotoFinaleCore
{
	public class PrintLargeSizesCommand : BaseCommand
	{
		public PrintLargeSizesCommand()
		{
			Name = "PrintLargeSizes";
			DisplayName = "Print Large Paper Sizes";
			SetBundleAvailability();
		}
	}
}
