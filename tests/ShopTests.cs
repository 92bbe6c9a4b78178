/*
 * Sets the saved coin count, opens the Shop scene, and checks each character page, level-up
 * purchases, character selection and leaving for GameLevel. Results are read both from the scene's
 * texts, textures and tagged icons and from SaveManager, so a purchase must update the display and
 * the save together.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class ShopTests : ExampleTest
{
	void Open(int coins)
	{
		// Coins are set before loading, so the shop reads the new count as it opens.
		Run("send SaveManager SetCoins " + coins, "load Shop");
	}

	static string Text(string name) { return GameObject.Find(name).GetComponent<TextMesh>().text; }
	static string Texture(string name) { return GameObject.Find(name).renderer.material.mainTexture.name; }
	static int Icons(string kind) { return GameObject.FindGameObjectsWithTag(kind).Length; }

	[Fact]
	public void OpensOnTheSelectedCharacter()
	{
		Open(1000);
		Assert.Equal(new[] { "1000", "200", "1", "+1%" }, new[] { "Coins", "Price", "Level", "Bonus" }.Select(Text));
		Assert.Equal("body1", Texture("Body"));
		Assert.Equal("levelUp", Texture("Shop_button"));
		Assert.Equal("selected", Texture("Select_button"));
		Assert.NotNull(GameObject.Find("SelectMark"));
		Assert.Null(GameObject.Find("backPage"));
		Assert.NotNull(GameObject.Find("nextPage"));
		Assert.Equal(new[] { 1, 1, 1 }, new[] { "BlastIcon", "ReviveIcon", "ShieldIcon" }.Select(Icons));
	}

	[Fact]
	public void PagingStopsAtTheEndsAndHidesTheirButtons()
	{
		Open(1000);
		Run("click nextPage", "click nextPage", "click nextPage");
		Assert.Equal("body4", Texture("Body"));
		Assert.Equal(new[] { "500", "1", "+20%" }, new[] { "Price", "Level", "Bonus" }.Select(Text));
		Assert.Equal("buy", Texture("Shop_button"));
		Assert.Equal("notOwned", Texture("Select_button"));
		Assert.Null(GameObject.Find("SelectMark"));
		Assert.Equal(3, Icons("BlastIcon"));
		// On the last page nextPage is removed, so clicking it reports a missing object.
		Assert.Contains("no object nextPage", Run("click nextPage"));
		Run("click backPage", "click backPage", "click backPage");
		Assert.Equal("body1", Texture("Body"));
		Assert.Null(GameObject.Find("backPage"));
	}

	[Fact]
	public void PurchaseLevelsUpAndSaves()
	{
		Open(1000);
		Assert.Contains("sound PriceSE", Run("click Shop_button"));
		// Level 1 costs 200, so 1000 coins leave 800. Level 2 then costs 300.
		Assert.Equal(new[] { "800", "300", "2", "+2%" }, new[] { "Coins", "Price", "Level", "Bonus" }.Select(Text));
		Assert.Equal(800, SaveManager.GetCoins());
		Assert.Equal(2, SaveManager.GetBodyLevel(1));
	}

	[Fact]
	public void CoinsEqualToThePriceAreEnough()
	{
		// Coins equal to the price are enough: 200 coins buy the level-up and leave 0.
		Open(200);
		Assert.Equal("levelUp", Texture("Shop_button"));
		Run("click Shop_button");
		Assert.Equal(0, SaveManager.GetCoins());
		Assert.Equal(2, SaveManager.GetBodyLevel(1));
	}

	[Fact]
	public void TooFewCoinsOrLevel99RefuseThePurchase()
	{
		Open(199);
		Assert.Equal("cannotLevelUp", Texture("Shop_button"));
		Assert.Contains("sound ButtonNGSE", Run("click Shop_button"));
		Assert.Equal("199", Text("Coins"));
		Assert.Equal(1, SaveManager.GetBodyLevel(1));

		// The level is saved first and the shop reopened, so the shop reads level 99.
		Run("send SaveManager SetBodyLevel 1 99");
		// Even a million coins cannot raise a character past level 99.
		Open(1000000);
		Assert.Equal("cannotLevelUp", Texture("Shop_button"));
		Assert.Contains("sound ButtonNGSE", Run("click Shop_button"));
		Assert.Equal(1000000, SaveManager.GetCoins());
		Assert.Equal(99, SaveManager.GetBodyLevel(1));
	}

	[Fact]
	public void SelectTakesOnlyAnOwnedCharacter()
	{
		Open(1000);
		// Reselecting the character that is already selected plays no sound.
		Assert.DoesNotContain("sound", Run("click Select_button"));
		Run("click nextPage");
		// body2 is not owned yet, so selecting it is refused and the saved choice stays 1.
		Assert.Contains("sound ButtonNGSE", Run("click Select_button"));
		Assert.Equal(1, SaveManager.GetSelectBody());
		// Buying body2 makes it owned, which turns its button to select.
		Run("click Shop_button");
		Assert.Equal("select", Texture("Select_button"));
		Assert.Contains("sound ButtonSE", Run("click Select_button"));
		Assert.Equal(2, SaveManager.GetSelectBody());
		Assert.Equal("selected", Texture("Select_button"));
		Assert.NotNull(GameObject.Find("SelectMark"));
	}

	[Fact]
	public void TitleButtonLoadsGameLevel()
	{
		Open(0);
		Assert.Contains("sound ButtonSE\nlevel GameLevel\n", Run("click TitleButton"));
	}
}
