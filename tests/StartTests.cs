/*
 * Checks that a fresh start opens in the Logo scene and that StartGame ends on the main menu, not
 * playing.
 */
using UnityEngine;
using Xunit;

public class StartTests : GameTest
{
	[Fact]
	public void StartShowsTheLogoThenTheMainMenu()
	{
		Assert.Equal("Logo", Application.loadedLevelName);
		StartGame();
		Assert.Equal(GameState.NotStart, GameManager.currentState);
		Assert.Equal(MenuState.MainMenu, MenuManager.currentState);
		Assert.True(Active("BtnArcade"));
	}
}
