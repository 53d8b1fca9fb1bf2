/*
 * These tests play one or two devices against the server file at game.Server and check both the
 * snapshots and the JSON saved there. Records are seeded with Farm, and an optional callback edits
 * the JSON before the run. Cases cover the version check, renaming, saving and reloading, attacks
 * from the friend list and the leaderboard, revenge, invites, reports, resetting and the ad flag.
 * Each press names a button and a handler. Every test reads its first seeded player as player1 and
 * its second as player2.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.Json.Nodes;
using Xunit;

// The server jobs through the example: two devices on one server file that the test writes.
public class ServerTests
{
	/// <summary>
	/// FromFriends opens the friend list and starts a visit to the listed player with BeAttack.
	/// </summary>
	static readonly string[] FromFriends = { "wait 5", "press btnFriends friends.SetActive true", "press btnFriends Getfriendlist", "press btnAttack BeAttack", "wait 2" };
	/// <summary>
	/// FightAndReturn starts the fight, takes one snapshot after 30 seconds, then cancels, returns
	/// home and takes a second snapshot.
	/// </summary>
	static readonly string[] FightAndReturn = { "press btnAttack UI.Fight", "press btnAttack Fight", "wait 30", "show", "press btnReturn Fight.Cancle", "press btnReturn UI.Button return", "wait 1", "show" };

	/// <summary>
	/// Read reparses the whole file on every call, so it always sees the latest save.
	/// </summary>
	static JsonNode Read(Game game, string id) => JsonNode.Parse(File.ReadAllText(game.Server))["players"][id];

	/// <summary>
	/// Texts turns a JSON array of strings into a string array so it can be compared with
	/// Assert.Equal.
	/// </summary>
	static string[] Texts(JsonNode list) => list.AsArray().Select(n => (string)n).ToArray();

	[Fact]
	public void AnOlderGameVersionShowsTheUpdatePanelAndDoesNotSignIn()
	{
		using var game = new Game();
		// Environment variables are shared by the whole process, so the finally block clears this
		// one even when an assert fails. Otherwise it would change later tests.
		Environment.SetEnvironmentVariable("GAME_VERSION", "2");
		try
		{
			var output = game.Run("one", "wait 10", "show");
			Assert.Contains("UpdateGame: Text=\"A new version", output);
			Assert.Contains("loading_panel: Status=\"Checking version...\"", output);
			// Because the file never appears, the device never signed in.
			Assert.False(File.Exists(game.Server));
		}
		finally
		{
			Environment.SetEnvironmentVariable("GAME_VERSION", null);
		}
	}

	[Fact]
	public void TheRenameStepNamesThePlayerOnTheServer()
	{
		using var game = new Game();
		var output = game.Run("one", Game.Intro.Append("show").ToArray());
		Assert.Contains("UserName=\"Alice\"", output);
		Assert.DoesNotContain("pannelRename:", output);
		Assert.Equal("Alice", (string)Read(game, "player1")["name"]);
		// After the intro, the tutorial counter stored on the server reads 2.
		Assert.Equal(2, (int)Read(game, "player1")["data"]["tutorials"]);
	}

	[Fact]
	public void TheSavedFarmLoadsAndAChangeIsSavedForTheNextStart()
	{
		using var game = new Game();
		// The arguments after the pet specs are coins, gems and maxCote; coins and gems reappear
		// in the first snapshot as "coin 1000, gem 10".
		game.Farm("Alice", ["pig 2 1 50", "cow 4 2 60"], 1000, 10, 1, p =>
		{
			var data = p["data"];
			data["warehouse"] = new JsonArray("alive pig 3 -1 0");
			data["goals"] = new JsonArray(7, 0, 0, 0, 0, 0, 0);
			data["currentGoal"] = 1;
			data["priceanimal"] = new JsonArray(2, 1, 0, 0, 0, 0, 0, 0, 0, 0);
			data["attackableTime"] = 2;
		});

		// The run views the warehouse, goes to the store, buys a pig, and then quits with Escape
		// and Yes. The quit is what leaves the changes in the file read below.
		var output = game.Run("Alice", "wait 5", "show", "press btnWarehouse UI.Button steal", "wait 1", "show", "press btnClose UI.Button home",
			"press btnstore UI.Button store", "press BuyPig UI.BuyAnimal pig", "key escape", "press btnYes QuitGame true");
		Assert.Contains("coin 1000, gem 10,", output);
		Assert.Contains("Pig_2(Clone): pig lv 2", output);
		Assert.Contains("steal: Text=\"PIG LEVEL 3\"", output);
		var data = Read(game, "player1")["data"];
		Assert.True((long)data["coin"] < 1000);
		// Each pet string is cut to its second and third words (kind and level) and sorted. The
		// bought pig therefore shows as "pig 1" beside the two seeded pets.
		Assert.Equal(new[] { "cow 4", "pig 1", "pig 2" }, Texts(data["pets"]).Select(p => string.Join(" ", p.Split(' ').Skip(1).Take(2))).OrderBy(p => p));
		Assert.Equal(new[] { "alive pig 3 -1 0" }, Texts(data["warehouse"]));
		Assert.Equal("[7,0,0,0,0,0,0]", data["goals"].ToJsonString());
		// Buying one pig moves the first price counter from 2 to 3, and the other nine stay
		// unchanged.
		Assert.Equal("[3,1,0,0,0,0,0,0,0,0]", data["priceanimal"].ToJsonString());
		Assert.Equal((1, 1, 2, 10), ((int)data["currentGoal"], (int)data["maxCote"], (int)data["attackableTime"], (int)data["tutorials"]));

		// A new run of the same device loads the saved record, so the bought pig appears on
		// screen.
		output = game.Run("Alice", "wait 5", "show");
		Assert.Contains("Pig_1(Clone): pig lv 1", output);
	}

	// Bob visits Alice from his friend list, wins with a free attack and brings her pig home;
	// Alice starts again, has lost it, sees the attack and takes revenge.
	[Fact]
	public void AVisitFromTheFriendListWinsAPetTheOwnerLosesAndSees()
	{
		using var game = new Game();
		game.Farm("Alice", ["pig 2 1 50", "cow 4 2 60"], 1000, 10, 0);
		game.Farm("Bob", ["lion 3 -1 0"], 1000, 10, 0, p => p["data"]["attackableTime"] = 1);

		// Bob's seeded attackableTime of 1 shows as Energy 1 during the visit.
		var output = game.Run("Bob", FromFriends.Append("show").Concat(FightAndReturn).ToArray());
		Assert.Contains("UserName=\"Alice\" | Visiting=\"Visiting\"", output);
		Assert.Contains("Energy=\"1\"", output);
		Assert.Contains("fightwin: Title=\"You won!\"", output);
		Assert.Contains("Coins=\"100\" | Gems=\"0\"", output);
		Assert.Contains("UserName=\"Bob\"", output.Substring(output.LastIndexOf("Top:")));
		Assert.Contains("Pig_2(Clone): pig lv 2", output.Substring(output.LastIndexOf("pets:")));
		var bob = Read(game, "player2")["data"];
		// The win adds 100 coins to Bob's 1000 and uses his one attack, leaving attackableTime at
		// 0.
		Assert.Equal((1100, 0), ((int)bob["coin"], (int)bob["attackableTime"]));
		Assert.Contains(Texts(bob["pets"]), p => p.StartsWith("alive pig 2 1 "));
		var alice = Read(game, "player1");
		Assert.Equal(new[] { "alive cow 4 2 60" }, Texts(alice["data"]["pets"]));

		// Alice's three snapshots show the pending invite count at start, the activity list with
		// Bob's attack, and her revenge visit to Bob's farm.
		var screens = Game.Shows(game.Run("Alice", "wait 5", "show", "press btnActivity ShowActivity", "show", "press btnAttack BeAttack", "wait 2", "show"));
		Assert.Contains("Label=\"Invite\" | Count=\"1\"", screens[0]);
		Assert.Contains("activity: Title=\"Activity\"", screens[1]);
		Assert.Contains("Name=\"Bob\" | Coins=\"130\"", screens[1]);
		Assert.DoesNotContain("Label=\"Invite\" | Count=", screens[1]);
		Assert.Contains("UserName=\"Bob\" | Visiting=\"Visiting\"", screens[2]);
		Assert.Contains("Lion_3(Clone): lion lv 3", screens[2]);
		// Opening the activity list marks the attack event as seen on the server.
		Assert.True((bool)Read(game, "player1")["events"][0]["seen"]);
	}

	// Bob, first on the leaderboard, has no attack button on his own row: he picks Alice, pays the attack in gems and loses his lion to her elephants.
	[Fact]
	public void AVisitFromTheLeaderboardCostsGemsAndALossSendsTheLionsLost()
	{
		using var game = new Game();
		game.Farm("Alice", ["elephant 3 -1 0", "elephant 3 -1 0", "pig 1 2 60"], 1000, 10, 0);
		// Setting lv to 30 ranks Bob first above Alice at level 10, which is why his own row has
		// no attack button.
		game.Farm("Bob", ["lion 1 2 60", "pig 1 2 60"], 1000, 10, 0, p => p["lv"] = 30);

		var output = game.Run("Bob", new[] { "wait 5", "press btnLeaderboard ShowLeaderboard", "show", "press btnAttack BeAttack", "wait 2" }.Concat(FightAndReturn).ToArray());
		Assert.Contains("Name=\"Bob\" | Level=\"30\" | Rank=\"1\" | Name=\"Alice\" | Level=\"10\" | Rank=\"2\"", output);
		Assert.Contains("UserName=\"Alice\" | Visiting=\"Visiting\"", output);
		Assert.Contains("fightlose: Title=\"You lost!\" | LostLabel=\"Monsters lost\" | Count=\"X1\"", output);
		var saved = Read(game, "player2")["data"];
		// Paying for the attack takes Bob from 10 gems to 9.
		Assert.Equal(9, (int)saved["gem"]);
		// The first 11 characters of each pet string are compared, so only the kind and level of
		// the surviving pig are checked.
		Assert.Equal(new[] { "alive pig 1" }, Texts(saved["pets"]).Select(p => p.Substring(0, 11)));
		var attack = Read(game, "player1")["events"][0];
		// The event saved on Alice's record names Bob and shows that no coins or pets were taken
		// from her.
		Assert.Equal(("player2", 0, 0), ((string)attack["id"], (int)attack["coin"], attack["pets"].AsArray().Count));
		Assert.Equal(new[] { "alive lion 1 99 9999" }, Texts(attack["monsters"]));
		// Alice still has all three of her pets after winning.
		Assert.Equal(3, Read(game, "player1")["data"]["pets"].AsArray().Count);
	}

	[Fact]
	public void APetWonGoesToTheWarehouseWhenItsHabitatIsFull()
	{
		using var game = new Game();
		game.Farm("Alice", ["pig 2 1 50"], 1000, 10, 0);
		// Twenty-nine pigs plus the lion make 30 pets. The stolen pig goes to the warehouse, and
		// the pet count stays at 30.
		game.Farm("Bob", Enumerable.Repeat("pig 1 2 100", 29).Prepend("lion 3 -1 0"), 1000, 10, 0, p => p["data"]["attackableTime"] = 1);

		var output = game.Run("Bob", FromFriends.Concat(FightAndReturn).Concat(new[] { "press btnWarehouse UI.Button steal", "wait 1", "show" }).ToArray());
		Assert.Contains("fightwin:", output);
		Assert.Contains("steal: Text=\"PIG LEVEL 2\"", output);
		var bob = Read(game, "player2")["data"];
		Assert.Equal(30, bob["pets"].AsArray().Count);
		Assert.Equal(new[] { "alive pig 2" }, Texts(bob["warehouse"]).Select(p => p.Substring(0, 11)));
	}

	[Fact]
	public void AnOnlinePlayerCannotBeAttacked()
	{
		using var game = new Game();
		// Setting lastSeen to the current time makes Alice count as online. Bob can still visit
		// her, but the attack button stays disabled and she gets no event.
		game.Farm("Alice", ["pig 2 1 50"], 1000, 10, 0, p => p["lastSeen"] = DateTimeOffset.UtcNow.ToUnixTimeSeconds());
		game.Farm("Bob", ["lion 3 -1 0"], 1000, 10, 0, p => p["data"]["attackableTime"] = 1);

		var output = game.Run("Bob", FromFriends.Append("show").Append("press btnAttack UI.Fight").ToArray());
		Assert.Contains("UserName=\"Alice\" | Visiting=\"Visiting\"", output);
		Assert.Contains("btnAttack not interactable", output);
		Assert.Empty(Read(game, "player1")["events"].AsArray());
	}

	// The attacker has left the server since: revenge is refused and nothing changes.
	[Fact]
	public void RevengeOnAnUnknownPlayerIsRefusedAndChangesNothing()
	{
		using var game = new Game();
		game.Farm("Alice", ["lion 3 -1 0"], 1000, 10, 0, p =>
		{
			p["data"]["attackableTime"] = 1;
			// The revenge target player9 has no record on the server.
			p["events"] = new JsonArray(new JsonObject { ["id"] = "player9", ["name"] = "Gone", ["coin"] = 50, ["seen"] = true });
		});

		var output = game.Run("Alice", "wait 5", "press btnActivity ShowActivity", "press btnAttack BeAttack", "wait 2", "show");
		Assert.DoesNotContain("(visiting)", output);
		Assert.Contains("Lion_3(Clone): lion lv 3", output);
		Assert.DoesNotContain("loading_panel:", output);
		var record = Read(game, "player1");
		Assert.Equal(1, record["events"].AsArray().Count);
		// The single event stays and the lion is unchanged. attackableTime remains 1, so the
		// refused revenge cost nothing.
		Assert.Equal(("alive lion 3 -1 0", 1), ((string)record["data"]["pets"][0], (int)record["data"]["attackableTime"]));
	}

	[Fact]
	public void InvitingTheTickedFriendsGivesTheBonus()
	{
		using var game = new Game();
		// Alice is seeded with three invitable friends whose names the first snapshot lists in
		// order.
		game.Farm("Alice", [], 1000, 10, 0, p => p["invites"] = new JsonArray(new JsonObject { ["id"] = "f1", ["name"] = "Carol" },
			new JsonObject { ["id"] = "f2", ["name"] = "Dave" }, new JsonObject { ["id"] = "f3", ["name"] = "Erin" }));

		var output = game.Run("Alice", "wait 5", "press btnInvite ShowInvite", "show", "press Tick TickButton", "press btnInvite Call_Invite", "wait 1", "show");
		Assert.Contains("Name=\"Carol\" | Name=\"Dave\" | Name=\"Erin\"", output);
		Assert.Contains("coin 1000, gem 12,", output);
		var record = Read(game, "player1");
		// After one Tick press and the invite call, the saved invited list holds f2 and f3, and
		// gems rise from 10 to 12.
		Assert.Equal(new[] { "f2", "f3" }, Texts(record["invited"]));
		Assert.Equal(12, (int)record["data"]["gem"]);
	}

	[Fact]
	public void AReportNeedsThreeLettersAndReachesTheServer()
	{
		using var game = new Game();
		game.Farm("Alice", [], 1000, 10, 0);

		// The two-letter text leaves btnPost disabled. After a longer text and a short wait, the
		// post goes through and the report panel closes.
		var output = game.Run("Alice", "wait 5", "press btnSetting UI.Button setting", "press report CallReport", "type Input ok",
			"press btnPost ReportGM", "type Input The pig is stuck", "wait 0.1", "press btnPost ReportGM", "show");
		Assert.Contains("btnPost not interactable", output);
		Assert.Contains("Log=\"Report sent!\"", output);
		Assert.DoesNotContain("report_panel:", output);
		Assert.Equal(new[] { "The pig is stuck" }, Texts(Read(game, "player1")["reports"]));
	}

	[Fact]
	public void ResettingFromTheSettingsSavesTheStarterFarm()
	{
		using var game = new Game();
		// The named argument sets only maxCote and leaves the other arguments at their defaults.
		game.Farm("Alice", ["pig 3 -1 0", "cow 4 2 60"], maxCote: 0);

		game.Run("Alice", "wait 5", "press btnSetting UI.Button setting", "press btnReset ShowNewuser", "press btnOk Newuser", "wait 1");
		var data = Read(game, "player1")["data"];
		// The second word of each saved pet is its kind and the third its level. The starter farm
		// has seven pets, all at level 1.
		Assert.Equal(new[] { "pig", "pig", "cow", "cow", "elephant", "lion", "giraffe" }, Texts(data["pets"]).Select(p => p.Split(' ')[1]));
		Assert.True(Texts(data["pets"]).All(p => p.Split(' ')[2] == "1"));
		// Coins and gems go back to the GameSetting defaults.
		Assert.Equal((GameSetting.defaultCoinReset, GameSetting.defaultGem), ((long)data["coin"], (int)data["gem"]));
	}

	// The video's flag is the player's own on the server: one who has watched it sees the button off on any device.
	[Fact]
	public void TheFreeGemsVideoFollowsThePlayersRecord()
	{
		using var game = new Game();
		game.Farm("Alice", [], 1000, 10, 0, p => p["adsVideo"] = false);
		game.Farm("Bob", [], 1000, 10, 0);

		// With adsVideo false on Alice's record, the FreeGems button is disabled.
		Assert.Contains("FreeGems not interactable", game.Run("Alice", "wait 5", "press btnBuyGems UI.Button coin", "press FreeGems ShowUnityAd"));
		game.Run("Bob", "wait 5", "press btnBuyGems UI.Button coin", "press FreeGems ShowUnityAd");
		// Bob's record starts without the flag, and after he uses the video it reads false.
		Assert.False((bool)Read(game, "player2")["adsVideo"]);
	}
}
