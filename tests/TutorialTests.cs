/*
 * These tests play the intro and the guided tutorials on a new player and check selected
 * snapshots. They also check the fusion tutorial, which opens only on a farm with the right
 * settings. Next and Circle each pair a wait with a tap, and Steps flattens them into one command
 * list. The static import of Game lets Intro, Shows and Number be used without a prefix.
 */
using System.Linq;
using Xunit;
using static Game;

public class TutorialTests
{
	static readonly string[] Next = { "wait 8", "tap Next" };
	static readonly string[] Circle = { "wait 1", "tap Circle" };

	/// <summary>
	/// String arrays are spliced into the list and single strings wrapped. Any other object type
	/// fails the string cast with InvalidCastException.
	/// </summary>
	static string[] Steps(params object[] steps) => steps.SelectMany(s => s as string[] ?? new[] { (string)s }).ToArray();

	[Fact]
	public void TheIntroAndTheGuidedTutorialsLeadANewPlayerToTheGoals()
	{
		using var game = new Game();
		var output = game.Run("new", Steps(Intro, Next, Next, "wait 8", "show", "tap Next",
			// feed the pig, collect its coin
			Circle, "wait 8", "show", "tap Next", Circle, "wait 8", "show", "tap Next",
			// buy a pig, grow it for a gem; a monster comes
			Circle, Circle, Next, Circle, Circle, "wait 8", "show", "tap Next", Next,
			"wait 1", "tap Monster_1(Clone)", "wait 0.5", "tap Monster_1(Clone)", "wait 8", "show", "tap Next", Next,
			// buy an elephant, then a lion, visit Tracy and fight
			Circle, Circle, Next, Circle, Circle, Circle, Circle, "wait 4", "show", "tap Circle", "wait 30", "show",
			"press btnReturn Button return", "wait 8", "show", "tap Next", Circle, "wait 1", "show"));
		var s = Shows(output);
		Assert.Contains("UserName=\"Alice\"", s[0]);
		Assert.Contains("pannelTutorial: Text=\"This pig is hungry. Tap it to feed it!\"", s[0]);
		// Coins run 3500, then 3510 after collecting the 10-coin drop, then 3360 after the
		// 150-coin pig. Gems drop from 10 to 9 to grow the pig at once.
		Assert.Equal(3500, Number(s[0], "coin"));
		Assert.Contains("pig lv 3, fed, next meal in 30s, meals to grow 1", s[1]);
		Assert.Contains("Coin(Clone): 10", s[1]);
		Assert.Equal(3510, Number(s[2], "coin"));
		// A pig for 150 coins, grown at once for a gem
		Assert.Equal(3360, Number(s[3], "coin"));
		Assert.Equal(9, Number(s[3], "gem"));
		Assert.Contains("Pig_3(Clone): pig lv 3, mature", s[3]);
		Assert.Contains("Pig_1(Clone): pig lv 1", s[3]);
		Assert.Contains("Monster_1(Clone): health 2", s[3]);
		// The monster is killed and drops a gem.
		Assert.DoesNotContain("Monster_1", s[4]);
		// Killing the monster returns gems to 10.
		Assert.Equal(10, Number(s[4], "gem"));
		// An elephant (2225) and a lion (589) bought, then Tracy's farm
		Assert.Contains("UserName=\"Tracy\"", s[5]);
		Assert.Contains("(visiting)", s[5]);
		// The elephant at 2225 and the lion at 589 cost 2814 in all, so 3360 falls to 546. The
		// fight win then adds 100 to reach 646.
		Assert.Equal(546, Number(s[5], "coin"));
		Assert.Contains("fightwin: Title=\"You won!\"", s[6]);
		Assert.Equal(646, Number(s[6], "coin"));
		Assert.Contains("UserName=\"Alice\"", s[7]);
		Assert.DoesNotContain("(visiting)", s[7]);
		Assert.Contains("elephant lv 1", s[7]);
		Assert.Contains("giraffe lv 1", s[7]);
		Assert.Contains("pannelGoal:", s[8]);
		Assert.DoesNotContain("pannelTutorial:", s[8]);
	}

	[Fact]
	public void TheFirstFusionTutorialWaitsForTheSeaHabitatAndTwoTopLevelTwins()
	{
		using var game = new Game();
		// With maxCote 0, the fusion tutorial never shows even though two level-3 pigs are
		// present.
		game.Farm("locked", ["pig 3 -1 0", "pig 3 -1 0"], 1000, 10, 0, p => p["data"]["tutorials"] = 8);
		Assert.DoesNotContain("tutorial 6", game.Run("locked", "wait 10"));

		// This second farm uses maxCote 1 and currentGoal 1, and adds a cow.
		game.Farm("sea", ["pig 3 -1 0", "pig 3 -1 0", "cow 1 2 30"], 1000, 10, 1, p => { p["data"]["tutorials"] = 8; p["data"]["currentGoal"] = 1; });
		var s = Shows(game.Run("sea", Steps("wait 5", Next, Circle, Circle, "wait 10", "show", "tap pig", "wait 2", "show",
			"press btnClose Button home", Next, Next, Circle, "wait 1", "show", Next, "wait 1", "show")));
		// The two level-3 pigs have fused into one level-4 pig, so no level-3 pig remains.
		Assert.Contains("pig: lv 4", s[0]);
		Assert.DoesNotContain("pig lv 3", s[0]);
		Assert.Contains("congratulation: Awesome=\"Awesome!\"", s[1]);
		Assert.Contains("habitat 1", s[1]);
		Assert.Contains("pig lv 4", s[1]);
		Assert.Contains("pannelTutorial: Text=\"Great job!", s[2]);
		Assert.Contains("habitat 0", s[2]);
		Assert.DoesNotContain("pannelTutorial:", s[3]);
	}
}
