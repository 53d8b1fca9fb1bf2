/*
 * A fresh device with no seeded record signs in as Player 1 and reaches the intro once loading is
 * done.
 */
using Xunit;

public class StartTests
{
	[Fact]
	public void ANewDeviceSignsInAndTheIntroBegins()
	{
		using var game = new Game();
		var output = game.Run("one", "wait 30", "show");
		Assert.Contains("UserName=\"Player 1\"", output);
		Assert.Contains("pannelIntro:", output);
		Assert.DoesNotContain("loading_panel:", output);
	}
}
