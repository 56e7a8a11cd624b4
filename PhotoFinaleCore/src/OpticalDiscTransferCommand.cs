/*
 * Names the get-photos-from-CD command and sets its availability; it defines no image operation.
 */
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;

namespace PhotoFinaleCore
{
	public class OpticalDiscTransferCommand : BaseCommand
	{
		public OpticalDiscTransferCommand()
		{
			Name = "OpticalDiscTransfer";
			DisplayName = "Get Photos from CD";
			MenuName = "Get Photos from CD...";
			SetViewerAvailability();
		}
	}
}
