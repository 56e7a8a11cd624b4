/*
 * Looks up commands by their menu text, including the ampersand access-key marks, and expects null
 * for unknown text.
 */
using PhotoFinaleCore;
using Xunit;

namespace PhotoFinale.Tests.Core
{
	[Collection("PhotoSystem")]
	public class CommandSystemTests
	{
		[Fact]
		public void FindsACommandByItsMenuText()
		{
			string unused = CoreEnvironment.Root;
			Assert.IsType<ResizeCommand>(CommandSystem.FromMenuText("Re&size..."));
			Assert.IsType<SharpenCommand>(CommandSystem.FromMenuText("S&harpen"));
			Assert.Null(CommandSystem.FromMenuText("No such menu"));
		}
	}
}
