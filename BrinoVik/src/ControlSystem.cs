namespace BrinoVik
{
	public class ControlSystem
	{
		public ControlSystem()
		{
		}
		/// <summary>
		/// The colour controls stay empty until the host sets this to false before creating them.
		/// </summary>
		public static bool DesignMode = true;	// Use this to bypass code that only runs onRuntime for controls
	}
}
