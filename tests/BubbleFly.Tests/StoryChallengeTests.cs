/*
 * Tests that drive whole scenes through the Game, Engine and Program helpers: load a scene,
 * advance frames or simulated seconds, tap or drag named objects, then assert on game objects,
 * `Time` and the recorded `Ralnolio.calls`. The static helpers `Tutorial`, `Options` and
 * `Challenge` each bring the game to a known starting point that several tests share. The tests
 * depend on process-wide state (`Time.timeScale`, `GameplayInfo.gameTimeScale`,
 * `WChallenge.isChallenge`, `Ralnolio.calls`), so each one sets or clears what it checks before
 * the step under test.
 */
using BubbleFly;
using UnityEngine;
using Xunit;

// The tutorial in level 0001, the intro story and the challenge mode driven by the Ralnolio SDK's messages.
public class StoryChallengeTests
{
	/// <summary>
	/// Loads level 0001 and runs one second so the tutorial screen is open and game time is frozen
	/// before it is returned.
	/// </summary>
	static TutorialScreens Tutorial()
	{
		Game.Load("0001");
		Engine.Run(1);
		return Game.Find<TutorialScreens>("TutorialScreen");
	}

	/// <summary>
	/// The extra second lets the page scroll settle, and the arrow is only accepted again 0.75 s
	/// after a press.
	/// </summary>
	static void TapUp() { Program.Tap("TutorialArrowUp"); Engine.Run(1); }

	static bool TipShown() { return GUI.drawnText.Contains("[Tip: Jump Basics]"); }

	/// <summary>
	/// Steps frame by frame, so it stops on the first frame at or past `t` instead of overshooting
	/// by a whole `Run` interval.
	/// </summary>
	static void RunUntilGameTime(float t) { while (Time.timeSinceLevelLoad < t) Engine.Frame(); }

	[Fact]
	public void TheFinishButtonClosesTheTutorialAndGameTimeRunsAgain()
	{
		Game.Load("0001");
		// Set before the tutorial opens, so this is the speed that finishing the tutorial
		// restores.
		GameplayInfo.gameTimeScale = 1f;   // the speed set in the options, recorded as the tutorial opens
		Engine.Run(1);
		Assert.Equal(0f, Time.timeScale);
		TapUp();
		TapUp();
		Program.Tap("FinishTutorialButton");
		Engine.Run(0.5f);
		Assert.False(GameObject.Find("TutorialScreen"));
		Assert.False(Game.Find<LevelCompletion>("GameInfo").showTutorial);
		Assert.Equal(1f, Time.timeScale);
		float t = Time.timeSinceLevelLoad;
		Engine.Run(1);
		// Compared to two decimal places, because frame steps make the elapsed game time only
		// approximately one second.
		Assert.Equal(t + 1, Time.timeSinceLevelLoad, 2);
	}

	[Fact]
	public void TutorialPagesTurnByTheArrowsOncePerPressAndByASwipeWhileGameTimeStaysFrozen()
	{
		TutorialScreens tutorial = Tutorial();
		float frozen = Time.timeSinceLevelLoad;
		Assert.Contains("Release to jump!", GUI.drawnText);
		Program.Tap("TutorialArrowDown");   // hidden on the first page
		Assert.Equal(0, tutorial.screenPage);
		Program.Tap("TutorialArrowUp");
		Program.Tap("TutorialArrowUp");     // within 0.75 s of the last press: ignored
		Assert.Equal(1, tutorial.screenPage);
		Engine.Run(1);
		Assert.Contains("Right          Wrong", GUI.drawnText);
		TapUp();
		Assert.Equal(2, tutorial.screenPage);
		Assert.Equal(-100f, GameObject.Find("TutorialArrowUp").transform.localPosition.z);   // hidden on the last page

		Program.Drag(470, 320, 480, 320);   // a drift shorter than a tenth of the screen: no page
		Assert.Equal(2, tutorial.screenPage);
		Program.Drag(430, 320, 530, 320);   // a swipe right: back one page
		float left = tutorial.scrollMovement;
		Engine.Frame();
		// The value must drop below what the drag left, yet stay at or above 1, while
		// `Time.timeScale` is 0.
		Assert.InRange(tutorial.scrollMovement, 1f, left - 0.01f);   // the leftover scroll decays in real time
		Assert.Equal(1, tutorial.screenPage);
		Engine.Run(2);
		// Each page is 13 units wide: page 1 sits at -13 and page 2 at -26.
		Assert.Equal(-13f, tutorial.screenAxis.localPosition.x);
		Program.Drag(520, 320, 440, 320);   // a swipe left: on one page
		Engine.Run(2);
		Assert.Equal(2, tutorial.screenPage);
		Assert.Equal(-26f, tutorial.screenAxis.localPosition.x);
		Assert.Equal(frozen, Time.timeSinceLevelLoad);
	}

