/*
 * Names the create-web-page-from-folder command and sets its availability; it defines no image
 * operation.
 */
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;

namespace PhotoFinaleCore
{
	public class CreateWebPageCommand : BaseCommand
	{
		public CreateWebPageCommand()
		{
			Name = "CreateWebPage";
			DisplayName = "Create Photo Web Page";
			MenuName = "Create &Web Page from Photo Folder...";

			SetBundleAvailability();
		}
	}
}
