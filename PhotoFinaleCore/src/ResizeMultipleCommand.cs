/*
 * Names the resize-multiple-photos command and sets its availability; it defines no image
 * operation.
 */
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;

namespace PhotoFinaleCore
{
	public class ResizeMultipleCommand : BaseCommand
	{
		public ResizeMultipleCommand()
		{
			Name = "ResizeMultiple";
			DisplayName = "Resize Multiple Photos";
			MenuName = "Resize Multiple Photos...";
			SetBundleAvailability();
		}
	}
}
