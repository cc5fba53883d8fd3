using UnityEngine;
using Xunit;

// The engine stand-in's input, physics and messages, as the game's own scripts use them (a fall into a death zone: FinishTests).
public class EngineTests
{
	[Fact]
	public void AClickOverAButtonReachesItThroughTheToucherButASlideDoesNot()
	{
		AllMenus menus = Game.MainMenu();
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
}
