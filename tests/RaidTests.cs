/*
 * These tests script monster raids on a level-3 pig farm through the Game helper and check its
 * text snapshots. They cover the warning, the monster arriving, tapping it to death, letting it
 * eat a pet, raid size by farm level, elephants fighting, the habitat buttons and dragging a pet
 * away. Each test seeds a device with Farm and plays a command list with Run. Shows splits the
 * output into one string per "show" command, in order, so shows[i] is the i-th snapshot.
 */
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

public class RaidTests
{
	/// <summary>
	/// The leading number of each spec reappears as the pet's level, so every pig here shows as
	/// "pig lv 3".
	/// </summary>
	static string[] Pigs(int n) => Enumerable.Repeat("pig 3 -1 0", n).ToArray();

	[Fact]
	public void AWarnedRaidBringsAMonsterThatTapsKillForAGem()
	{
		using var game = new Game();
		game.Farm("one", Pigs(6));
		// The snapshots are taken at 119, 121 and 125.1 seconds and then after the taps. The
		// warning is blank at first, filled two seconds later, and by the third snapshot a
		// health-5 monster is present. Five taps then remove it.
		var shows = Game.Shows(game.Run("one", "wait 119", "show", "wait 2", "show", "wait 4.1", "show",
			"tap Monster_1(Clone)", "tap Monster_1(Clone)", "tap Monster_1(Clone)", "tap Monster_1(Clone)", "tap Monster_1(Clone)", "wait 3", "show"));
		Assert.Contains("Warning: \n", shows[0]);
		Assert.Contains("monsters:\ncoins:", shows[0]);
		Assert.Contains("Warning: WarningText=\"Monsters are attacking the Land habitat!\"", shows[1]);
		Assert.Contains("level 19, habitat 0", shows[2]);
		Assert.Contains("monsters:\n  Monster_1(Clone): health 5\n", shows[2]);
		// The kill leaves gem at 51, one above the 50 seen when the same farm's monster is left
		// alone.
		Assert.Contains("gem 51, level 19", shows[3]);
		Assert.Contains("monsters:\ncoins:", shows[3]);
	}

	[Fact]
	public void AMonsterLeftAloneEatsAPetAndLeaves()
	{
		using var game = new Game();
		game.Farm("one", Pigs(6));
		var output = game.Run("one", "wait 140", "show");
		// Six pigs less the one eaten leave five mature pigs. The level also reads 16 instead of
		// the 19 that the same farm shows in the first test.
		Assert.Equal(5, Regex.Matches(output, "pig lv 3, mature").Count);
		Assert.Contains("gem 50, level 16", output);
		Assert.Contains("monsters:\ncoins:", output);
	}

	[Fact]
	public void RaidStrengthFollowsTheFarmLevel()
	{
		using var game = new Game();
		// A one-pig farm at level 3 shows no warning and no monster at 126 seconds.
		game.Farm("one", ["pig 2 3 300"]);
		var output = game.Run("one", "wait 126", "show");
		Assert.Contains("level 3, habitat 0", output);
		Assert.Contains("Warning: \n", output);
		Assert.Contains("monsters:\ncoins:", output);

		// A second Farm call for the same device gives it seventeen pets and level 50. The raid
		// then brings two monsters of health 4, and the optional group in the regex allows for
		// either already leaving.
		game.Farm("one", Pigs(16).Append("pig 1 3 300"));
		var shows = Game.Shows(game.Run("one", "wait 120", "show", "wait 6", "show"));
		Assert.Contains("level 50, habitat 0", shows[0]);
		Assert.Matches("monsters:\n  Monster_1\\(Clone\\): health 4(, leaving)?\n  Monster_1\\(Clone\\) 1: health 4(, leaving)?\ncoins:", shows[1]);
	}

	[Fact]
	public void ElephantsFightMonstersToDeath()
	{
		using var game = new Game();
		game.Farm("one", Pigs(4).Append("elephant 3 -1 0"));
		var output = game.Run("one", "wait 140", "show");
		// The text is matched exactly as the game prints it.
		Assert.Contains("take dame", output);
		// Any pet lines may come before the elephant. The empty monster list, with the elephant
		// still present and gem at 51, shows that it killed the monster.
		Assert.Matches("gem 51, level \\d+, habitat 0\npets:\n(.*\n)*  Elephant_3\\(Clone\\): elephant lv 3, mature\nmonsters:\ncoins:", output);
	}

	[Fact]
	public void HabitatButtonsMarkHungerAndMonsters()
	{
		using var game = new Game();
		game.Farm("one", Pigs(2).Concat(new[] { "cow 6 -1 0", "cow 4 2 1" }));
		// The command list taps Mark twice and Alert twice, and exactly one tap of each reports
		// nothing active. Pressing btnHabitat2 switches the view before the raid.
		var output = game.Run("one", "wait 3", "tap Mark", "wait 7", "tap Mark", "tap Alert", "press btnHabitat2 Button 1", "wait 111", "tap Alert", "show");
		Assert.Equal(new[] { "no active Mark", "no active Alert" }, output.Split('\n').Where(l => l.StartsWith("no active")));
		Assert.Contains("Warning: WarningText=\"Monsters are attacking the Land habitat!\"", output);
		Assert.Contains("habitat 1\npets:\n  Cow_6(Clone): cow lv 6, mature\nmonsters:", output);
	}

	[Fact]
	public void AfterAPinchZoomAPetDraggedAwayFromTheRaidIsSpared()
	{
		using var game = new Game();
		game.Farm("one", Pigs(1));
		// Two pinches change the zoom before the pig is dragged 20 units. The pig survives while
		// the health-2 monster is leaving.
		var output = game.Run("one", "wait 123", "pinch 300", "pinch -100", "drag Pig_3(Clone) 20 0", "wait 3", "show");
		Assert.Contains("pets:\n  Pig_3(Clone): pig lv 3, mature\nmonsters:\n  Monster_1(Clone): health 2, leaving", output);
	}
}
