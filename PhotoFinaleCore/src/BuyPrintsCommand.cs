/*
 * Names the buy-prints command; it uses the expired availability tier and defines no image
 * operation.
 */
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;

namespace PhotoFinaleCore
{
	public class BuyPrintsCommand : BaseCommand
	{
		public BuyPrintsCommand()
		{
			Name = "BuyPrints";
			DisplayName = "&Buy Prints...";
			MenuName = "&Buy Prints...";
			SetExpiredAvailability();
		}
	}
}
