using System.IO;
using System.Linq;
using System.Text.Json.Nodes;
using Xunit;

public class PanelTests
{
	static readonly string[] GoalFarm = Enumerable.Repeat("pig 3 -1 0", 6).Concat(Enumerable.Repeat("giraffe 3 -1 0", 2)).ToArray();

	[Fact]
	public void SkippedGoalsUnlockTheSeaAndAVideoDoublesTheReward()
	{
		using var game = new Game();
		game.Farm("one", GoalFarm, maxCote: 0);
		var shows = Game.Shows(game.Run("one", "wait 2", "press btnGoal pannelGoal.SetActive true", "show", "press btnSkip2 Skip 2", "press btnSkip3 Skip 3", "wait 1", "show",
			"press btnVideo VideoAdsbtn", "wait 2", "show", "press btnClaim ClaimReward", "wait 3", "press btnGoal pannelGoal.SetActive true", "show"));
		Assert.Contains("pannelGoal: Title=\"Goals\" | Name=\"Sea Habitat\" | Percent=\"33 %\" | Percent=\"50 %\"", shows[0]);
		Assert.Contains("Coins=\"2,000\" | Gems=\"12\" | Text=\"Raise Pig x6 to the top level in the Land habitat (6/6)\" | Label=\"Skip\" | Price=\"10\" | Text=\"Raise Giraffe x4 to the top level in the Land habitat (2/4)\" | Label=\"Skip\" | Price=\"20\" | Text=\"Raise Elephant x4 to the top level in the Land habitat (0/4)\"", shows[0]);
		Assert.Contains("unlockHabitat: Title=\"New habitat unlocked!\"", shows[1]);
		Assert.Contains("Value=\"2,000\" | Value=\"12\"", shows[1]);
		Assert.Contains("coin 5000, gem 20,", shows[1]);
		Assert.Contains("Video ad shown", shows[2]);
		Assert.Contains("Value=\"4,000\" | Value=\"24\"", shows[2]);
		Assert.Contains("Name=\"Sky Habitat\" | Percent=\"0 %\"", shows[3]);
		Assert.Contains("coin 9000, gem 44,", shows[3]);
		Assert.DoesNotContain("unlockHabitat:", shows[3]);
	}

	[Fact]
	public void ASkipTooDearForTheGemsOffersMoreGems()
	{
		using var game = new Game();
		game.Farm("one", GoalFarm, gem: 15, maxCote: 0);
		var output = game.Run("one", "wait 2", "press btnGoal pannelGoal.SetActive true", "press btnSkip3 Skip 3", "show");
		Assert.Contains("moreGem: \n", output);
		Assert.DoesNotContain("pannelGoal:", output);
		Assert.Contains("coin 5000, gem 15,", output);
	}

	[Fact]
	public void HabitatButtonsAndTheSwapPanelMoveTheView()
	{
		using var game = new Game();
		game.Farm("one", ["pig 3 -1 0", "cow 6 -1 0"]);
		var shows = Game.Shows(game.Run("one", "wait 2", "press btnHabitat3 Button 2", "press btnHabitat2 Button 1", "show",
			"press btnSwapcote Button swapcote", "press btnSwap1 Swapcote 0", "show"));
		Assert.Contains("btnHabitat3 inactive", shows[0]);
		Assert.Contains("habitat 1\npets:\n  Cow_6(Clone): cow lv 6, mature\nmonsters:", shows[0]);
		Assert.Contains("habitat 0\npets:\n  Pig_3(Clone): pig lv 3, mature\nmonsters:", shows[1]);
		Assert.DoesNotContain("swapcote:", shows[1]);
	}

	[Fact]
	public void SoundAndMusicStayOffInTheNextRunAndHowToOpens()
	{
		using var game = new Game();
		game.Farm("one", ["pig 3 -1 0"]);
		game.Run("one", "wait 2", "press btnSetting Button setting", "tap SoundOff", "press btnSound Sound", "press btnMusic BgMusic");
		var output = game.Run("one", "wait 2", "press btnSetting Button setting", "tap SoundOff", "tap MusicOff", "press btnSound Sound", "tap SoundOff",
			"press btnHowto howto.SetActive true", "show");
		Assert.Equal(new[] { "no active SoundOff" }, output.Split('\n').Where(l => l.StartsWith("no active")));
		Assert.Contains("howto: Title=\"How to play\"", output);
		Assert.Equal(new[] { "bgmusic=0", "sound=1" }, File.ReadAllLines(Path.Combine(game.Device("one"), "prefs.txt")).OrderBy(l => l));
	}

