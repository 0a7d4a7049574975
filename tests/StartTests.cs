using Xunit;

namespace Tests
{
	public class StartTests
	{
		[Fact]
		public void TheStartShowsTheLoadingTipThenTheMainMenu()
		{
			GameSession game = new GameSession();
			Assert.Contains("loading: Compared to other players", game.StartOutput);
			Assert.Contains("scene 1 UIMain", game.StartOutput);
			Assert.DoesNotContain("Exception", game.StartOutput);
		}
	}
}
