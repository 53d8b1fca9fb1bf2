using System.Linq;
using System.Text.RegularExpressions;
using Xunit;
using static Game;

public class FarmTests
{
	[Fact]
	public void BuyingPetsRaisesTheirPriceAndTooPoorOrFullOpensItsDialog()
	{
		using var game = new Game();
		game.Farm("buyer", ["pig 1 1 30"], 1000, 12, 0);
		var s = Shows(game.Run("buyer", "wait 5", "press btnstore Button store", "show", "press BuyPig BuyAnimal pig", "show",
			"press BuyDragon BuyAnimal elephant3", "show", "press BuyCat BuyAnimal cat", "show",
			"press btnstore Button store", "press BuyDragon BuyAnimal elephant3", "show"));
		Assert.Contains("Price=\"150\" | Name=\"Pig\"", s[0]);
		Assert.Contains("Price=\"10\" | Name=\"Dragon\"", s[0]);
		Assert.Equal(850, Number(s[1], "coin"));
		Assert.Contains("Price=\"177\" | Name=\"Pig\"", s[1]);
		Assert.Equal(2, Regex.Matches(s[1], ": pig lv 1").Count);
		Assert.Equal(2, Number(s[2], "gem"));
		Assert.Contains("elephant3 lv 1", s[2]);
		Assert.Contains("Price=\"12\" | Name=\"Dragon\"", s[2]);
		Assert.Contains("moreCoin:", s[3]);
		Assert.Equal(850, Number(s[3], "coin"));
		Assert.Contains("moreGem:", s[4]);
		Assert.Equal(2, Number(s[4], "gem"));

		game.Farm("full", Enumerable.Repeat("pig 1 5 9000", 30), 1000, 0, 0);
		var full = Shows(game.Run("full", "wait 5", "press btnstore Button store", "press BuyCow BuyAnimal cow", "show"))[0];
		Assert.Contains("fullpet: Text=\"This habitat is full!", full);
		Assert.Equal(1000, Number(full, "coin"));
		Assert.DoesNotContain("cow lv", full);
	}

	[Fact]
	public void HungryPetsAreFedByATapOrAGiraffeAndOneLeftHungryDies()
	{
		using var game = new Game();
		game.Farm("tapper", ["pig 2 2 -1", "cow 2 2 -30"], 100, 0, 0);
		var s = Shows(game.Run("tapper", "wait 5", "show", "tap Pig_2(Clone)", "show", "wait 10", "show"));
		Assert.Matches("pig lv 2, hungry for \\d+s, meals to grow 1", s[0]);
		Assert.Contains("cow lv 2, hungry", s[0]);
		Assert.Equal(5, Number(s[0], "level"));
		Assert.Contains("pig lv 2, fed, next meal in 29s, meals to grow 1", s[1]);
		// The cow, hungry for more than 40 s, is gone and its experience with it.
		Assert.DoesNotContain("cow lv", s[2]);
		Assert.Equal(3, Number(s[2], "level"));

		game.Farm("giraffe", ["pig 2 2 -1", "giraffe 1 2 30"], 100, 0, 0);
		var g = game.Run("giraffe", "wait 15", "show");
		Assert.Contains("ANIMATION EAT", g);
		Assert.Matches("pig lv 2, fed, next meal in \\d+s", Shows(g)[0]);
	}

	[Fact]
	public void PetsGrowALevelEachCycleUpToTheTopOfTheirHabitat()
	{
		using var game = new Game();
		game.Farm("grow", ["pig 1 0 12", "pig 3 0 12"], 100, 0, 0);
		var s = Shows(game.Run("grow", "wait 5", "show", "wait 15", "show"));
		Assert.Equal(5, Number(s[0], "level"));
		Assert.Contains("pig lv 1, fed", s[0]);
		// Level 2 takes 72 s: two more 30 s meals after the first; level 3 is the top and stays.
		Assert.Matches("pig lv 2, fed, next meal in \\d+s, meals to grow 2", s[1]);
		Assert.Contains("pig lv 3, mature", s[1]);
		Assert.Equal(6, Number(s[1], "level"));
		Assert.Contains("ExpText=\"6\"", s[1]);
	}

	[Fact]
	public void ASelectedPetShowsItsInfoAndGrowsAtOnceForGems()
	{
		using var game = new Game();
		game.Farm("select", ["pig 1 1 20"], 100, 3, 0);
		var output = game.Run("select", "wait 5", "tap Pig_1(Clone)", "wait 0.5", "press btnPetinfo ShowPetinfo", "show",
			"press btnClose Button home", "press btnGrow Cancel", "press btnGrow Grow",
			"tap Pig_1(Clone)", "wait 0.5", "press btnGrow Grow", "wait 2", "show",
			"tap Pig_2(Clone)", "wait 0.5", "press btnGrow Grow", "wait 2",
			"tap Pig_3(Clone)", "wait 0.5", "press btnGrow Grow", "wait 1", "show");
		var s = Shows(output);
		Assert.Contains("petInfo: Name=\"Pig\" | Level=\"LEVEL 1\" | Habitat=\"Land\" | Coins=\"20\" | Time=\"60s\"", s[0]);
		// Cancel closed the selection, so its Grow button was gone.
		Assert.Contains("btnGrow inactive", output);
		// One meal left costs 1 gem, two cost 2; the third pig needs 2 more and the player has none.
		Assert.Equal(2, Number(s[1], "gem"));
		Assert.Contains("pig lv 2", s[1]);
		Assert.Equal(0, Number(s[2], "gem"));
		Assert.Contains("pig lv 3, fed", s[2]);
		Assert.Contains("moreGem:", s[2]);
	}

	[Fact]
	public void CoinsAreCollectedByTapOrDogAndCatsDropGems()
	{
		using var game = new Game();
		game.Farm("tap", ["cow 1 5 9000"], 100, 0, 0);
		var taps = Enumerable.Range(0, 10).SelectMany(i => new[] { "wait 4", "tap Coin(Clone)" });
		var tapped = Shows(game.Run("tap", taps.Append("wait 2").Append("show").ToArray()))[0];
		// A level-1 cow's coin is worth a third of its 40 coins a minute.
		long won = Number(tapped, "coin") - 100;
		Assert.True(won > 0 && won % 13 == 0, "coin " + won);

		game.Farm("idle", ["pig 1 5 9000", "pig 1 5 9000", "cow 1 5 9000", "cow 1 5 9000"], 100, 0, 0);
		Assert.Equal(100, Number(Shows(game.Run("idle", "wait 40", "show"))[0], "coin"));

		game.Farm("dog", ["pig 1 5 9000", "pig 1 5 9000", "cow 1 5 9000", "cow 1 5 9000", "dog 1 5 9000", "cat 1 5 9000"], 100, 0, 0);
		var dog = Shows(game.Run("dog", "wait 125", "show"))[0];
		Assert.True(Number(dog, "coin") > 100, dog);
		Assert.True(Number(dog, "gem") >= 1, dog);
	}
}
