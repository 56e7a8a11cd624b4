/*
 * Names the rename-photo command and sets its availability; it defines no image operation.
 */
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;

namespace PhotoFinaleCore
{
	public class RenameCommand : BaseCommand
	{
		public RenameCommand()
		{
			Name = "Rename";
			DisplayName = "Rename Photo";
			MenuName = "&Rename...";
			SetViewerAvailability();
		}
	}
}
