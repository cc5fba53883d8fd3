/*
 * Taps the named buttons in the main menu or a level and checks the text the GUI drew
 * (GUI.drawnText), the saved preferences and the flags on LevelCompletion. A purchase succeeds
 * only when GoogleIAB.TestGrantNextPurchase has granted that product beforehand. Sign-ins are set
 * with the Test setters of the Twitter, Facebook and GameCenter wrappers. Output captures what the
 * game prints, which is how the tests check which addresses were opened.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using BubbleFly;
using Xunit;

// Popups, reset, rate, store, Twitter, Facebook and leaderboards, from their buttons as a player taps them.
public class StoreTests
{
	static LevelCompletion Lc => Game.Find<LevelCompletion>("GameInfo");
	/// <summary>
	/// Returns a named object's local z. These tests treat -100 as a popup button's hidden position
	/// and -0.1 as shown in front.
	/// </summary>
	static float Z(string name) => GameObject.Find(name).transform.localPosition.z;

	static void MainMenu(bool everythingOpen = false)
	{
		Game.MainMenu(everythingOpen);
		Tap("SplashScreen", 1.5f);
	}

	/// <summary>
	/// Every tap is followed by simulated time, one second unless given, so popups open or close
	/// before the asserts.
	/// </summary>
	static void Tap(string name, float wait = 1) { Program.Tap(name); Engine.Run(wait); }

	// What the game printed meanwhile (the engine prints the addresses it opens).
	static string Output(Action act)
	{
		TextWriter old = Console.Out;
		var w = new StringWriter();
		// Console.Out is restored in finally, so an action that throws cannot leave later output
		// captured.
		Console.SetOut(w);
		try { act(); } finally { Console.SetOut(old); }
		return w.ToString();
	}

	[Fact]
	public void ResetKeepsVolumesPurchasesAndChargesAndWipesProgress()
	{
		MainMenu();
		PlayerPrefs.SetFloat("PetItOut.musicVolume.x", 0.3f);
		PlayerPrefs.SetInt("PetItOut.adsRemoved", 1);
		PlayerPrefs.SetInt("TransformIntoRANDOM", 37);
		PlayerPrefs.SetInt("levelsInformation.KidsScore.1", 1000);
		// This opens the confirmation popup. Confirm wipes level progress, but the volume, ad
		// removal and RANDOM charges set above survive, and the first-start values (10 PAPER
		// charges, FirstTimeStarting 1) are written again.
		Tap("ResetButton");
		Assert.Contains("Losing Game Progress!", GUI.drawnText);
		Tap("BoxConfirmButton");
		Assert.Contains("Your game progress has been reset.", GUI.drawnText);
		Assert.Equal(0.3f, PlayerPrefs.GetFloat("PetItOut.musicVolume.x"));
		Assert.Equal(1, PlayerPrefs.GetInt("PetItOut.adsRemoved"));
		Assert.Equal(37, PlayerPrefs.GetInt("TransformIntoRANDOM"));
		Assert.Equal(10, PlayerPrefs.GetInt("TransformIntoPAPER")); // the free charges of the first start
		Assert.Equal(1, PlayerPrefs.GetInt("FirstTimeStarting"));
		Assert.Equal(0, PlayerPrefs.GetInt("levelsInformation.KidsScore.1"));
		Assert.True(Game.Find<LevelKey>("LevelKey2").isLocked);
	}

	[Fact]
	public void AnUnpaidRemoveAdsPurchaseIsCancelledAndClosesTheProcessingPopup()
	{
		MainMenu();
		Program.Tap("AppStoreButton");
		bool processing = false;
		// The processing popup may show for only a few frames, so each of the 50 frames is
		// sampled. Afterwards no popup is open, the store is no longer purchasing and ads are
		// still on.
		for (int i = 0; i < 50; i++) { Engine.Frame(); processing |= Lc.showProcessingPurchaseRequestMessage; }
		Assert.True(processing);
		Assert.False(Lc.showPopupMessage);
		Assert.False(AppStoreControl.GetInstance().isMakingPurchases);
		Assert.Equal(0, PlayerPrefs.GetInt("PetItOut.adsRemoved"));
	}

	[Fact]
	public void PaidRemoveAdsSavesTheFlagAndTheLevelCameraTakesTheBannerStrip()
	{
		MainMenu();
		// The grant makes the next remove-ads purchase succeed.
		GoogleIAB.TestGrantNextPurchase("ringoremoveads");
		Tap("AppStoreButton");
		Assert.Contains("You have successfully removed Ads from the game", GUI.drawnText);
		Assert.Equal(1, PlayerPrefs.GetInt("PetItOut.adsRemoved"));
		Tap("BoxConfirmButton");
		Assert.False(Lc.showPopupMessage);
		Application.LoadLevel("0002");
		Game.RunUntil("0002");
		Engine.Frame();
		// With ads removed, the level camera's viewport covers the full height and leaves no strip
		// for a banner.
		Assert.Equal(1f, Camera.main.rect.height);
	}

	[Fact]
	public void UnlockAllPaidOpensEverythingAndRestartsThroughLoadingAndMoreGamesOpensThePublisher()
	{
		MainMenu();
		// More Games only prints an OpenURL line for a store search, read through Output.
		Assert.Contains("OpenURL: market://search?q=pub:Allatro+Games", Output(() => Tap("MoreGamesButton")));
		GoogleIAB.TestGrantNextPurchase("ringounlockallstages");
		Tap("UnlockAllButton");
		Assert.Equal(1, PlayerPrefs.GetInt("PetItOut.everythingOpen"));
		AllMenus menus = Game.Find<AllMenus>("AllMenus");
		Tap("BoxConfirmButton", 2);
		Assert.Equal("MainMenu", Application.loadedLevelName);
		// Confirm reloads MainMenu, so AllMenus is a new object, and the static everythingOpen is
		// set.
		Assert.NotSame(menus, Game.Find<AllMenus>("AllMenus"));
		Assert.True(AllMenus.everythingOpen);
	}

	// From a level's options screen: an unpaid pack changes nothing and returns to the board; a paid one adds 50.
	[Fact]
	public void APaidTransformationPackAdds50ChargesAnUnpaidOneNone()
	{
		Game.Load("0002");
		Engine.Run(1);
		Tap("PauseGameButton", 1.5f);
		Tap("ShowStoreButton", 1.5f);
		Assert.Contains("Packs of x50 transformations:", GUI.drawnText);
		// The Goldy pack is not granted: PAPER charges stay at the first-start 10 and the buy
		// board stays up.
		Tap("BuyConsumableButtonGoldy", 1.5f);
		Assert.Equal(10, PlayerPrefs.GetInt("TransformIntoPAPER"));
		Assert.True(Lc.showBuyTransformationsBoard);
		GoogleIAB.TestGrantNextPurchase("ringotransformationpackrandom_");
		Tap("BuyConsumableButtonRandom", 1.5f);
		// The granted RANDOM pack adds 50 to the 10 free charges. After Confirm the board is back
		// and the button shows 60.
		Assert.Equal(60, PlayerPrefs.GetInt("TransformIntoRANDOM"));
		Assert.Contains("Purchase complete!", GUI.drawnText);
		Tap("BoxConfirmButton");
		Assert.True(Lc.showBuyTransformationsBoard);
		Assert.Equal(60, Game.Find<BuyConsumableButton>("BuyConsumableButtonRandom").chargesLeft);
	}

	// A purchase that never answers: the processing popup's Cancel comes forward and cancels it.
	[Fact]
	public void AStalledPurchaseIsCancelledFromTheProcessingPopup()
	{
		MainMenu();
		AppStoreControl store = AppStoreControl.GetInstance();
		// Marking a purchase in progress and calling ShowRequest raises the processing popup
		// without any answer from the store.
		store.isMakingPurchases = true;
		store.ShowRequest();
		Engine.Run(0.2f);
		Assert.Contains("Processing Request. Please wait...", GUI.drawnText);
		// Only Cancel is brought forward to z -0.1; Confirm stays at -100.
		Assert.Equal(-0.1f, Z("BoxCancelButton"));
		Assert.Equal(-100f, Z("BoxConfirmButton"));
		Tap("BoxCancelButton");
		Assert.False(Lc.showPopupMessage);
		Assert.False(store.isMakingPurchases);
	}

	// The first raised flag in MessageBox's order is drawn and owns the buttons; the connecting screen blocks the rest.
	[Fact]
	public void TheFirstRaisedMessageIsShownAndItsButtonsAct()
	{
		MainMenu();
		PlayerPrefs.SetInt("levelsInformation.KidsScore.1", 1000);
		// With both flags raised, only the rate question is drawn, empty strings aside. Cancelling
		// it clears its flag without saving the version key, and the reset popup is drawn next.
		Lc.showRateThisGame = Lc.showResetGame = true;
		Engine.Run(0.2f);
		Assert.Equal(new[] { "Would you want to rate this version of the game now?" }, GUI.drawnText.Where(s => s != "").ToArray());
		Tap("BoxCancelButton");
		Assert.False(Lc.showRateThisGame);
		Assert.Equal(0, PlayerPrefs.GetInt("RateThisVersion:1.0.0"));
		Assert.Contains("Losing Game Progress!", GUI.drawnText);
		Tap("BoxCancelButton");
		Assert.False(Lc.showPopupMessage);
		// Cancelling the reset keeps the Kids score.
		Assert.Equal(1000, PlayerPrefs.GetInt("levelsInformation.KidsScore.1"));

		// Setting the connecting time to now keeps the connecting screen from timing out during
		// the 0.2 seconds. It is the only text drawn and Confirm stays hidden, even with the
		// GameCenter failure flag raised.
		Game.Find<MessageBox>("MessageBox").twitterConnectingTime = Time.realtimeSinceStartup;
		Lc.showTwitterConnecting = Lc.showGameCenterFail = true;
		Engine.Run(0.2f);
		Assert.Equal(new[] { "Connecting..." }, GUI.drawnText.Where(s => s != "").ToArray());
		Assert.Equal(-100f, Z("BoxConfirmButton"));
	}

	[Fact]
	public void RateButtonSavesTheVersionKeyAndOpensTheStore()
	{
		MainMenu();
		// The Rate button saves the version key as 1 and prints an OpenURL for the store page.
		Assert.Contains("OpenURL: market://details?id=br.com.torvolix.aopioringo", Output(() => Tap("RateButton")));
		Assert.Equal(1, PlayerPrefs.GetInt("RateThisVersion:1.0.0"));
	}

	[Fact]
	public void TheHardCardAsksForARatingUntilTheVersionKeyIsSaved()
	{
		MainMenu(everythingOpen: true);
		// With everything open and no key saved, tapping the HARD card opens a rating address,
		// saves the key and still moves on to LEVELS.
		Tap("PlayButton", 1.5f);
		Assert.Contains("OpenURL: https://userpub.itunes.apple.com/", Output(() => Tap("PetKeyHARD", 1.5f)));
		Assert.Equal(1, PlayerPrefs.GetInt("RateThisVersion:1.0.0"));
		Assert.Equal(MenuState.LEVELS, Game.Find<AllMenus>("AllMenus").state);
	}

	// Finishing level 1006 asks once per version; Confirm saves the key and opens the store.
	static void FinishLevel(string level)
	{
		// Loads the level, runs until it is active and half a second more, then holds "p" for one
		// frame. The tests expect the results screen to be up after the five seconds that follow.
		Application.LoadLevel(level);
		Game.RunUntil(level);
		Engine.Run(0.5f);
		Input.SetKey("p", true);
		Engine.Frame();
		Input.SetKey("p", false);
		Engine.Run(5);
	}

	[Fact]
	public void TheLevelEndPromptRatesOncePerVersion()
	{
		// 1006 is then reached from a running level, since FinishLevel loads it with
		// Application.LoadLevel.
		Game.Load("1005");
		FinishLevel("1006");
		Assert.True(Lc.showRateThisGame);
		// Confirm prints the store page address and saves the key. After that, finishing 2006
		// shows only the results, with no rate prompt.
		string output = Output(() => Tap("BoxConfirmButton"));
		Assert.Contains("OpenURL: https://play.google.com/store/apps/details?id=br.com.torvolix.aopioringo", output);
		Assert.Equal(1, PlayerPrefs.GetInt("RateThisVersion:1.0.0"));
		FinishLevel("2006");
		Assert.True(Lc.showResultsScreen);
		Assert.False(Lc.showRateThisGame);
	}

	[Fact]
	public void TwitterLogsInPostsLogsOutAndTimesOutToRetry()
	{
		MainMenu();
		Tap("TwitterButton");
		Assert.Contains("Connect With Twitter", GUI.drawnText);
		Tap("BoxConfirmButton", 0.2f);
		Assert.Contains("Connecting...", GUI.drawnText);
		// The login success event is sent by hand with a user name. The game prints an OpenURL
		// carrying the event text URL-encoded, so ": " appears as "%3A%20".
		string opened = Output(() => GameObject.Find("TwitterButton").SendMessage("loginDidSucceedEvent", "bubble_fan"));
		Assert.Contains("OpenURL: https://www.games.example/message.php?m=loginDidSucceedEvent%3A%20bubble_fan", opened);
		// Marking the wrapper logged in lets the next half second replace the connecting screen
		// with the post popup.
		TwitterAndroid.TestSetLoggedIn(true);
		Engine.Run(0.5f);
		Assert.Contains("Post stats on Twitter", GUI.drawnText);
		Tap("BoxConfirmButton");
		// Confirm posts the fixed stats text and shows the success message.
		Assert.Equal("Playing this cool #Android handheld #game called #PetItOutRingo", TwitterAndroid.posts.Last());
		Assert.Contains("Your stats has been tweeted!", GUI.drawnText);
		Tap("BoxConfirmButton");
		Tap("TwitterButton");
		// Log Out clears the login and shows the connect popup again. Confirming it with no login
		// event leads to the failure message within 2.5 seconds.
		Tap("BoxLogOutButton");
		Assert.False(TwitterAndroid.isLoggedIn());
		Assert.Contains("Connect With Twitter", GUI.drawnText);
		Tap("BoxConfirmButton", 2.5f);
		Assert.Contains("Failed to Connect", GUI.drawnText);
	}

	// The results screen's share and leaderboard buttons: the level's high-score board, and a post of the saved score.
	[Fact]
	public void TheResultsScreenOpensTheHighScoreBoardAndTweetsTheLevelsSavedScore()
	{
		Game.Load("1001");
		// Both services are signed in before the level is finished, so the results screen's
		// buttons act without a login step.
		TwitterAndroid.TestSetLoggedIn(true);
		GameCenterService.TestSetAuthenticated(true);
		FinishLevel("1002");
		// From the results screen, the leaderboard button shows the HighScore board.
		Assert.Contains("GameCenter: show leaderboard HighScore", Output(() => Tap("GameCenterButton")));
		Tap("TwitterButton");
		Tap("BoxConfirmButton");
		int saved = PlayerPrefs.GetInt("levelsInformation.EasyScore.2");
		Assert.True(saved > 0);
		// The tweet starts with the score saved under Easy level 2, since the 1 in "1002" marks
		// Easy.
		Assert.StartsWith("Just scored " + saved + " in level 2 of the Easy difficulty! ", TwitterAndroid.posts.Last());
	}

	[Fact]
	public void FacebookWithoutASessionShowsTheLoginFailureWithOnePostsTheStatsAndLink()
	{
		MainMenu();
		Tap("FacebookButton");
		// Without a session the button raises the login flag, and Confirm closes the popup.
		Assert.True(Lc.showFacebookLogin);
		Tap("BoxConfirmButton");
		Assert.False(Lc.showPopupMessage);
		FacebookAndroid.TestSetSessionValid(true);
		Tap("FacebookButton");
		Assert.Contains("Post stats on Facebook", GUI.drawnText);
		Tap("BoxConfirmButton");
		// With a session, the post is the stats sentence followed by the store link.
		Assert.Equal("Playing this cool #Android handheld #game called #PetItOutRingo: https://play.google.com/store/apps/details?id=br.com.torvolix.aopioringo",
			Facebook.instance.posts.Last());
		Assert.Contains("Your stats has been updated!", GUI.drawnText);
		Tap("BoxConfirmButton");
		Tap("FacebookButton");
		Tap("BoxLogOutButton");
		// Log Out ends the session, and the next tap raises the login flag again.
		Assert.False(FacebookAndroid.isSessionValid());
		Assert.True(Lc.showFacebookLogin);
	}

	// saveLastLevel keeps each level's best; a leaderboard tap posts the totals over every difficulty, signed in only.
	[Fact]
	public void ALeaderboardTapPostsTheSavedTotalsWhenSignedIn()
	{
		MainMenu();
		GameplayInfo gi = GameplayInfo.GetInstance();
		// Local helper that fills the current score info, always with time 40, and saves it as the
		// given difficulty and level.
		void Save(DifficultyChoice pet, int level, int score, int trophy, int stars, int jumps)
		{
			Lc.scoreInfo.finalScore = score; Lc.scoreInfo.trofeu = trophy; Lc.scoreInfo.estrelas = stars; Lc.scoreInfo.jumpCount = jumps;
			Lc.scoreInfo.time = 40;
			gi.saveLastLevel(pet, level);
		}
		Save(DifficultyChoice.KIDS, 1, 1000, 1, 3, 4);
		Save(DifficultyChoice.EASY, 2, 500, 0, 2, 6);
		// The second Easy save of level 2 scores lower (300), so the first run's 500 points, 2
		// stars and 6 jumps stay.
		Save(DifficultyChoice.EASY, 2, 300, 0, 1, 2);
		PlayerPrefs.SetInt("PetItOut.totalDeaths", 7);
		Assert.Equal(new[] { 500, 0, 2, 1, 40, 0, 6 }, GameCenterWrapper.getLevelsInformation("Easy", 30));
		// Index 5 of the Kids row holds the total-deaths preference, 7.
		Assert.Equal(7, GameCenterWrapper.getLevelsInformation("Kids", 30)[5]);

		GameCenterService.Scores.Clear();
		Tap("GameCenterButton");
		// When not signed in, the tap only shows the "Comming soon." popup and posts no score.
		Assert.Contains("Comming soon.", GUI.drawnText);
		Assert.Empty(GameCenterService.Scores);
		Tap("BoxConfirmButton");
		GameCenterService.TestSetAuthenticated(true);
		Tap("GameCenterButton");
		// The posted HighScore is the sum of the best scores, 1000 + 500 = 1500. The line below
		// also sums jumps (4 + 6 = 10) and stars (3 + 2 = 5).
		Assert.Equal(("HighScore", 1500L), GameCenterService.Scores.Single());
		// Two saved levels out of six give the achievement 2 / 6 * 100, about 33.3 percent.
		Assert.Contains(("6Levels", 2 / 6f * 100), GameCenterService.Achievements);
		Assert.Contains("aopioringo: score 1500 on HighScore (jumps 10, deaths 7, stars 5, trophies 1)", ScoreWrapper.service);
		Assert.False(Lc.showPopupMessage);
	}
}
