/*
 * Holds a single static startup action for the whole program.
 */
namespace PhotoFinaleCore
{
	public class Main
	{
		public Main()
		{
		}

		public static StartupAction StartupAction;
	}

}
