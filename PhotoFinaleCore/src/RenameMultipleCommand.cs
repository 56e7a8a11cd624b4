/*
 * Names the batch rename command; here the display name, not the menu name, carries the ampersand
 * and ellipsis.
 */
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;

namespace PhotoFinaleCore
{
	public class RenameMultipleCommand : BaseCommand
	{
		public RenameMultipleCommand()
		{
			Name = "RenameMultiple";
			DisplayName = "Rename &Multiple Photos...";
			MenuName = "Rename Multiple Photos";
			SetViewerAvailability();
		}
	}
}
