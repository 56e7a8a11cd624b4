/*
 * Registers the find-and-add-photo-folders command by its names and availability only; it changes
 * no image.
 */
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;

namespace PhotoFinaleCore
{
	public class AutoFindCommand : BaseCommand
	{
		public AutoFindCommand()
		{
			Name = "AutoFind";
			DisplayName = "Automatically Find and Organize Photos";
			MenuName = "&Find and Add New Photo Folders...";
			SetBundleAvailability();
		}
	}
}
