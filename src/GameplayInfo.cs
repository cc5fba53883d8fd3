/*
 * A single persistent game object holds the game's global settings, per-difficulty level tables,
 * saved progress and leaderboard reporting. Start builds six tables that map positions 0–29 to
 * level names, publishes this instance through a static reference, and in the Preloader scene sets
 * up authentication, billing and the unlock flag before loading the Loading scene.
 * OnLevelWasLoaded resets the per-level score fields after every scene load, and from the Loading
 * scene it forwards to targetLevelToLoad. saveLastLevel writes best-ever results to PlayerPrefs
 * under keys built from difficulty and index. saveGameCenter sums those results for all
 * difficulties and posts totals and percentage achievements through both wrappers.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

[Serializable]
public class GameplayInfo : MonoBehaviour {
	/// <summary>
	/// Read from PlayerPrefs in Start, only in the Preloader scene, with 0 as the value when the
	/// key is absent.
	/// </summary>
	[NonSerialized]
	public static int adsRemoved = 0;
	
	public bool alwaysShowOpenning = true;
	/// <summary>
	/// When set, OnGUI draws a frame-rate box computed from seconds.
	/// </summary>
	public bool showFps;
	/// <summary>
	/// Overwritten every frame in Update with Time.deltaTime, which is scaled by Time.timeScale, so
	/// it is game time and not wall time.
	/// </summary>
	public float seconds;
	[NonSerialized]
	public static bool finishedLevel;
	[NonSerialized]
	public static bool openningBubble = false;
	
	public AudioClip confirmSound;
	public AudioClip cancelSound;
	public AudioClip goForwardSound;
	public AudioClip goBackSound;
	public AudioClip sapoSound1;
	public AudioClip patoSound1;
	public AudioClip macacoSound1;
	public AudioClip pinguimSound1;
	public AudioClip peixeSound1;
	public AudioClip etSound1;
	public AudioClip bubbleSound1;
	
	public bool isPlayingIPodMusic = false;
	
	[NonSerialized]
	public static bool usePerspectiveCamera = true;
	
	// To show in the menu configs
	[NonSerialized]
	public static bool showIntroFirst = true;
	/// <summary>
	/// These three instance fields are copies of the static settings, refreshed every frame in
	/// Update so that the current static values are visible on the instance.
	/// </summary>
	public float showTimeScale;
	public float showMusicVolume;
	public float showEffectsVolume;
	
	// Global Game settings
	public float timeScaleMultiplier = 2f;
	public bool goMain;
	[NonSerialized]
	public static bool goToBubble = true;
	/// <summary>
	/// Chooses the sprite multiplier in GetSpriteMultiplier and, together with versionLanguage,
	/// picks which product ID Start looks for in the saved transactions.
	/// </summary>
	[NonSerialized]
	public static AppVariation appVariation = AppVariation.HD;
	[NonSerialized]
	public static VersionLanguage versionLanguage = VersionLanguage.English;
	
	/// <summary>
	/// The music and effects volumes are static, so every scene reads the same value; Update copies
	/// them into showMusicVolume and showEffectsVolume.
	/// </summary>
	[NonSerialized]
	public static float musicVolume = .5f;
	[NonSerialized]
	public static float effectsVolume = .5f;
	
	/// <summary>
	/// Applied to Time.timeScale once in Start; with the default 1.5, game time runs 1.5 times
	/// faster than real time.
	/// </summary>
	[NonSerialized]
	public static float gameTimeScale = 1.5f;
	/// <summary>
	/// Assigned in Start and returned by GetInstance, so GetInstance gives null until Start has run
	/// on the persistent object.
	/// </summary>
	[NonSerialized]
	public static GameplayInfo gamePlayInfo;
	
	public bool modeReplay;
	
	public int targetFrameRate = 50;
		
	[NonSerialized]
	public static string versionNumber = "1.0.0";
	
	/// <summary>
	/// HD gives 2 and every other variation gives 1, for example SD gives 1.
	/// </summary>
	public static int GetSpriteMultiplier() {
		int spriteMultiplier = 1;
		if (appVariation == AppVariation.HD)
			spriteMultiplier = 2;			
		return spriteMultiplier;
	}
	
	public int lastPlayedLevelNumber;
	public GameCenterWrapper gameCenterWrapper;
	public ScoreWrapper scoreWrapper;
	
	public Font font480;
	public Font font960;
	public Font font1024;
	
	/// <summary>
	/// Created afresh in Start; the level tables themselves are static members of LevelsInformation
	/// filled by BuildLevelsInformation.
	/// </summary>
	[NonSerialized]
	public static LevelsInformation levelsInformation;
	public MainMenuInfo mainMenuInfo;
	/// <summary>
	/// Timestamp of the previous Update in real seconds since startup; it starts at 0, so the first
	/// realDeltaTime equals the whole time since startup.
	/// </summary>
	public float realLastFrameTime;
	/// <summary>
	/// Frame time that ignores Time.timeScale, because it is taken from Time.realtimeSinceStartup
	/// rather than Time.deltaTime.
	/// </summary>
	[NonSerialized]
	public static float realDeltaTime;
	
	/// <summary>
	/// Scene that the Loading scene forwards to in OnLevelWasLoaded; Start sets it to MainMenu
	/// before loading Loading, and an empty value falls back to MainMenu.
	/// </summary>
	public string targetLevelToLoad = "MainMenu";
	
	/// <summary>
	/// The returned name goes with every score and achievement coroutine started on scoreWrapper in
	/// saveGameCenter.
	/// </summary>
	public virtual string GetGameName(){
		return "aopioringo";
	}
	public virtual string GetGameID(){
		return "YOUR_GAME_ID";
	}
	/// <summary>
	/// Picks a font by screen width in pixels: above 960 gives font1024, 641 to 960 gives font960,
	/// and 640 or less gives font480; for example, a width of 800 fails the second test and returns
	/// font960.
	/// </summary>
	public virtual Font FontSize() {
		if( Screen.width > 640 ){
			if( Screen.width > 960 ){
				return font1024;
			}
			else{
				return font960;	
			}
		}
		else{
			return font480;
		}
	}
	
	// Use this for initialization
	public virtual IEnumerator Start () {
		// Start is a coroutine, so Unity resumes it after the WaitForSeconds below instead of
		// finishing in one frame.
		Debug.Log("---JOGO INICIADO!!!---");
		// Keeps this object and its components alive across scene loads, which OnLevelWasLoaded
		// needs in order to run after each later load and send the Loading scene onward.
		DontDestroyOnLoad(this.gameObject);
		
		levelsInformation = new LevelsInformation();
		
		// Publishes this component through the static field so that other scripts can reach it
		// with GetInstance.
		gamePlayInfo = this.gameObject.GetComponent(typeof(GameplayInfo)) as GameplayInfo;
		
		// The level tables must exist before anything calls syncTargetLevel2Index or reads the
		// table counts in saveGameCenter.
		BuildLevelsInformation();
		
		// Sets the global time scale once; later changes to gameTimeScale do not reach
		// Time.timeScale unless other code applies them.
		Time.timeScale = gameTimeScale;
		
		// The service and purchase setup below runs only when the game starts in the Preloader
		// scene; in any other first scene Start ends after the time scale is set.
		if(Application.loadedLevelName == "Preloader"){
			Debug.Log("JOGO INICIADO.");
			
			//connect to game center
			gameCenterWrapper.checkAuthentication();
			
			// Sets up in-app billing with the key string and turns on its logging.
			GoogleIAB.init(
				"YOUR_GOOGLE_PLAY_PUBLIC_KEY"
			);
			GoogleIAB.enableLogging(true);
			
			adsRemoved = PlayerPrefs.GetInt("PetItOut.adsRemoved", 0);
			
			// With no default given, Unity's GetInt returns 0 when the key is missing, so a fresh
			// install counts as locked.
			int everythingOpen = PlayerPrefs.GetInt("PetItOut.everythingOpen");
			
			// When the flag is already 1 the transaction check is skipped; the flag is only ever
			// set here, never cleared.
			if(everythingOpen != 1){
				// The saved transactions come back as one string, and each check below is a plain
				// substring search for a product ID, so any occurrence anywhere in the string
				// counts.
				string ids = ScoreWrapper.getStoreKitSavedTransactions();
			
				
				// Four product IDs are possible: English or other language, crossed with SD or HD,
				// and only the one for the current build is searched for.
				if(versionLanguage == VersionLanguage.English){
					if(appVariation == AppVariation.SD){
						if(ids.IndexOf("PetItOutUnlockAllStages") != -1){
							PlayerPrefs.SetInt("PetItOut.everythingOpen", 1);
						}
					}else if(appVariation == AppVariation.HD){
						if(ids.IndexOf("PetItOutHDUnlockAllStages") != -1){
							PlayerPrefs.SetInt("PetItOut.everythingOpen", 1);
						}
					}
				}else{
					if(appVariation == AppVariation.SD){
						if(ids.IndexOf("PetItOutBRUnlockAllStages") != -1){
							PlayerPrefs.SetInt("PetItOut.everythingOpen", 1);
						}
					}else if(appVariation == AppVariation.HD){
						if(ids.IndexOf("PetItOutUnlockAllStagesBRHD") != -1){
							PlayerPrefs.SetInt("PetItOut.everythingOpen", 1);
						}
					}
				}
			}
			
			// A short pause after the setup calls, before the scene change.
			yield return new WaitForSeconds(0.1f);
			
			// Set before loading Loading, because OnLevelWasLoaded reads this field when the
			// Loading scene comes up and loads it next.
			targetLevelToLoad = "MainMenu";
			
			Application.LoadLevel("Loading");
		}
	}

	// Update is called once per frame
	public virtual void Update () {
		// Stores the scaled frame time for OnGUI; with a time scale of 1.5 at 50 real frames a
		// second it is 0.03 instead of 0.02.
		seconds = Time.deltaTime;
		
		showTimeScale = gameTimeScale;
		showMusicVolume = musicVolume;
		showEffectsVolume = effectsVolume;
		
		// The difference must be taken before realLastFrameTime is overwritten on the next line,
		// or the result would always be 0.
		realDeltaTime = Time.realtimeSinceStartup - realLastFrameTime;
		realLastFrameTime = Time.realtimeSinceStartup;
	}

	public virtual void OnGUI()
	{
		// Shows 1 divided by the last scaled frame time, for example 1 / 0.03 ≈ 33.3, so with a
		// time scale above 1 the figure is lower than the real frame rate.
		if(showFps)
			GUILayout.Box(string.Empty+(1/seconds));
	}
	
	//Provides the GameInfo instance. Other classes can access this through game script
	public static GameplayInfo GetInstance()
	{
		// Returns whatever Start last stored, and null before any Start has run.
		return gamePlayInfo;
	}
	
	/// <summary>
	/// Each of the six tables is replaced, not cleared, so calling this again rebuilds them without
	/// duplicate-key errors from Hashtable.Add; keys are the int positions 0 to 29 and values are
	/// the level name strings.
	/// </summary>
	public virtual void BuildLevelsInformation(){
		LevelsInformation.KidsLevelsInformation = new Hashtable();

		// Names are four-digit strings whose first digit differs per difficulty, 0 for kids up to
		// 5 for insane, followed by the level number 001 to 030.
		string[] kidLevelNames = {
			"0001", "0002", "0003", "0004", "0005", "0006", "0007", "0008", "0009", "0010",
			"0011", "0012", "0013", "0014", "0015", "0016", "0017", "0018", "0019", "0020",
			"0021", "0022", "0023", "0024", "0025",	"0026", "0027", "0028",	"0029", "0030",
		};

		// The key is the zero-based array position, so key 0 maps to "0001"; syncTargetLevel2Index
		// later turns a found key i into the one-based index i+1.
		for(int i = 0; i < kidLevelNames.Length; i++){
			LevelsInformation.KidsLevelsInformation.Add(i, kidLevelNames[i]);
		}

		LevelsInformation.EasyLevelsInformation = new Hashtable();
		
		string[] easyLevelNames = {
			"1001", "1002", "1003", "1004", "1005", "1006", "1007", "1008", "1009", "1010",
			"1011", "1012", "1013", "1014", "1015", "1016", "1017", "1018", "1019", "1020",
			"1021", "1022", "1023", "1024", "1025",	"1026", "1027", "1028",	"1029", "1030",
		};
		
		for(int i = 0; i < easyLevelNames.Length; i++){
			LevelsInformation.EasyLevelsInformation.Add(i, easyLevelNames[i]);
		}
		
		LevelsInformation.NormalLevelsInformation = new Hashtable();
		
		string[] normalLevelNames = {
			"2001", "2002", "2003", "2004", "2005", "2006", "2007", "2008", "2009", "2010",
			"2011", "2012", "2013", "2014", "2015", "2016", "2017", "2018", "2019", "2020",
			"2021", "2022", "2023", "2024", "2025",	"2026", "2027", "2028",	"2029", "2030",
		};
		
		for(int i = 0; i < normalLevelNames.Length; i++){
			LevelsInformation.NormalLevelsInformation.Add(i, normalLevelNames[i]);
		}
		
		LevelsInformation.HardLevelsInformation = new Hashtable();
		
		string[] hardLevelNames = {
			"3001", "3002", "3003", "3004", "3005", "3006", "3007", "3008", "3009", "3010",
			"3011", "3012", "3013", "3014", "3015", "3016", "3017", "3018", "3019", "3020",
			"3021", "3022", "3023", "3024", "3025",	"3026", "3027", "3028",	"3029", "3030",
		};
		
		for(int i = 0; i < hardLevelNames.Length; i++){
			LevelsInformation.HardLevelsInformation.Add(i, hardLevelNames[i]);
		}
		
		LevelsInformation.VeryHardLevelsInformation = new Hashtable();
		
		string[] veryHardLevelNames = {
			"4001", "4002", "4003", "4004", "4005", "4006", "4007", "4008", "4009", "4010",
			"4011", "4012", "4013", "4014", "4015", "4016", "4017", "4018", "4019", "4020",
			"4021", "4022", "4023", "4024", "4025",	"4026", "4027", "4028",	"4029", "4030",
		};
		
		for(int i = 0; i < veryHardLevelNames.Length; i++){
			LevelsInformation.VeryHardLevelsInformation.Add(i, veryHardLevelNames[i]);
		}
		
		LevelsInformation.InsaneLevelsInformation = new Hashtable();
		
		string[] insaneLevelNames = {
			"5001", "5002", "5003", "5004", "5005", "5006", "5007", "5008", "5009", "5010",
			"5011", "5012", "5013", "5014", "5015", "5016", "5017", "5018", "5019", "5020",
			"5021", "5022", "5023", "5024", "5025",	"5026", "5027", "5028",	"5029", "5030",
		};
		
		for(int i = 0; i < insaneLevelNames.Length; i++){
			LevelsInformation.InsaneLevelsInformation.Add(i, insaneLevelNames[i]);
		}
	}
	
	/// <summary>
	/// Records one finished level for a difficulty: stores the current index, raises the
	/// last-reached index, and keeps only the best value seen for score, stars, jumps and time,
	/// each under a PlayerPrefs key of the form
	/// levelsInformation.&lt;Difficulty&gt;&lt;Stat&gt;.&lt;index&gt;. The six branches differ only
	/// in the difficulty name in the keys.
	/// </summary>
	public virtual void saveLastLevel(DifficultyChoice pet, int levelIndex){
		
		// Results are read from the LevelCompletion component on this same object;
		// OnLevelWasLoaded zeroes several of its fields after each scene load, so this has to run
		// before the next load.
		LevelCompletion el = this.gameObject.GetComponent(typeof(LevelCompletion)) as LevelCompletion;
		
		int storedScore = 0;
		int storedStars = 0;
		int storedTime = 0;
		int storedJumps = 0;
		
		// The score wrapper is cleared and set to mode 2 before saving, the same two calls that
		// start saveGameCenter.
		scoreWrapper.clearData();
		scoreWrapper.setPostMode(2);
		
		// Exactly one branch runs for a known difficulty; any other value changes nothing here
		// beyond the two wrapper calls above.
		if(pet == DifficultyChoice.KIDS) {
			LevelsInformation.KidsLevelIndex = levelIndex;
			// The last-reached index only grows: replaying index 3 after reaching 7 keeps 7, while
			// finishing 8 raises it to 8.
			if(LevelsInformation.KidsLastLevelIndex < LevelsInformation.KidsLevelIndex)
				LevelsInformation.KidsLastLevelIndex = LevelsInformation.KidsLevelIndex;
			
			// The high-water index is written on every call, even when it has not changed.
			PlayerPrefs.SetInt("levelsInformation.KidsLastLevelIndex", LevelsInformation.KidsLastLevelIndex);
			
			//testing score-------------			
			storedScore = PlayerPrefs.GetInt("levelsInformation.KidsScore."+LevelsInformation.KidsLevelIndex);
			// Strictly greater replaces: a stored 1200 with a new 1500 writes 1500, while a new
			// 1200 or 900 leaves 1200.
			if(el.scoreInfo.finalScore > storedScore)
				PlayerPrefs.SetInt("levelsInformation.KidsScore."+LevelsInformation.KidsLevelIndex, el.scoreInfo.finalScore);
			
			//trofeu----
			if(el.scoreInfo.trofeu == 1)
				PlayerPrefs.SetInt("levelsInformation.KidsTrofeu."+LevelsInformation.KidsLevelIndex, el.scoreInfo.trofeu);
			
			// Stars follow the same keep-the-maximum rule; a stored 2 and a new 3 write 3, and a
			// new 1 leaves 2.
			storedStars = PlayerPrefs.GetInt("levelsInformation.KidsStars."+LevelsInformation.KidsLevelIndex);
			if(el.scoreInfo.estrelas > storedStars)
				PlayerPrefs.SetInt("levelsInformation.KidsStars."+LevelsInformation.KidsLevelIndex, el.scoreInfo.estrelas);
			
			// Jumps are also kept as the largest count ever seen for this level, not the smallest.
			storedJumps = PlayerPrefs.GetInt("levelsInformation.KidsJumps."+LevelsInformation.KidsLevelIndex);
			if(el.scoreInfo.jumpCount > storedJumps)
				PlayerPrefs.SetInt("levelsInformation.KidsJumps."+LevelsInformation.KidsLevelIndex, el.scoreInfo.jumpCount);
			
			// Time is compared as a float against the stored int and saved truncated to int, for
			// example 41.8 is written as 41.
			storedTime = PlayerPrefs.GetInt("levelsInformation.KidsTime."+LevelsInformation.KidsLevelIndex);
			if(el.scoreInfo.time > storedTime)
				PlayerPrefs.SetInt("levelsInformation.KidsTime."+LevelsInformation.KidsLevelIndex, (int)el.scoreInfo.time);

		}
		else if(pet == DifficultyChoice.EASY) {
			// The easy branch repeats the kids branch with "Easy" in every key, and also prints
			// the current index to the console.
			LevelsInformation.EasyLevelIndex = levelIndex;
			if(LevelsInformation.EasyLastLevelIndex < LevelsInformation.EasyLevelIndex)
				LevelsInformation.EasyLastLevelIndex = LevelsInformation.EasyLevelIndex;
			
			print("LevelsInformation.EasyLevelIndex "+LevelsInformation.EasyLevelIndex);
			PlayerPrefs.SetInt("levelsInformation.EasyLastLevelIndex", LevelsInformation.EasyLastLevelIndex);
			
			//testing score-------------			
			storedScore = PlayerPrefs.GetInt("levelsInformation.EasyScore."+LevelsInformation.EasyLevelIndex);
			if(el.scoreInfo.finalScore > storedScore)
				PlayerPrefs.SetInt("levelsInformation.EasyScore."+LevelsInformation.EasyLevelIndex, el.scoreInfo.finalScore);
			
			//trofeu----
			if(el.scoreInfo.trofeu == 1)
				PlayerPrefs.SetInt("levelsInformation.EasyTrofeu."+LevelsInformation.EasyLevelIndex, el.scoreInfo.trofeu);
			
			storedStars = PlayerPrefs.GetInt("levelsInformation.EasyStars."+LevelsInformation.EasyLevelIndex);
			if(el.scoreInfo.estrelas > storedStars)
				PlayerPrefs.SetInt("levelsInformation.EasyStars."+LevelsInformation.EasyLevelIndex, el.scoreInfo.estrelas);
			
			storedJumps = PlayerPrefs.GetInt("levelsInformation.EasyJumps."+LevelsInformation.EasyLevelIndex);
			if(el.scoreInfo.jumpCount > storedJumps)
				PlayerPrefs.SetInt("levelsInformation.EasyJumps."+LevelsInformation.EasyLevelIndex, el.scoreInfo.jumpCount);
			
			storedTime = PlayerPrefs.GetInt("levelsInformation.EasyTime."+LevelsInformation.EasyLevelIndex);
			if(el.scoreInfo.time > storedTime)
				PlayerPrefs.SetInt("levelsInformation.EasyTime."+LevelsInformation.EasyLevelIndex, (int)el.scoreInfo.time);
		}
		else if(pet == DifficultyChoice.NORMAL) {
			LevelsInformation.NormalLevelIndex = levelIndex;
			if(LevelsInformation.NormalLastLevelIndex < LevelsInformation.NormalLevelIndex)
				LevelsInformation.NormalLastLevelIndex = LevelsInformation.NormalLevelIndex;
			
			print("LevelsInformation.NormalLevelIndex "+LevelsInformation.NormalLevelIndex);
			PlayerPrefs.SetInt("levelsInformation.NormalLastLevelIndex", LevelsInformation.NormalLastLevelIndex);
			
			//testing score-------------			
			storedScore = PlayerPrefs.GetInt("levelsInformation.NormalScore."+LevelsInformation.NormalLevelIndex);
			if(el.scoreInfo.finalScore > storedScore)
				PlayerPrefs.SetInt("levelsInformation.NormalScore."+LevelsInformation.NormalLevelIndex, el.scoreInfo.finalScore);
			
			//trofeu----
			if(el.scoreInfo.trofeu == 1)
				PlayerPrefs.SetInt("levelsInformation.NormalTrofeu."+LevelsInformation.NormalLevelIndex, el.scoreInfo.trofeu);
			
			storedStars = PlayerPrefs.GetInt("levelsInformation.NormalStars."+LevelsInformation.NormalLevelIndex);
			if(el.scoreInfo.estrelas > storedStars)
				PlayerPrefs.SetInt("levelsInformation.NormalStars."+LevelsInformation.NormalLevelIndex, el.scoreInfo.estrelas);
			
			storedJumps = PlayerPrefs.GetInt("levelsInformation.NormalJumps."+LevelsInformation.NormalLevelIndex);
			if(el.scoreInfo.jumpCount > storedJumps)
				PlayerPrefs.SetInt("levelsInformation.NormalJumps."+LevelsInformation.NormalLevelIndex, el.scoreInfo.jumpCount);
			
			storedTime = PlayerPrefs.GetInt("levelsInformation.NormalTime."+LevelsInformation.NormalLevelIndex);
			if(el.scoreInfo.time > storedTime)
				PlayerPrefs.SetInt("levelsInformation.NormalTime."+LevelsInformation.NormalLevelIndex, (int)el.scoreInfo.time);
		}
		else if(pet == DifficultyChoice.HARD) {
			LevelsInformation.HardLevelIndex = levelIndex;
			if(LevelsInformation.HardLastLevelIndex < LevelsInformation.HardLevelIndex)
				LevelsInformation.HardLastLevelIndex = LevelsInformation.HardLevelIndex;
			
			print("LevelsInformation.HardLevelIndex "+LevelsInformation.HardLevelIndex);
			PlayerPrefs.SetInt("levelsInformation.HardLastLevelIndex", LevelsInformation.HardLastLevelIndex);
			
			//testing score-------------			
			storedScore = PlayerPrefs.GetInt("levelsInformation.HardScore."+LevelsInformation.HardLevelIndex);
			if(el.scoreInfo.finalScore > storedScore)
				PlayerPrefs.SetInt("levelsInformation.HardScore."+LevelsInformation.HardLevelIndex, el.scoreInfo.finalScore);
			
			//trofeu----
			if(el.scoreInfo.trofeu == 1)
				PlayerPrefs.SetInt("levelsInformation.HardTrofeu."+LevelsInformation.HardLevelIndex, el.scoreInfo.trofeu);
			
			storedStars = PlayerPrefs.GetInt("levelsInformation.HardStars."+LevelsInformation.HardLevelIndex);
			if(el.scoreInfo.estrelas > storedStars)
				PlayerPrefs.SetInt("levelsInformation.HardStars."+LevelsInformation.HardLevelIndex, el.scoreInfo.estrelas);
			
			storedJumps = PlayerPrefs.GetInt("levelsInformation.HardJumps."+LevelsInformation.HardLevelIndex);
			if(el.scoreInfo.jumpCount > storedJumps)
				PlayerPrefs.SetInt("levelsInformation.HardJumps."+LevelsInformation.HardLevelIndex, el.scoreInfo.jumpCount);
			
			storedTime = PlayerPrefs.GetInt("levelsInformation.HardTime."+LevelsInformation.HardLevelIndex);
			if(el.scoreInfo.time > storedTime)
				PlayerPrefs.SetInt("levelsInformation.HardTime."+LevelsInformation.HardLevelIndex, (int)el.scoreInfo.time);
		}
		else if(pet == DifficultyChoice.VERYHARD) {
			LevelsInformation.VeryHardLevelIndex = levelIndex;
			if(LevelsInformation.VeryHardLastLevelIndex < LevelsInformation.VeryHardLevelIndex)
				LevelsInformation.VeryHardLastLevelIndex = LevelsInformation.VeryHardLevelIndex;
			
			print("LevelsInformation.VeryHardLevelIndex "+LevelsInformation.VeryHardLevelIndex);
			PlayerPrefs.SetInt("levelsInformation.VeryHardLastLevelIndex", LevelsInformation.VeryHardLastLevelIndex);
			
			//testing score-------------			
			storedScore = PlayerPrefs.GetInt("levelsInformation.VeryHardScore."+LevelsInformation.VeryHardLevelIndex);
			if(el.scoreInfo.finalScore > storedScore)
				PlayerPrefs.SetInt("levelsInformation.VeryHardScore."+LevelsInformation.VeryHardLevelIndex, el.scoreInfo.finalScore);
			
			//trofeu----
			if(el.scoreInfo.trofeu == 1)
				PlayerPrefs.SetInt("levelsInformation.VeryHardTrofeu."+LevelsInformation.VeryHardLevelIndex, el.scoreInfo.trofeu);
			
			storedStars = PlayerPrefs.GetInt("levelsInformation.VeryHardStars."+LevelsInformation.VeryHardLevelIndex);
			if(el.scoreInfo.estrelas > storedStars)
				PlayerPrefs.SetInt("levelsInformation.VeryHardStars."+LevelsInformation.VeryHardLevelIndex, el.scoreInfo.estrelas);
			
			storedJumps = PlayerPrefs.GetInt("levelsInformation.VeryHardJumps."+LevelsInformation.VeryHardLevelIndex);
			if(el.scoreInfo.jumpCount > storedJumps)
				PlayerPrefs.SetInt("levelsInformation.VeryHardJumps."+LevelsInformation.VeryHardLevelIndex, el.scoreInfo.jumpCount);
			
			storedTime = PlayerPrefs.GetInt("levelsInformation.VeryHardTime."+LevelsInformation.VeryHardLevelIndex);
			if(el.scoreInfo.time > storedTime)
				PlayerPrefs.SetInt("levelsInformation.VeryHardTime."+LevelsInformation.VeryHardLevelIndex, (int)el.scoreInfo.time);
		}
		else if(pet == DifficultyChoice.INSANE) {
			LevelsInformation.InsaneLevelIndex = levelIndex;
			if(LevelsInformation.InsaneLastLevelIndex < LevelsInformation.InsaneLevelIndex)
				LevelsInformation.InsaneLastLevelIndex = LevelsInformation.InsaneLevelIndex;
			
			print("LevelsInformation.InsaneLevelIndex "+LevelsInformation.InsaneLevelIndex);
			PlayerPrefs.SetInt("levelsInformation.InsaneLastLevelIndex", LevelsInformation.InsaneLastLevelIndex);
			
			//testing score-------------			
			storedScore = PlayerPrefs.GetInt("levelsInformation.InsaneScore."+LevelsInformation.InsaneLevelIndex);
			if(el.scoreInfo.finalScore > storedScore)
				PlayerPrefs.SetInt("levelsInformation.InsaneScore."+LevelsInformation.InsaneLevelIndex, el.scoreInfo.finalScore);
			
			//trofeu----
			if(el.scoreInfo.trofeu == 1)
				PlayerPrefs.SetInt("levelsInformation.InsaneTrofeu."+LevelsInformation.InsaneLevelIndex, el.scoreInfo.trofeu);
			
			storedStars = PlayerPrefs.GetInt("levelsInformation.InsaneStars."+LevelsInformation.InsaneLevelIndex);
			if(el.scoreInfo.estrelas > storedStars)
				PlayerPrefs.SetInt("levelsInformation.InsaneStars."+LevelsInformation.InsaneLevelIndex, el.scoreInfo.estrelas);
			
			storedJumps = PlayerPrefs.GetInt("levelsInformation.InsaneJumps."+LevelsInformation.InsaneLevelIndex);
			if(el.scoreInfo.jumpCount > storedJumps)
				PlayerPrefs.SetInt("levelsInformation.InsaneJumps."+LevelsInformation.InsaneLevelIndex, el.scoreInfo.jumpCount);
			
			storedTime = PlayerPrefs.GetInt("levelsInformation.InsaneTime."+LevelsInformation.InsaneLevelIndex);
			if(el.scoreInfo.time > storedTime)
				PlayerPrefs.SetInt("levelsInformation.InsaneTime."+LevelsInformation.InsaneLevelIndex, (int)el.scoreInfo.time);
		}
	}
	/// <summary>
	/// Needs an authenticated player: otherwise it sets the failure flag on LevelCompletion and
	/// returns before anything is posted. When authenticated, it sums saved results for all six
	/// difficulties, posts the total score, then posts each achievement as a percentage of its
	/// target to both the game-center wrapper and, through coroutines, the score wrapper, and
	/// finally asks the score wrapper to post all data.
	/// </summary>
	public virtual void saveGameCenter(){
		// Looks up the object named "GameInfo" by name rather than using this object, so that
		// object must be present in the current scene.
		LevelCompletion el = GameObject.Find("GameInfo").GetComponent<LevelCompletion>();
		// Exactly one of the two flags is set per call, and the other flag is left as it was.
		if(gameCenterWrapper.isPlayerAuthenticated()){
			el.showGameCenterUpdate = true;
		}else{
			el.showGameCenterFail = true;
			return;	
		}
		print("saveGameCenter: ");
		// Filled by GameCenterWrapper.getLevelsInformation for each difficulty; the slots read
		// here are 0 score, 1 trophies, 2 stars, 3 minigames, 5 deaths and 6 jumps, and slot 4 is
		// not read.
		int[] prefInfo =  null;
		float sendScore = 0;
		float sendAchievement = 0;
		
		scoreWrapper.clearData();
		scoreWrapper.setPostMode(2);
		
		// The first difficulty initialises the totals and the five after it add to them; each call
		// gets the size of its table, 30 with the current lists.
		prefInfo = GameCenterWrapper.getLevelsInformation("Kids", LevelsInformation.KidsLevelsInformation.Count);
		float totalMinigames = prefInfo[3];
		float totalTrophies = prefInfo[1];
		float totalStars = prefInfo[2];
		float sendTotalScore = prefInfo[0];
		float sendTotalDeaths = prefInfo[5];
		float sendTotalJumps = prefInfo[6];
		
		prefInfo = GameCenterWrapper.getLevelsInformation("Easy", LevelsInformation.EasyLevelsInformation.Count);
		totalMinigames += prefInfo[3];
		totalTrophies += prefInfo[1];
		totalStars += prefInfo[2];
		sendTotalScore += prefInfo[0];
		sendTotalDeaths += prefInfo[5];
		sendTotalJumps += prefInfo[6];
		
		prefInfo = GameCenterWrapper.getLevelsInformation("Normal", LevelsInformation.NormalLevelsInformation.Count);
		totalMinigames += prefInfo[3];
		totalTrophies += prefInfo[1];
		totalStars += prefInfo[2];
		sendTotalScore += prefInfo[0];
		sendTotalDeaths += prefInfo[5];
		sendTotalJumps += prefInfo[6];
		
		prefInfo = GameCenterWrapper.getLevelsInformation("Hard", LevelsInformation.HardLevelsInformation.Count);
		totalMinigames += prefInfo[3];
		totalTrophies += prefInfo[1];
		totalStars += prefInfo[2];
		sendTotalScore += prefInfo[0];
		sendTotalDeaths += prefInfo[5];
		sendTotalJumps += prefInfo[6];
		
		prefInfo = GameCenterWrapper.getLevelsInformation("VeryHard", LevelsInformation.VeryHardLevelsInformation.Count);
		totalMinigames += prefInfo[3];
		totalTrophies += prefInfo[1];
		totalStars += prefInfo[2];
		sendTotalScore += prefInfo[0];
		sendTotalDeaths += prefInfo[5];
		sendTotalJumps += prefInfo[6];
		
		prefInfo = GameCenterWrapper.getLevelsInformation("Insane", LevelsInformation.InsaneLevelsInformation.Count);
		totalMinigames += prefInfo[3];
		totalTrophies += prefInfo[1];
		totalStars += prefInfo[2];
		sendTotalScore += prefInfo[0];
		sendTotalDeaths += prefInfo[5];
		sendTotalJumps += prefInfo[6];
		
		// The integer total goes to the game-center wrapper directly, while the score wrapper gets
		// the float total along with jumps, deaths, stars and trophies in one coroutine.
		gameCenterWrapper.postScore((int)sendTotalScore, GameCenterWrapper.ldbrd_HighScore);
		scoreWrapper.StartCoroutine(scoreWrapper.postScore(sendTotalScore,
			GameCenterWrapper.ldbrd_HighScore,
			(int)sendTotalJumps, (int)sendTotalDeaths,
			(int)totalStars, (int)totalTrophies, GetGameName()));

		// The uncapped count is kept in minigames because totalMinigames is overwritten by each
		// capped value below.
		float minigames = totalMinigames;
		// Each achievement caps the count at its target and turns it into a percentage, so the
		// value sent never exceeds 100; with 9 minigames the 6, 12, 24 and 48 targets give 100,
		// 75, 37.5 and 18.75.
		totalMinigames = (totalMinigames > 6 ? 6 : totalMinigames);		
		sendAchievement = (totalMinigames / 6f) * 100;
		gameCenterWrapper.postAchievement(sendAchievement, GameCenterWrapper.achvmnt_6Levels);
		scoreWrapper.StartCoroutine(scoreWrapper.postAchievement(sendAchievement, GameCenterWrapper.achvmnt_6Levels, GetGameName()));
		
		totalMinigames = (minigames > 12 ? 12 : minigames);
		sendAchievement = (totalMinigames / 12f) * 100;
		gameCenterWrapper.postAchievement(sendAchievement, GameCenterWrapper.achvmnt_12Levels);
		scoreWrapper.StartCoroutine(scoreWrapper.postAchievement(sendAchievement, GameCenterWrapper.achvmnt_12Levels, GetGameName()));
		
		totalMinigames = (minigames > 24 ? 24 : minigames);		
		sendAchievement = (totalMinigames / 24f) * 100;
		gameCenterWrapper.postAchievement(sendAchievement, GameCenterWrapper.achvmnt_24Levels);
		scoreWrapper.StartCoroutine(scoreWrapper.postAchievement(sendAchievement, GameCenterWrapper.achvmnt_24Levels, GetGameName()));
		
		totalMinigames = (minigames > 48 ? 48 : minigames);		
		sendAchievement = (totalMinigames / 48f) * 100;
		gameCenterWrapper.postAchievement(sendAchievement, GameCenterWrapper.achvmnt_48Levels);
		scoreWrapper.StartCoroutine(scoreWrapper.postAchievement(sendAchievement, GameCenterWrapper.achvmnt_48Levels, GetGameName()));

		// Trophies use the same cap-and-percentage steps with targets 6, 12, 24 and 48; with 18
		// trophies they send 100, 100, 75 and 37.5.
		float trophies = totalTrophies;
		totalTrophies = (totalTrophies > 6 ? 6 : totalTrophies);		
		sendAchievement = (totalTrophies / 6f) * 100;
		gameCenterWrapper.postAchievement(sendAchievement, GameCenterWrapper.achvmnt_6Trophies);
		scoreWrapper.StartCoroutine(scoreWrapper.postAchievement(sendAchievement, GameCenterWrapper.achvmnt_6Trophies, GetGameName()));
		
		totalTrophies = (trophies > 12 ? 12 : trophies);
		sendAchievement = (totalTrophies / 12f) * 100;
		gameCenterWrapper.postAchievement(sendAchievement, GameCenterWrapper.achvmnt_12Trophies);
		scoreWrapper.StartCoroutine(scoreWrapper.postAchievement(sendAchievement, GameCenterWrapper.achvmnt_12Trophies, GetGameName()));
		
		totalTrophies = (trophies > 24 ? 24 : trophies);		
		sendAchievement = (totalTrophies / 24f) * 100;
		gameCenterWrapper.postAchievement(sendAchievement, GameCenterWrapper.achvmnt_24Trophies);
		scoreWrapper.StartCoroutine(scoreWrapper.postAchievement(sendAchievement, GameCenterWrapper.achvmnt_24Trophies, GetGameName()));
		
		totalTrophies = (trophies > 48 ? 48 : trophies);		
		sendAchievement = (totalTrophies / 48f) * 100;
		gameCenterWrapper.postAchievement(sendAchievement, GameCenterWrapper.achvmnt_48Trophies);		
		scoreWrapper.StartCoroutine(scoreWrapper.postAchievement(sendAchievement, GameCenterWrapper.achvmnt_48Trophies, GetGameName()));

		// Stars use targets 30, 60, 120 and 240; with 45 stars they send 100, 75, 37.5 and 18.75.
		float stars = totalStars;		
		totalStars = (totalStars > 30 ? 30 : totalStars);		
		sendAchievement = (totalStars / 30f) * 100;		
		gameCenterWrapper.postAchievement(sendAchievement, GameCenterWrapper.achvmnt_30Stars);		
		scoreWrapper.StartCoroutine(scoreWrapper.postAchievement(sendAchievement, GameCenterWrapper.achvmnt_30Stars, GetGameName()));
		
		totalStars = (stars > 60 ? 60 : stars);		
		sendAchievement = (totalStars / 60f) * 100;
		gameCenterWrapper.postAchievement(sendAchievement, GameCenterWrapper.achvmnt_60Stars);
		scoreWrapper.StartCoroutine(scoreWrapper.postAchievement(sendAchievement, GameCenterWrapper.achvmnt_60Stars, GetGameName()));
		
		totalStars = (stars > 120 ? 120 : stars);		
		sendAchievement = (totalStars / 120f) * 100;
		gameCenterWrapper.postAchievement(sendAchievement, GameCenterWrapper.achvmnt_120Stars);
		scoreWrapper.StartCoroutine(scoreWrapper.postAchievement(sendAchievement, GameCenterWrapper.achvmnt_120Stars, GetGameName()));
		
		totalStars = (stars > 240 ? 240 : stars);		
		sendAchievement = (totalStars / 240f) * 100;
		gameCenterWrapper.postAchievement(sendAchievement, GameCenterWrapper.achvmnt_240Stars);
		scoreWrapper.StartCoroutine(scoreWrapper.postAchievement(sendAchievement, GameCenterWrapper.achvmnt_240Stars, GetGameName()));
		
		// The uncapped total score is kept because sendScore holds each capped value; with
		// 1,500,000 points the 1M, 2M, 4M and 12M achievements send 100, 75, 37.5 and 12.5.
		float score = sendTotalScore;
		
		sendScore = (sendTotalScore > 1000000 ? 1000000 : sendTotalScore);		
		sendAchievement = (sendScore / 1000000f) * 100;
		gameCenterWrapper.postAchievement(sendAchievement, GameCenterWrapper.achvmnt_Score1MPoints);
		scoreWrapper.StartCoroutine(scoreWrapper.postAchievement(sendAchievement, GameCenterWrapper.achvmnt_Score1MPoints, GetGameName()));
		
		sendScore = (score > 2000000 ? 2000000 : score);		
		sendAchievement = (sendScore / 2000000f) * 100;
		gameCenterWrapper.postAchievement(sendAchievement, GameCenterWrapper.achvmnt_Score2MPoints);
		scoreWrapper.StartCoroutine(scoreWrapper.postAchievement(sendAchievement, GameCenterWrapper.achvmnt_Score2MPoints, GetGameName()));
		
		sendScore = (score > 4000000 ? 4000000 : score);		
		sendAchievement = (sendScore / 4000000f) * 100;
		gameCenterWrapper.postAchievement(sendAchievement, GameCenterWrapper.achvmnt_Score4MPoints);
		scoreWrapper.StartCoroutine(scoreWrapper.postAchievement(sendAchievement, GameCenterWrapper.achvmnt_Score4MPoints, GetGameName()));
		
		sendScore = (score > 6000000 ? 6000000 : score);		
		sendAchievement = (sendScore / 6000000f) * 100;
		gameCenterWrapper.postAchievement(sendAchievement, GameCenterWrapper.achvmnt_Score6MPoints);
		scoreWrapper.StartCoroutine(scoreWrapper.postAchievement(sendAchievement, GameCenterWrapper.achvmnt_Score6MPoints, GetGameName()));
		
		sendScore = (score > 8000000 ? 8000000 : score);		
		sendAchievement = (sendScore / 8000000f) * 100;
		gameCenterWrapper.postAchievement(sendAchievement, GameCenterWrapper.achvmnt_Score8MPoints);
		scoreWrapper.StartCoroutine(scoreWrapper.postAchievement(sendAchievement, GameCenterWrapper.achvmnt_Score8MPoints, GetGameName()));
		
		sendScore = (score > 10000000 ? 10000000 : score);		
		sendAchievement = (sendScore / 10000000f) * 100;
		gameCenterWrapper.postAchievement(sendAchievement, GameCenterWrapper.achvmnt_Score10MPoints);
		scoreWrapper.StartCoroutine(scoreWrapper.postAchievement(sendAchievement, GameCenterWrapper.achvmnt_Score10MPoints, GetGameName()));
		
		sendScore = (score > 12000000 ? 12000000 : score);		
		sendAchievement = (sendScore / 12000000f) * 100;
		gameCenterWrapper.postAchievement(sendAchievement, GameCenterWrapper.achvmnt_Score12MPoints);
		scoreWrapper.StartCoroutine(scoreWrapper.postAchievement(sendAchievement, GameCenterWrapper.achvmnt_Score12MPoints, GetGameName()));

		// Death achievements read their counts straight from PlayerPrefs with 0 as the default,
		// not from the summed slot 5; these four blocks read the same total with targets 20, 40,
		// 80 and 160, so 30 deaths send 100, 75, 37.5 and 18.75.
		score = PlayerPrefs.GetInt("PetItOut.totalDeaths", 0);
		sendScore = (score > 20 ? 20 : score);		
		sendAchievement = (sendScore / 20f) * 100;
		gameCenterWrapper.postAchievement(sendAchievement, GameCenterWrapper.achvmnt_20Deaths);
		scoreWrapper.StartCoroutine(scoreWrapper.postAchievement(sendAchievement, GameCenterWrapper.achvmnt_20Deaths, GetGameName()));
		
		score = PlayerPrefs.GetInt("PetItOut.totalDeaths", 0);
		sendScore = (score > 40 ? 40 : score);		
		sendAchievement = (sendScore / 40f) * 100;
		gameCenterWrapper.postAchievement(sendAchievement, GameCenterWrapper.achvmnt_40Deaths);
		scoreWrapper.StartCoroutine(scoreWrapper.postAchievement(sendAchievement, GameCenterWrapper.achvmnt_40Deaths, GetGameName()));
		
		score = PlayerPrefs.GetInt("PetItOut.totalDeaths", 0);
		sendScore = (score > 80 ? 80 : score);		
		sendAchievement = (sendScore / 80f) * 100;
		gameCenterWrapper.postAchievement(sendAchievement, GameCenterWrapper.achvmnt_80Deaths);
		scoreWrapper.StartCoroutine(scoreWrapper.postAchievement(sendAchievement, GameCenterWrapper.achvmnt_80Deaths, GetGameName()));
		
		score = PlayerPrefs.GetInt("PetItOut.totalDeaths", 0);
		sendScore = (score > 160 ? 160 : score);		
		sendAchievement = (sendScore / 160f) * 100;
		gameCenterWrapper.postAchievement(sendAchievement, GameCenterWrapper.achvmnt_160Deaths);
		scoreWrapper.StartCoroutine(scoreWrapper.postAchievement(sendAchievement, GameCenterWrapper.achvmnt_160Deaths, GetGameName()));
		
		// The four cause-specific death counters each have a target of 100, so the capped count is
		// itself the percentage; 42 deaths of one kind send 42.
		score = PlayerPrefs.GetInt("PetItOut.eletricDeaths", 0);
		sendScore = (score > 100 ? 100 : score);		
		sendAchievement = (sendScore / 100f) * 100;
		gameCenterWrapper.postAchievement(sendAchievement, GameCenterWrapper.achvmnt_100ElectricDeaths);
		scoreWrapper.StartCoroutine(scoreWrapper.postAchievement(sendAchievement, GameCenterWrapper.achvmnt_100ElectricDeaths, GetGameName()));
		
		score = PlayerPrefs.GetInt("PetItOut.thornDeath", 0);
		sendScore = (score > 100 ? 100 : score);		
		sendAchievement = (sendScore / 100f) * 100;
		gameCenterWrapper.postAchievement(sendAchievement, GameCenterWrapper.achvmnt_100ThornDeaths);
		scoreWrapper.StartCoroutine(scoreWrapper.postAchievement(sendAchievement, GameCenterWrapper.achvmnt_100ThornDeaths, GetGameName()));
		
		score = PlayerPrefs.GetInt("PetItOut.mimicDeath", 0);
		sendScore = (score > 100 ? 100 : score);		
		sendAchievement = (sendScore / 100f) * 100;
		gameCenterWrapper.postAchievement(sendAchievement, GameCenterWrapper.achvmnt_100MimicDeaths);		
		scoreWrapper.StartCoroutine(scoreWrapper.postAchievement(sendAchievement, GameCenterWrapper.achvmnt_100MimicDeaths, GetGameName()));
		
		score = PlayerPrefs.GetInt("PetItOut.sawDeath", 0);
		sendScore = (score > 100 ? 100 : score);		
		sendAchievement = (sendScore / 100f) * 100;
		gameCenterWrapper.postAchievement(sendAchievement, GameCenterWrapper.achvmnt_100SawDeaths);
		scoreWrapper.StartCoroutine(scoreWrapper.postAchievement(sendAchievement, GameCenterWrapper.achvmnt_100SawDeaths, GetGameName()));

		// Started after all the per-item coroutines, all of which run on the score wrapper's
		// MonoBehaviour and so depend on it staying active.
		scoreWrapper.StartCoroutine(scoreWrapper.postAllData(GetGameName()));
	}
	
	/// <summary>
	/// Unity calls this after each scene load, and it is allowed to be a coroutine; because the
	/// object persists, it runs for every scene after the first.
	/// </summary>
	public virtual IEnumerator OnLevelWasLoaded (){
		// Clears the finished flag and the score, trophy, star and purple-trophy fields so a new
		// level starts from zero; jump count and time are left as they were.
		finishedLevel = false;
		LevelCompletion levelCompletion = this.gameObject.GetComponent(typeof(LevelCompletion)) as LevelCompletion;
		levelCompletion.scoreInfo.finalScore = 0;
		levelCompletion.scoreInfo.trofeu = 0;
		levelCompletion.scoreInfo.estrelas = 0;
		levelCompletion.scoreInfo.trofeuRoxo = 0;
		
		// The forward from the Loading scene waits a tenth of a second so the Loading scene is
		// shown before the next load begins.
		yield return new WaitForSeconds(0.1f);
		
		// Only the Loading scene forwards; every other scene stays loaded after the reset above.
		if(Application.loadedLevelName == "Loading"){
			if(string.IsNullOrEmpty(targetLevelToLoad))
				targetLevelToLoad = "MainMenu";
			
			// A null or empty target falls back to MainMenu, so the Loading scene always leads
			// somewhere.
			Application.LoadLevel(targetLevelToLoad);
		}
	}
	
	/// <summary>
	/// Finds the position of a level name in the table for the given difficulty, stores it as a
	/// one-based index and loads that level's saved score and trophy into LevelsInformation. When
	/// the name is not in the table, nothing changes.
	/// </summary>
	public virtual void syncTargetLevel2Index(string Level, DifficultyChoice pet){
		if(pet == DifficultyChoice.KIDS) {
			// A linear search over keys 0 to Count-1, which works because BuildLevelsInformation
			// used consecutive int keys; the Hashtable indexer returns an object, so the value is
			// cast back to string.
			for(int i = 0; i < LevelsInformation.KidsLevelsInformation.Count; i++){
				string myLevel = LevelsInformation.KidsLevelsInformation[i] as string;
				if(myLevel == Level) {
					// One-based: "2003" on NORMAL matches at i = 2, sets NormalLevelIndex to 3 and
					// reads the NormalScore.3 and NormalTrofeu.3 keys, which read as 0 when never
					// saved.
					LevelsInformation.KidsLevelIndex = i+1;
					LevelsInformation.finalScore = PlayerPrefs.GetInt("levelsInformation.KidsScore."+LevelsInformation.KidsLevelIndex);
					LevelsInformation.trofeu = PlayerPrefs.GetInt("levelsInformation.KidsTrofeu."+LevelsInformation.KidsLevelIndex);
					break;
				}
			}
		}
		// These are separate ifs rather than else-ifs, but pet holds one value, so at most one
		// block does any work.
		if(pet == DifficultyChoice.EASY) {
			for(int i = 0; i < LevelsInformation.EasyLevelsInformation.Count; i++){
				string myLevel = LevelsInformation.EasyLevelsInformation[i] as string;
				if(myLevel == Level) {
					LevelsInformation.EasyLevelIndex = i+1;
					LevelsInformation.finalScore = PlayerPrefs.GetInt("levelsInformation.EasyScore."+LevelsInformation.EasyLevelIndex);
					LevelsInformation.trofeu = PlayerPrefs.GetInt("levelsInformation.EasyTrofeu."+LevelsInformation.EasyLevelIndex);
					break;
				}
			}
		}
		if(pet == DifficultyChoice.NORMAL) {
			for(int i = 0; i < LevelsInformation.NormalLevelsInformation.Count; i++){
				string myLevel = LevelsInformation.NormalLevelsInformation[i] as string;
				if(myLevel == Level) {
					LevelsInformation.NormalLevelIndex = i+1;
					LevelsInformation.finalScore = PlayerPrefs.GetInt("levelsInformation.NormalScore."+LevelsInformation.NormalLevelIndex);
					LevelsInformation.trofeu = PlayerPrefs.GetInt("levelsInformation.NormalTrofeu."+LevelsInformation.NormalLevelIndex);
					break;
				}
			}
		}
		if(pet == DifficultyChoice.HARD) {
			for(int i = 0; i < LevelsInformation.HardLevelsInformation.Count; i++){
				string myLevel = LevelsInformation.HardLevelsInformation[i] as string;
				if(myLevel == Level) {
					LevelsInformation.HardLevelIndex = i+1;
					LevelsInformation.finalScore = PlayerPrefs.GetInt("levelsInformation.HardScore."+LevelsInformation.HardLevelIndex);
					LevelsInformation.trofeu = PlayerPrefs.GetInt("levelsInformation.HardTrofeu."+LevelsInformation.HardLevelIndex);
					break;
				}
			}
		}
		if(pet == DifficultyChoice.VERYHARD) {
			for(int i = 0; i < LevelsInformation.VeryHardLevelsInformation.Count; i++){
				string myLevel = LevelsInformation.VeryHardLevelsInformation[i] as string;
				if(myLevel == Level) {
					LevelsInformation.VeryHardLevelIndex = i+1;
					LevelsInformation.finalScore = PlayerPrefs.GetInt("levelsInformation.VeryHardScore."+LevelsInformation.VeryHardLevelIndex);
					LevelsInformation.trofeu = PlayerPrefs.GetInt("levelsInformation.VeryHardTrofeu."+LevelsInformation.VeryHardLevelIndex);
					break;
				}
			}
		}
		if(pet == DifficultyChoice.INSANE) {
			for(int i = 0; i < LevelsInformation.InsaneLevelsInformation.Count; i++){
				string myLevel = LevelsInformation.InsaneLevelsInformation[i] as string;
				if(myLevel == Level) {
					LevelsInformation.InsaneLevelIndex = i+1;
					LevelsInformation.finalScore = PlayerPrefs.GetInt("levelsInformation.InsaneScore."+LevelsInformation.InsaneLevelIndex);
					LevelsInformation.trofeu = PlayerPrefs.GetInt("levelsInformation.InsaneTrofeu."+LevelsInformation.InsaneLevelIndex);
					break;
				}
			}
		}
	}
	/// <summary>
	/// Both bodies are empty, so calling them here does nothing; being virtual, a subclass can
	/// override them.
	/// </summary>
	public virtual void saveGameConfig(){}
	public virtual void loadGameConfig(){}
}
