/*
 * Drives the GameLevel scene by the example's commands and checks the score digits, the game-info
 * values, the follower, and how the GUI and camera fit the screen. Digits are read back as
 * Score-tagged scene objects, so their layout is checked by material, position and scale.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class GameLevelTests : ExampleTest
{
	static string[] Digits()
	{
		// Sorting by descending x lists the ones digit first.
		return Scene.Objects.Where(g => g.tag == "Score").OrderByDescending(g => g.transform.position.x)
			.Select(g => g.renderer.material.name + " " + g.transform.position + " " + g.transform.localScale).ToArray();
	}

	[Fact]
	public void ScoreShowsItsDigitsRightToLeftAndNoneLeftOver()
	{
		// With 472, the 2 is at x 900, the 7 at 860 and the 4 at 820, each 40 apart. Setting 35
		// next must leave only two digits.
		Run("load GameLevel", "send GameinfoScript setScore 472");
		Assert.Equal(new[] {
			"number2 (900.0, 600.0, 0.0) (4.0, 4.0, 4.0)",
			"number7 (860.0, 600.0, 0.0) (4.0, 4.0, 4.0)",
			"number4 (820.0, 600.0, 0.0) (4.0, 4.0, 4.0)" }, Digits());
		Run("send GameinfoScript setScore 35");
		Assert.Equal(new[] { "number5 (900.0, 600.0, 0.0) (4.0, 4.0, 4.0)", "number3 (860.0, 600.0, 0.0) (4.0, 4.0, 4.0)" }, Digits());
	}

	[Fact]
	public void ScoreMovesWithItsPositionAndShowsAgainAfterAllDestroy()
	{
		Run("load GameLevel", "send GameinfoScript setScore 35");
		Example.Score.setNumberPosition(new Vector3(500, 100, 0));
		// The moved position is checked only after wait 0 lets the scene update.
		Run("wait 0");
		var moved = new[] { "number5 (500.0, 100.0, 0.0) (4.0, 4.0, 4.0)", "number3 (460.0, 100.0, 0.0) (4.0, 4.0, 4.0)" };
		Assert.Equal(moved, Digits());
		Example.Score.dynamicNumberAllDestroy("Score");
		Assert.Empty(Digits());
		// The next update rebuilds the destroyed digits at the moved position.
		Run("wait 0");
		Assert.Equal(moved, Digits());
	}

	[Fact]
	public void GameInfoKeepsTheScoreAndAddsUpMissionBonus()
	{
		// This runs on the starting Title scene. Two mission bonuses of 50 add up to 100.
		Assert.Equal("7\n", Run("send GameinfoScript setScore 7", "send GameinfoScript getScore"));
		Run("send GameinfoScript clearMissionBonus");
		Assert.Equal("100\n", Run("send GameinfoScript setMissionBonus 50", "send GameinfoScript setMissionBonus 50", "send GameinfoScript getMissionBonus"));
		Assert.Equal("0\n", Run("send GameinfoScript clearMissionBonus", "send GameinfoScript getMissionBonus"));
	}

	[Fact]
	public void FollowerKeeps12UnitsLeftOfItsTarget()
	{
		Run("load GameLevel", "move Player 100 40", "wait 0.1");
		Assert.Equal("(88.0, 40.0, 5.0)", GameObject.Find("F").transform.position.ToString());
	}

	/// <summary>
	/// At 1920x1080 the scale is 1080/960 = 1.125, which gives a width of 1462.5 centred at x
	/// 228.75. The half rectangle halves every value.
	/// </summary>
	[Theory]
	[InlineData(1920, 1080, "whole (x:228.75, y:0.00, width:1462.50, height:1080.00) half (x:114.38, y:0.00, width:731.25, height:540.00)")]
	[InlineData(1080, 1920, "whole (x:0.00, y:561.23, width:1080.00, height:797.54) half (x:0.00, y:280.62, width:540.00, height:398.77)")]
	public void GuiScalerFitsTheDesignToTheScreen(int width, int height, string placed)
	{
		Assert.Contains("GuiScaler 1300x960 " + placed, Run("screen " + width + " " + height, "load GameLevel"));
	}

	/// <summary>
	/// At 1920x1080 a 3:2 area is 1620 wide, which is 0.8438 of the screen and leaves 0.0781 on
	/// each side.
	/// </summary>
	[Theory]
	[InlineData(1920, 1080, 0.0781f, 0f, 0.8438f, 1f)]
	[InlineData(1080, 1920, 0f, 0.3125f, 1f, 0.375f)]
	public void CameraViewportIsTheCentred3To2Area(int width, int height, float x, float y, float w, float h)
	{
		Run("screen " + width + " " + height, "load GameLevel");
		var rect = Camera.main.rect;
		Assert.Equal(new[] { x, y, w, h }, new[] { rect.x, rect.y, rect.width, rect.height }, (a, b) => System.Math.Abs(a - b) < 0.0001f);
	}
}
