/*
 * Modes taps past the splash screen and the play button and waits until AllMenus reports MODES.
 * Level select is then reached by tapping a difficulty's pet key.
 */
using UnityEngine;
using Xunit;

// Menu navigation and level select, tapped and swiped as a player does.
public class MenuTests
{
	static AllMenus Modes()
	{
		Game.MainMenu();
		Program.Tap("SplashScreen");
		Engine.Run(1.5f);
		Program.Tap("PlayButton");
		Engine.Run(1.5f);
		AllMenus menus = Game.Find<AllMenus>("AllMenus");
		Assert.Equal(MenuState.MODES, menus.state);
		return menus;
	}

	[Fact]
	public void ASwipeOnTheModesScreenTurnsThePetPage()
	{
		AllMenus menus = Modes();
		Program.Drag(480, 40, 470, 40);   // a drift shorter than a tenth of the screen: no page
		Engine.Run(1);
		Assert.Equal(0, menus.petPage);
		// A 400-pixel swipe to the left turns to page 1. Tapping a pet key on that page leaves it
		// on 1, and a swipe to the right returns to 0.
		Program.Drag(700, 320, 300, 320);
		Engine.Run(1);
		Assert.Equal(1, menus.petPage);
		Program.Tap("PetKeyVERYHARD");
		Engine.Run(1);
		Assert.Equal(1, menus.petPage);
		Program.Drag(300, 320, 700, 320);
		Engine.Run(1);
		Assert.Equal(0, menus.petPage);
	}

	[Fact]
	public void ALevelTileOpensOnceTheLevelBeforeItHasAScoreThenATapLoadsIt()
	{
		AllMenus menus = Modes();
		Program.Tap("PetKeyKIDS");
		Engine.Run(1.5f);
		Assert.Equal(MenuState.LEVELS, menus.state);
		LevelKey second = Game.Find<LevelKey>("LevelKey2");
		Assert.True(second.isLocked);
		// Tapping the locked tile leaves the main menu loaded.
		Program.Tap("LevelKey2");
		Engine.Run(1);
		Assert.Equal("MainMenu", Application.loadedLevelName);

		PlayerPrefs.SetInt("levelsInformation.KidsScore.1", 1000);
		// With a Kids score saved for level 1, reloading MainMenu goes straight to LEVELS and tile
		// 2 is open; tapping it then loads 0002 through Loading.
		Application.LoadLevel("MainMenu");
		Engine.Run(1.5f);
		Assert.Equal(MenuState.LEVELS, Game.Find<AllMenus>("AllMenus").state);
		second = Game.Find<LevelKey>("LevelKey2");
		Assert.False(second.isLocked);
		Program.Tap("LevelKey2");
		Assert.Equal(new[] { "MainMenu", "Loading", "0002" }, Game.RunUntil("0002").ToArray());
	}
}
