/*
 * Red-eye removal command that inherits tile-based undo from GridRegionCommand.
 */
using LowLib;

namespace PhotoFinaleCore
{
	public class RedEyeCommand : GridRegionCommand
	{
		public RedEyeCommand()
		{
			Name = "RedEye";
			DisplayName = "Remove Red Eye";
			MenuName = "&Remove Red Eye...";
			SetViewerAvailability();
		}
	}
}
