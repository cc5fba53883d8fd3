/*
 * Checks that starting from the Preloader passes through Loading to the main menu with one
 * GameplayInfo that survives every scene change. It also checks that a level opened directly
 * creates exactly one GameplayInfo and removes its GameInfoSpawner.
 */
using UnityEngine;
using Xunit;

public class BootTests
{
	[Fact]
	public void PreloaderGoesThroughLoadingToTheMainMenuKeepingGameplayInfo()
	{
		Game.Load("Preloader");
		GameplayInfo first = GameplayInfo.GetInstance();
		Assert.NotNull(first);
		var seen = Game.RunUntil("MainMenu");
		Assert.Equal(new[] { "Preloader", "Loading", "MainMenu" }, seen.ToArray());
		// Assert.Same, not just NotNull: the instance made in the Preloader must be the one still
		// returned after two scene loads.
		Assert.Same(first, GameplayInfo.GetInstance());
		Assert.True(GameObject.Find("GameInfo"));
	}

	[Fact]
	public void ALevelStartedOnItsOwnSpawnsOneGameInfoAndTheSpawnerGoes()
	{
		Game.Load("0001");
		Engine.Run(0.5f);
		// Half a second is enough for the spawner to create the info object and disappear. The
		// same counts are checked after a second level loads, so the persisting object must not be
		// duplicated.
		Assert.Single(Object.FindObjectsOfType(typeof(GameplayInfo)));
		Assert.Empty(Object.FindObjectsOfType(typeof(GameInfoSpawner)));
		Application.LoadLevel("0002");
		Engine.Run(0.5f);
		Assert.Single(Object.FindObjectsOfType(typeof(GameplayInfo)));
		Assert.Empty(Object.FindObjectsOfType(typeof(GameInfoSpawner)));
	}
}