	[Fact]
	public void TheTipShowsWhenTipDelayOfGameTimePassesWithoutAJump()
	{
		Tutorial();
		Engine.Run(5);
		Assert.False(TipShown());           // the tutorial's time does not count
		TapUp();
		TapUp();
		Program.Tap("FinishTutorialButton");
		RunUntilGameTime(1);
		Program.Drag(480, 320, 300, 170);   // a jump onto the second platform
		PlayerInfo player = Game.Find<PlayerInfo>("PlayerBox");
		float jumped = player.lastJumpTime;
		// The drag happens right after game time reaches 1, so the jump is stamped between 1 and
		// 1.5 s.
		Assert.InRange(jumped, 1f, 1.5f);
		// 5.2 s of game time has passed, but less than 5 s since the jump, so the tip must not
		// appear: the jump restarted the wait.
		RunUntilGameTime(5.2f);
		Assert.False(TipShown());
		RunUntilGameTime(jumped + 4.9f);
		Assert.False(TipShown());
		// Between jumped + 4.9 and jumped + 5.1 the tip appears, which puts the delay between
		// those two marks.
		RunUntilGameTime(jumped + 5.1f);
		Assert.True(TipShown());
	}

	static AllMenus Options()
	{
		Game.MainMenu();
		Program.Tap("SplashScreen");
		Engine.Run(1.5f);
		Program.Tap("OptionsButton");
		Engine.Run(1.5f);
		return Game.Find<AllMenus>("AllMenus");
	}

	[Fact]
	public void ATapSkipsTheStoryOnlyAfterItWasSeenOnce()
	{
		Options();
		Program.Tap("ShowIntroButton");
		Game.RunUntil("StoryOpenning");
		Engine.Run(1);
		Program.Tap("StoryAnimation");
		Engine.Run(1);
		Assert.Equal("StoryOpenning", Application.loadedLevelName);
		// `RunUntil` returns the scenes loaded on the way, with 10 as its limit, so the story must
		// end on its own and pass through Loading.
		Assert.Equal(new[] { "StoryOpenning", "Loading", "MainMenu" }, Game.RunUntil("MainMenu", 10).ToArray());
		Engine.Run(1.5f);

		Program.Tap("ShowIntroButton");     // the menu comes back on the options screen
		Game.RunUntil("StoryOpenning");
		Engine.Run(1);
		Program.Tap("StoryAnimation");
		// On the second viewing the tap leaves the story at once, so the next scene is already
		// Loading.
		Assert.Equal("Loading", Application.loadedLevelName);
	}

	[Fact]
	public void TheStoryFramesAdvanceOnTheirTimerEvenIfTheGameWasPaused()
	{
		Game.Load("StoryOpenning");
		// Both speeds are zeroed, so frames advancing after 2.1 s show that the story keeps its
		// own timer.
		Time.timeScale = GameplayInfo.gameTimeScale = 0;
		Engine.Run(1);
		StoryAnimation story = Game.Find<StoryAnimation>("StoryAnimation");
		// A z of 100 keeps the skip title out of view.
		Assert.Equal(100f, story.transform.position.z);   // no skip title on the first viewing
		Movement first = story.frameList[0].image, second = story.frameList[1].image;
		Assert.True(first.stateOn);
		Assert.False(second.stateOn);
		Engine.Run(2.1f);
		Assert.Equal(1, story.curFrame);
		Assert.Equal(100f, first.transform.position.z);
		Assert.Equal(-1f, second.transform.position.z);
		Assert.True(second.stateOn);
		Assert.False(first.stateOn);
	}

	static WChallenge Challenge()
	{
		Game.MainMenu();
		// Cleared here so the later assertions see only calls made once the challenge starts.
		Ralnolio.calls.Clear();
		GameObject.Find("GameInfo").SendMessage("PlayChallenge", "level=1,world=2");
		// The message names level 1 of world 2, and the test expects the scene "1001" after
		// Loading.
		Assert.Equal(new[] { "Loading", "1001" }, Game.RunUntil("1001").ToArray());
		Engine.Run(1);
		return WChallenge.GetInstance();
	}

