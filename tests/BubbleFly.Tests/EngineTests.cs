using UnityEngine;
using Xunit;

// The engine stand-in's input, physics and messages, as the game's own scripts use them.
public class EngineTests
{
	static AllMenus Menu()
	{
		Game.Load("Preloader");
		Game.RunUntil("MainMenu");
		Engine.Run(1);
		return Game.Find<AllMenus>("AllMenus");
	}

	[Fact]
	public void AClickOverAButtonReachesItThroughTheToucherButASlideDoesNot()
	{
		AllMenus menus = Menu();
		Assert.Equal(MenuState.SPLASH, menus.state);
		Program.Drag(480, 320, 480 + 3 * AllMenus.minimumSlide, 320);
		Engine.Run(1);
		Assert.Equal(MenuState.SPLASH, menus.state);
		Program.Tap("SplashScreen");
		Engine.Run(1);
		Assert.Equal(MenuState.MAIN, menus.state);
	}

	[Fact]
	public void ABodyLandingOnASolidBoxTouchesItAndRestsOnIt()
	{
		Game.Load("0002");
		Engine.Run(2);
		PlayerInfo player = Game.Find<PlayerInfo>("PlayerBox");
		Transform platform = GameObject.Find("Platform").transform;
		Assert.Same(platform, player.adhesive.attachedTo);
		Assert.Equal(1, player.touchedList.length);
		Assert.Equal(1f, player.transform.position.y, 1);
		Assert.Equal(0f, player.rigidbody.velocity.y, 1);
	}

	[Fact]
	public void AFallIntoADeathZoneTriggerKillsThePet()
	{
		Game.Load("0002");
		Engine.Run(0.5f);
		PlayerInfo player = Game.Find<PlayerInfo>("PlayerBox");
		player.transform.position = new Vector3(4, -4, 0);
		Engine.Run(1);
		Assert.True(player.isDead);
		Assert.Equal(1, PlayerPrefs.GetInt("PetItOut.totalDeaths"));
	}
}
