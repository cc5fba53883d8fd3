/*
 * Each test loads a level, lets simulated time pass and jumps the pet by dragging from the screen
 * centre. It then checks the LevelCompletion on GameInfo, the PlayerInfo on PlayerBox and the
 * saved preferences. The pet jumps away from the drag, so a down-left drag throws it up-right. As
 * the save and next-level asserts show, a level name's first digit is its difficulty and the
 * digits after it are the level index.
 */
using System.Collections.Generic;
using BubbleFly;
using UnityEngine;
using Xunit;

// Deaths, pickups and the level's finish, played on the start program's level.
public class FinishTests
{
	/// <summary>
	/// Both are properties, so every access searches the current scene again instead of holding an
	/// object from an earlier load.
	/// </summary>
	static LevelCompletion lc => Game.Find<LevelCompletion>("GameInfo");
	static PlayerInfo Pet => Game.Find<PlayerInfo>("PlayerBox");

	/// <summary>
	/// Holds the key for one frame and releases it over the next, so the game sees a single press.
	/// </summary>
	static void Key(string k)
	{
		Input.SetKey(k, true);
		Engine.Frame();
		Input.SetKey(k, false);
		Engine.Frame();
	}

	// Starts a level, waits, jumps up-right over the star and trophy into the exit and waits for the results.
	static void Finish(string level, float before = 0.3f)
	{
		Game.Load(level);
		Engine.Run(before);
		// A drag down-left from the centre sends the pet up-right along the route the helper
		// describes.
		Program.Drag(480, 320, 240, 160);
		// Six seconds cover the flight and the wait for the results screen; the assert below fails
		// if the jump misses the exit.
		Engine.Run(6);
		Assert.True(lc.showResultsScreen);
	}

	[Fact]
	public void FinishingSavesTheRunUnderItsDifficultyOpensTheNextLevelAndANewDifficulty()
	{
		Game.Load("1003");
		// Kids scores for levels 1 to 4 are written before the finish; the asserts below then
		// expect the easy difficulty to be marked open and the new-pet message to be raised.
		for (int i = 1; i <= 4; i++) PlayerPrefs.SetInt("levelsInformation.KidsScore." + i, 1000);
		Engine.Run(0.3f);
		Program.Drag(480, 320, 240, 160);
		Engine.Run(6);
		int score = lc.scoreInfo.finalScore;
		Assert.True(score > 100000);
		// The run is saved under Easy because 1003 starts with 1, and under index 3. The Normal
		// table for index 3 stays empty.
		Assert.Equal(score, PlayerPrefs.GetInt("levelsInformation.EasyScore.3"));
		Assert.Equal(1, PlayerPrefs.GetInt("levelsInformation.EasyStars.3"));
		Assert.Equal(1, PlayerPrefs.GetInt("levelsInformation.EasyTrofeu.3"));
		Assert.Equal(3, PlayerPrefs.GetInt("levelsInformation.EasyLastLevelIndex"));
		Assert.Equal(0, PlayerPrefs.GetInt("levelsInformation.NormalScore.3"));
		Assert.Equal(1, PlayerPrefs.GetInt("PetItOut.easyOpen"));
		Assert.Equal(0, PlayerPrefs.GetInt("PetItOut.normalOpen"));
		Assert.True(lc.showNewPetMessage);
		Assert.Equal("1004", lc.nextLevelName);
		// The new-pet message is cleared before the next-level button is tapped; that tap must
		// then load 1004 through Loading.
		lc.showNewPetMessage = false;
		Engine.Run(0.1f);
		Program.Tap("NextLevelButtonInGame");
		Assert.Equal(new[] { "1003", "Loading", "1004" }, Game.RunUntil("1004").ToArray());
	}

	[Fact]
	public void ASlowerFinishScoresLower()
	{
		Finish("0002", 0.2f);
		int fast = lc.scoreInfo.finalScore;
		Finish("0002", 1.5f);
		// Starting 1.3 seconds later must cost between 17 and 30 points; a range instead of one
		// number allows for frame timing.
		Assert.InRange(fast - lc.scoreInfo.finalScore, 17, 30);
	}

