/// <summary>
/// Drives challenge play through calls to Ralnolio, with handlers taking string arguments such as
/// StartChallenge, PausedGame and RetryChallenge. Static fields hold whether a challenge runs,
/// whether results are shown and the instance set in Start. StartChallenge turns a level and world
/// message into a level name and loads it through the Loading scene. While a challenge runs, Update
/// reports each score change, and after LevelFinishedDelay it fires LevelFinished two real seconds
/// later, which sends the final score once. EndChallenge returns to MainMenu, and Update also mutes
/// or unmutes Ralnolio as the effects volume reaches or leaves zero.
/// </summary>
[System.Serializable]
public class WChallenge : UnityEngine.MonoBehaviour {
	
	/// <summary>
	/// HideForChallenge reads this flag to move its object away during challenges.
	/// </summary>
	[System.NonSerialized]
    public static bool isChallenge = false;
	
	[System.NonSerialized]
    public static int challengeWorld = 0;
	
	[System.NonSerialized]
    public static int challengeLevel = 0;
	
	[System.NonSerialized]
    public static WChallenge wChallenge;
	
	public LevelCompletion levelCompletion;
	
	/// <summary>
	/// Holds the last temporary score reported, so Update sends only changes.
	/// </summary>
	public int lastScore = 0;
	
	/// <summary>
	/// Set once the final score is sent; it stops Update from reporting and blocks a second
	/// LevelFinished.
	/// </summary>
	public bool infoSent = false;

	[System.NonSerialized]
    public static bool isShowingResults = false;
	
	private float delayTime = 0;
	
	public bool isDelayed = false;
	
	/// <summary>
	/// Holds the time scale saved by PausedGame and restored by ContinuePlaying.
	/// </summary>
	private float recTimeScale = 0;

	public bool isMuted = false;
	
	public System.Collections.IEnumerator Start(){
		wChallenge = this.gameObject.GetComponent<WChallenge>();
		yield return new UnityEngine.WaitForSeconds (1);
		ShowMenuButton();
	}
	
	public void OnLevelWasLoaded(){
		isDelayed=false;
	}
	
	public void Update(){
		if (isChallenge && !infoSent){
			// The lookup repeats whenever the reference is missing or destroyed, since such Unity
			// objects test as false.
			if(!levelCompletion) levelCompletion = UnityEngine.GameObject.Find("GameInfo").GetComponent<LevelCompletion>();
			if(lastScore!=levelCompletion.scoreInfo.tempScore){
			Ralnolio.ChallengeWithEventNameAndParams("end", "score,"+levelCompletion.scoreInfo.tempScore);
			lastScore = levelCompletion.scoreInfo.tempScore;
			}
			// The delay advances only here, so it needs a running challenge whose results are not
			// yet sent.
			if (isDelayed)
			  UpdateDelay ();
		}
	    // The mute state follows the effects volume even outside challenges, and Ralnolio is
	    // called only when it changes.
	    if (GameplayInfo.effectsVolume == 0 && !isMuted){
	    	isMuted = true;
	    	Ralnolio.DisableSound();
	    }else if(GameplayInfo.effectsVolume > 0 && isMuted){
	    	isMuted = false;
	    	Ralnolio.EnableSound();
	    }
	}
   
    //UTILS
	public void StartChallenge(string msg){
		UnityEngine.Debug.Log("++++++ PLAY CHALLENGE 2: "+msg);
        if(UnityEngine.PlayerPrefs.GetInt("PetItOut.adsRemoved")==0)
         UnityEngine.Debug.Log("ADS REMOVED");
        else
         UnityEngine.Debug.Log("ADS DONT EXIST FOR REMOVAL");
		ContinuePlaying("");
		isShowingResults = false;
		isChallenge = true;
		infoSent = false;
		isDelayed = false;
		ShowGameButton();
		// A message level=3,world=2 becomes 3,2, giving level 3 and world 2.
		msg = msg.Replace ("level=", "").Replace ("world=", "");
		UnityEngine.Debug.Log ("msg: "+msg);
		// Throws if a part is not a number or if the comma is missing.
		int levelNumber = int.Parse(msg.Split (","[0])[0]);
		int worldNumber = int.Parse(msg.Split (","[0])[1]);
		UnityEngine.Debug.Log ("GoToChallenge: "+worldNumber+"/"+levelNumber);
		// World 2 with level 3 gives 1003: the world minus one, a zero, then the level padded to
		// two digits.
		string wname = ""+(worldNumber-1)+"0";
		string lname = ""+levelNumber;
		if(levelNumber<=9) lname="0"+lname;
		wname+=lname;
		UnityEngine.Debug.Log ("GoToChallenge! / wname:"+wname+" / lname:"+lname);
		GameplayInfo.GetInstance().targetLevelToLoad = wname;
		UnityEngine.Application.LoadLevel("Loading");
		
	}
	
