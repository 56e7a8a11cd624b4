/*
 * Names the e-mail photo command and sets its availability; it defines no image operation.
 */
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;

namespace PhotoFinaleCore
{
	public class EMailPhotoCommand : BaseCommand
	{
		public EMailPhotoCommand()
		{
			Name = "EMailPhoto";
			DisplayName = "E-Mail Photo";
			MenuName = "E-&Mail...";
			SetViewerAvailability();
		}
	}
}