	[Fact]
	public void AFallIntoTheDeathZoneWarnsCountsOneDeathAndRestartsTheLevel()
	{
		Game.Load("0002");
		Engine.Run(0.3f);
		PlayerInfo pet = Pet;
		// This drag is shorter than the one in Finish, and the pet falls short into the death
		// zone.
		Program.Drag(480, 320, 330, 220);
		Engine.Run(2);
		Assert.True(pet.isDead);
		// Both the death and the warning flag are set two seconds after the jump, before the
		// counters are read.
		Assert.True(pet.deathAlert);
		Engine.Run(0.3f);
		// 0.3 seconds later the death has been counted once in total and once as a fly death.
		Assert.Equal(1, PlayerPrefs.GetInt("PetItOut.totalDeaths"));
		Assert.Equal(1, PlayerPrefs.GetInt("PetItOut.flyDeath"));
		Engine.Run(2.5f);
		// The old pet object evaluates false once destroyed, so the restart rebuilt the level; the
		// new pet is alive at the start position (0, 1, 0).
		Assert.False(pet);
		Assert.False(Pet.isDead);
		Assert.Equal(new Vector3(0, 1, 0), Pet.transform.position);
	}

	[Fact]
	public void LeavingThePlayAreaKillsTheDeathLineKillsOnceAndWithoutRestartThePetRespawnsAtTheStart()
	{
		Game.Load("0002");
		Engine.Run(0.3f);
		// A drag down-right throws the pet up-left, out of the play area.
		Program.Drag(480, 320, 720, 160);
		Engine.Run(1.5f);
		Assert.True(Pet.isDead);
		Assert.Equal(1, PlayerPrefs.GetInt("PetItOut.totalDeaths"));

		Game.Load("0002");
		Engine.Run(0.3f);
		PlayerInfo pet = Pet;
		// With deathRestart off, a death keeps the same pet object instead of reloading the level.
		pet.deathRestart = false;
		// (20, -11) is below the death line; a full second there must still count only one death.
		pet.transform.position = new Vector3(20, -11, 0);
		Engine.Run(1);
		Assert.True(pet.isDead);
		Assert.Equal(1, PlayerPrefs.GetInt("PetItOut.totalDeaths"));
		// 0.9 seconds later the same object is alive again at the start, and the level's own death
		// count reads 1.
		Engine.Run(0.9f);
		Assert.False(pet.isDead);
		Assert.Equal(new Vector3(0, 1, 0), pet.transform.position);
		Assert.Equal(1, lc.scoreInfo.deathCount);
	}

	[Fact]
	public void AShortJumpLandsInTheCheckpoint()
	{
		Game.Load("0002");
		Engine.Run(0.3f);
		// This drag's length lies between the Finish drag and the death-zone drag, and it lands on
		// the CheckPoint object, which becomes lastCheckpoint.
		Program.Drag(480, 320, 300, 200);
		Engine.Run(1.5f);
		Assert.False(Pet.isDead);
		Assert.Same(GameObject.Find("CheckPoint").transform, Pet.lastCheckpoint);
	}

	[Fact]
	public void StarsScoreByTheirCountTheFifthPlaysTheAllStarsSoundAndTrophiesAddTheirScore()
	{
		Game.Load("0002");
		Engine.Run(0.3f);
		// A marker clip replaces every star's all-stars sound, so the test can tell from each
		// source's one-shots which star played it.
		var allStars = new AudioClip { name = "AllStars" };
		var stars = new List<Collectible>();
		foreach (Collectible c in Object.FindObjectsOfType(typeof(Collectible)))
			if (c.name == "Star") { c.allStarsSound1 = allStars; stars.Add(c); }
		Assert.Equal(5, stars.Count);
		// The "s" key collects all five stars at once, as the count assert expects.
		Key("s");
		Engine.Run(0.2f);
		Assert.Equal(5, lc.scoreInfo.estrelas);
		// Five stars must give 5000 * 15 = 75000 in the running score, and exactly one star may
		// have played the marker clip.
		Assert.Equal(5000 * 15, lc.scoreInfo.tempScore);
		Assert.Single(stars, s => System.Array.IndexOf(s.audio.oneShots, allStars) >= 0);
		// The "t" key must count one trofeu and one trofeuRoxo, and the running score rises by 2 *
		// 100000 to 275000.
		Key("t");
		Engine.Run(0.2f);
		Assert.Equal(1, lc.scoreInfo.trofeu);
		Assert.Equal(1, lc.scoreInfo.trofeuRoxo);
		Assert.Equal(5000 * 15 + 2 * 100000, lc.scoreInfo.tempScore);
	}

