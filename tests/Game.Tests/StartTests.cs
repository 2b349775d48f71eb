/*
 * Launches the game, runs ten frames and expects the title screen with its Start button and no
 * error.
 */
using Xunit;

public class StartTests
{
	[Fact]
	public void TheStartShowsTheTitleScreenAndTakesCommands()
	{
		string output = new HostRun().Run("frames 10\nshow");
		Assert.Contains("scene MainScene", output);
		Assert.Contains("Button _Button_Start", output);
		Assert.DoesNotContain("Error", output);
	}
}