	public void TryToLeave(){
		UnityEngine.Debug.Log("TryToLeave: isShowingResults = "+isShowingResults);
		// Leaving while results are shown does nothing; otherwise a zero score and termination are
		// sent.
		if (isShowingResults) return;
		Ralnolio.ChallengeWithEventNameAndParams("end", "score,0");
		Ralnolio.ChallengeWithEventNameAndParams("gameTerminated", "");
		isShowingResults = true;
		Ralnolio.ShowChallengeResults();
	}
	
	public void ContinuePlaying(string msg){
		isShowingResults = false;
		// Falls back to 1.5 when nothing was saved; a second PausedGame before this call saves 0
		// and also hits the fallback.
		if(recTimeScale>0) GameplayInfo.gameTimeScale = recTimeScale; else GameplayInfo.gameTimeScale = 1.5f;
	}
	
	public void PausedGame(string msg){
		recTimeScale=GameplayInfo.gameTimeScale;
		GameplayInfo.gameTimeScale = 0;
	}
	
	public void EndChallenge(string msg){
		ContinuePlaying("");
		isShowingResults = false;
		isChallenge = false;
		isDelayed = false;
		ShowMenuButton();
		AllMenus.backFromChallenge=true;
		// Like StartChallenge, this goes through the Loading scene with targetLevelToLoad set.
		GameplayInfo.GetInstance().targetLevelToLoad = "MainMenu";
		UnityEngine.Application.LoadLevel("Loading");
		if(UnityEngine.PlayerPrefs.GetInt("PetItOut.adsRemoved")==0)
         UnityEngine.Debug.Log("ADS CREATED");
        else
         UnityEngine.Debug.Log("ADS NOT CREATED");
	}
	
	public void LevelFinishedDelay(){
		UnityEngine.Debug.Log("LevelFinishedDelay");
		isDelayed = true;
		// The two seconds are measured in real time, unaffected by Unity's time scale.
		delayTime = UnityEngine.Time.realtimeSinceStartup + 2;
	}
	
	public void UpdateDelay(){
		if (!isDelayed) return;
		if (UnityEngine.Time.realtimeSinceStartup > delayTime){
			isDelayed = false;
			LevelFinished();
		}
	}
	
	public void LevelFinished(){
		UnityEngine.Debug.Log("LevelFinished");
		UnityEngine.Debug.Log("infoSent = "+infoSent);
		// Results go out only once per attempt; StartChallenge and RetryChallenge clear infoSent.
		if (infoSent) return;
		infoSent = true;
		UnityEngine.Debug.Log("SendResults");
		if(!levelCompletion) levelCompletion = UnityEngine.GameObject.Find("GameInfo").GetComponent<LevelCompletion>();
		Ralnolio.ChallengeWithEventNameAndParams("end", "score,"+levelCompletion.scoreInfo.finalScore);
		Ralnolio.ChallengeWithEventNameAndParams("gameTerminated", "");
		UnityEngine.Debug.Log("ShowResults");
		isShowingResults = true;
		Ralnolio.ShowChallengeResults();
	}
	
	public void RetryChallenge(string msg){
		UnityEngine.Debug.Log("RetryChallenge!");
		ContinuePlaying("");
		isShowingResults = false;
		isChallenge = true;
		infoSent = false;
		isDelayed = false;
		// Retry reloads the current scene directly rather than through Loading.
		UnityEngine.Application.LoadLevel(UnityEngine.Application.loadedLevelName);
	}
	
	//UNUSED
	public void DashboardIn(string msg){
	}
	
	public void DashboardOut(string msg){
	}

	//STATIC METHODS
	public static WChallenge GetInstance(){
		// Returns the instance that Start stored.
		return wChallenge;
	}
	
	/// <summary>
	/// Hides both the game and menu buttons.
	/// </summary>
	public static void ShowMenuButton(){
		Ralnolio.HideGameButton();
		Ralnolio.HideMenuButton();
	}
	
	public static void ShowGameButton(){
		Ralnolio.HideMenuButton();
		Ralnolio.HideGameButton();
		// Passes 10 and a tenth of the screen height, for example 128 on a 1280 pixel tall screen.
		Ralnolio.ShowGameButton("10", ""+(UnityEngine.Screen.height*0.1f));
	}
	
	public void Main(){}
}