	[Fact]
	public void TheResultsSlideInAndOutAndTheirDigitsSpinThroughNine()
	{
		Finish("0002");
		Digit jumps = lc.resJumps.digits[0];
		// Scrolls the first jumps digit; sampling 100 frames records every sprite row it passes
		// through.
		jumps.SetValueScroll(1, 2);
		var shown = new HashSet<float>();
		for (int i = 0; i < 100; i++) { Engine.Frame(); shown.Add(jumps.GetComponent<Sprite>().lowerLeftPixel.y); }
		// Rows are 16 pixels apart: the spin must pass the row at 9 * 16 = 144 and stop on the row
		// at 16.
		Assert.Contains(9 * 16f, shown);
		Assert.Equal(16f, jumps.GetComponent<Sprite>().lowerLeftPixel.y);
		// While the results show, the bottom panel's axis is at y -3.5; two seconds after they are
		// hidden it has slid to -12.
		Assert.Equal(-3.5f, lc.resultScreenBottomMove.axis.localPosition.y);
		lc.showResultsScreen = false;
		Engine.Run(2);
		Assert.Equal(-12f, lc.resultScreenBottomMove.axis.localPosition.y);
	}

	[Fact]
	public void HardAndVeryHardFinishesUseTheirOwnTables()
	{
		Game.Load("3004");
		Engine.Run(0.2f);
		// SaveLevelInformation is called without finishing the level. HARD with index 4 names
		// "3005" and VERYHARD with index 7 names "4008": the difficulty digit followed by the
		// index plus one. Each call records the index under its own LastLevelIndex key.
		lc.SaveLevelInformation(DifficultyChoice.HARD, 4);
		Assert.Equal("3005", lc.nextLevelName);
		Assert.Equal(4, PlayerPrefs.GetInt("levelsInformation.HardLastLevelIndex"));
		lc.SaveLevelInformation(DifficultyChoice.VERYHARD, 7);
		Assert.Equal("4008", lc.nextLevelName);
		Assert.Equal(7, PlayerPrefs.GetInt("levelsInformation.VeryHardLastLevelIndex"));
	}

	[Fact]
	public void RestartReplaysTheLevelAndBackToMenuGoesThroughLoading()
	{
		Finish("0002");
		// The restart reloads 0002 within a second with the results hidden and the stars back to
		// zero; the level is then finished again so the back-to-menu button can be tapped.
		Program.Tap("RestartLevelButtonInGame");
		Engine.Run(1);
		Assert.Equal("0002", Application.loadedLevelName);
		Assert.False(lc.showResultsScreen);
		Assert.Equal(0, lc.scoreInfo.estrelas);
		Engine.Run(0.2f);
		Program.Drag(480, 320, 240, 160);
		Engine.Run(6);
		Program.Tap("BackToMenuInGame");
		Assert.Equal(new[] { "0002", "Loading", "MainMenu" }, Game.RunUntil("MainMenu").ToArray());
	}

	[Fact]
	public void TheCrusherKillsAPetUnderItButAFloorAndAWallDoNot()
	{
		Game.Load("0002");
		// The pet is put under the crusher before any time passes; one second later it is dead and
		// the death is counted.
		Pet.transform.position = new Vector3(-5.5f, 1, 0);
		Engine.Run(1);
		Assert.True(Pet.isDead);
		Assert.Equal(1, PlayerPrefs.GetInt("PetItOut.totalDeaths"));

		Game.Load("0002");
		PlayerInfo pet = Pet;
		Engine.Run(0.5f);
		var wall = new GameObject("Wall");   // on the start platform: the pet is thrown down into its corner
		// The wall box spans x 1 to 2 and y 0.5 to 2.5 and stands on the start platform.
		wall.AddComponent<BoxCollider>().size = new Vector3(1, 2, 1);
		wall.transform.position = new Vector3(1.5f, 1.5f, 0);
		pet.transform.position = new Vector3(-0.5f, 3, 0);
		// The pet is thrown down-right at (8, -8) and must end in the corner at (0.5, 1), to one
		// decimal. It must be alive with no death counted, so neither the floor nor the wall
		// counts as a crush.
		pet.rigidbody.velocity = new Vector3(8, -8, 0);
		Engine.Run(1);
		Assert.Equal(0.5f, pet.transform.position.x, 1);
		Assert.Equal(1f, pet.transform.position.y, 1);
		Assert.False(pet.isDead);
		Assert.Equal(0, PlayerPrefs.GetInt("PetItOut.totalDeaths"));
	}
}