	[Fact]
	public void PurchasesGoUnpaidAndTheFreeGemsVideoPaysOnce()
	{
		using var game = new Game();
		game.Farm("one", ["pig 3 -1 0"]);
		var shows = Game.Shows(game.Run("one", "wait 2", "press btnBuyGems Button coin", "press Gems100 ClickBuy100Gem", "press RemoveAds ClickRemoveAds",
			"press btnClose Button home", "press btnBuyCoins Button upgrade", "press Coins20k ClickBuy20kcoin", "press ResetPrice ClickResetCoin", "wait 2", "show",
			"press btnClose Button home", "press btnBuyGems Button coin", "press FreeGems ShowUnityAd", "wait 3", "show",
			"press btnClose Button home", "press btnBuyGems Button coin", "press FreeGems ShowUnityAd", "press btnClose Button home", "press btnPause PauseGame"));
		Assert.Contains("coin 5000, gem 50,", shows[0]);
		Assert.Contains("Video ad shown", shows[1]);
		Assert.Contains("coin 5000, gem 52,", shows[1]);
		Assert.Contains("FreeGems not interactable", shows[2]);
		Assert.Contains("Banner ad shown", shows[2]);
	}

	[Fact]
	public void TheInterstitialWaitsFiveMinutesBetweenShowings()
	{
		using var game = new Game();
		game.Farm("one", ["pig 3 -1 0"]);
		var output = game.Run("one", "wait 200", "press btnPause PauseGame", "press btnResume Resume", "wait 101", "press btnPause PauseGame", "press btnResume Resume",
			"press btnSetting Button setting", "press btnClose Button home", "press btnPause PauseGame");
		Assert.Equal(3, output.Split('\n').Count(l => l == "Banner ad shown"));
		Assert.Equal(2, output.Split('\n').Count(l => l == "Banner ad hidden"));
		Assert.Single(output.Split('\n'), "Interstitial ad shown");
		Assert.True(output.IndexOf("Interstitial ad shown") > output.IndexOf("Banner ad hidden"));
	}

	[Fact]
	public void PauseFreezesTheFarmAndTheBackKeyAsksToQuit()
	{
		using var game = new Game();
		game.Farm("one", ["pig 1 3 30"]);
		var shows = Game.Shows(game.Run("one", "wait 2", "press btnPause PauseGame", "wait 10", "show", "press btnResume Resume", "wait 5", "show",
			"key escape", "show", "press btnNo QuitGame false", "press btnSetting Button setting", "press btnLikeGame pannelLikeGame.SetActive true", "show",
			"press btnYes YES", "show", "press btnOk OK", "press btnRate Rate_Btn", "key escape", "press btnYes QuitGame true", "show"));
		Assert.Contains("pannelPause: \n", shows[0]);
		Assert.Contains("fed, next meal in 29s", shows[0]);
		Assert.Contains("fed, next meal in 24s", shows[1]);
		Assert.Contains("pannelQuit: \n", shows[2]);
		Assert.Contains("pannelLikeGame: Question=\"Do you like this game?\" | Text=\"Yes\" | Text=\"No\"\n", shows[3]);
		Assert.DoesNotContain("pannelQuit:", shows[3]);
		Assert.Matches("pannelLikeGame: Text=\"[^\"]+\" \\| Text=\"OK\"\n", shows[4]);
		Assert.Equal(2, shows[5].Split('\n').Count(l => l.StartsWith("OpenURL: https://play.google.com/store/apps/details?id=")));
		Assert.DoesNotContain("coin ", shows[5]);
	}

	[Fact]
	public void TheWarehouseListsTheStolenPetsOfTheHabitatShown()
	{
		using var game = new Game();
		game.Farm("one", ["pig 3 -1 0", "cow 6 -1 0"], edit: p => p["data"]["warehouse"] = new JsonArray("alive pig 2 1 30", "alive pig 2 1 30", "alive cat 1 3 30", "alive elephant 2 1 30", "alive cow 5 1 20"));
		var shows = Game.Shows(game.Run("one", "wait 2", "press btnWarehouse Button steal", "wait 1", "show", "press btnClose Button home",
			"press btnHabitat2 Button 1", "press btnWarehouse Button steal", "wait 1", "show"));
		Assert.Contains("steal: Text=\"PIG LEVEL 2\" | Text=\"ELEPHANT LEVEL 2\" | Text=\"CAT LEVEL 1\"\n", shows[0]);
		Assert.Contains("steal: Text=\"COW LEVEL 5\"\n", shows[1]);
	}
}
