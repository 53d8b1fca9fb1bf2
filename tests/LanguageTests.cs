using System.IO;
using Xunit;

public class LanguageTests
{
	// The intro's first caption and the home screen's invite label, as a new player sees them.
	static string Start(Game game, string prefs)
	{
		Directory.CreateDirectory(game.Device("one"));
		if (prefs != null)
			File.WriteAllText(Path.Combine(game.Device("one"), "prefs.txt"), prefs);
		return game.Run("one", "wait 5", "show");
	}

	[Fact]
	public void TheSavedLanguageShowsOnTheScreens()
	{
		using var game = new Game();
		var output = Start(game, "LANG=VN\n");
		Assert.Contains("Caption=\"Ngày xửa ngày xưa", output);
		Assert.Contains("Label=\"Mời\"", output);
	}

	[Fact]
	public void WithoutASavedLanguageTheScreensAreInEnglish()
	{
		using var game = new Game();
		var output = Start(game, null);
		Assert.Contains("Caption=\"Once upon a time", output);
		Assert.Contains("Label=\"Invite\"", output);
	}
}