	[Fact]
	public void APlayChallengeMessageLoadsTheLevelItNames()
	{
		Challenge();
		Assert.True(WChallenge.isChallenge);
		Assert.Contains("ShowGameButton(10, 64)", Ralnolio.calls);
		// In challenge mode every in-game restart button is pushed to z -100, out of view.
		foreach (RestartLevelButtonInGame b in Object.FindObjectsOfType(typeof(RestartLevelButtonInGame)))
			Assert.Equal(-100f, b.transform.localPosition.z);
	}

	[Fact]
	public void TheSdkMessagesPauseContinueRetryAndEndTheChallenge()
	{
		Challenge();
		GameObject gi = GameObject.Find("GameInfo");
		GameplayInfo.gameTimeScale = 1f;
		gi.SendMessage("PauseGame", "");
		Engine.Frame();
		Assert.Equal(0f, Time.timeScale);
		gi.SendMessage("BackToGame", "");
		Engine.Frame();
		Assert.Equal(1f, Time.timeScale);

		GameObject player = GameObject.Find("PlayerBox");
		gi.SendMessage("RestartGame", "");
		Engine.Run(0.5f);
		// A destroyed `GameObject` converts to false, so this shows the scene was reloaded rather
		// than only reset.
		Assert.False(player);
		Assert.Equal("1001", Application.loadedLevelName);
		Assert.True(WChallenge.isChallenge);

		gi.SendMessage("BackToMenu", "");
		Assert.Equal(new[] { "Loading", "MainMenu" }, Game.RunUntil("MainMenu").ToArray());
		Engine.Run(1);
		Assert.Equal(MenuState.MAIN, Game.Find<AllMenus>("AllMenus").state);
		Assert.False(WChallenge.isChallenge);
		// Once the challenge ends, the restart buttons return to z 0.
		foreach (RestartLevelButtonInGame b in Object.FindObjectsOfType(typeof(RestartLevelButtonInGame)))
			Assert.Equal(0f, b.transform.localPosition.z);
	}

	[Fact]
	public void ScoreChangesAndTheResultGoToRalnolioOnceAndTheLevelStays()
	{
		Challenge();
		LevelCompletion lc = Game.Find<LevelCompletion>("GameInfo");
		Program.Drag(480, 320, 180, 170);   // through the star and the trophy into the exit
		Engine.Run(6);
		Assert.True(lc.showResultsScreen);
		// One report is sent per score change: 5000 after the first pickup and 105000 after the
		// second.
		Assert.Equal(new[] { "ChallengeWithEventNameAndParams(end, score,5000)", "ChallengeWithEventNameAndParams(end, score,105000)" },
			Ralnolio.calls.FindAll(c => c.StartsWith("Challenge")).ToArray());
		Ralnolio.calls.Clear();
		Program.Tap("NextLevelButtonInGame");
		Engine.Run(1);
		// The final score, termination and results calls each arrive exactly once, and the level
		// stays on "1001" instead of advancing.
		Assert.Equal(new[] { "ChallengeWithEventNameAndParams(end, score," + lc.scoreInfo.finalScore + ")",
			"ChallengeWithEventNameAndParams(gameTerminated, )", "ShowChallengeResults()" }, Ralnolio.calls.ToArray());
		Assert.Equal("1001", Application.loadedLevelName);
	}

	[Fact]
	public void LeavingAChallengeFromThePauseScreenReportsAZeroScoreOnce()
	{
		Challenge();
		Program.Tap("PauseGameButton");
		Engine.Run(1.5f);
		Ralnolio.calls.Clear();
		Program.Tap("BackToMenuInGame");
		Engine.Run(1);
		// The second tap must not repeat the reports, which the exact three-call list below
		// confirms.
		Program.Tap("BackToMenuInGame");
		Engine.Run(1);
		Assert.Equal(new[] { "ChallengeWithEventNameAndParams(end, score,0)", "ChallengeWithEventNameAndParams(gameTerminated, )",
			"ShowChallengeResults()" }, Ralnolio.calls.ToArray());
		Assert.Equal("1001", Application.loadedLevelName);
	}
}
