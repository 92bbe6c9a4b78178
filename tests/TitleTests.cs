/*
 * Checks on the starting Title scene that only a click on TitleButton plays ButtonSE and loads
 * GameLevel, while clicking Title does nothing.
 */
using UnityEngine;
using Xunit;

public class TitleTests : ExampleTest
{
	[Fact]
	public void ClickOnTitleButtonPlaysTheSoundAndLoadsGameLevel()
	{
		Assert.Contains("sound ButtonSE\nlevel GameLevel\n", Run("click TitleButton"));
		Assert.Equal("GameLevel", Application.loadedLevelName);
	}

	[Fact]
	public void ClickElsewhereStartsNothing()
	{
		Assert.Equal("", Run("click Title"));
		Assert.Equal("Title", Application.loadedLevelName);
	}
}
