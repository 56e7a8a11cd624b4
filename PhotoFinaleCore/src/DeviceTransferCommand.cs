/*
 * Names the command that brings in photos from a camera, scanner, CD or card reader; it defines no
 * image operation.
 */
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;

namespace PhotoFinaleCore
{
	public class DeviceTransferCommand : BaseCommand
	{
		public DeviceTransferCommand()
		{
			Name = "DeviceTransfer";
			DisplayName = "From Camera, Scanner, CD, or Card Reader...";
			MenuName = "From &Camera, Scanner, CD, Card Reader...";
			SetViewerAvailability();
		}
	}
}
