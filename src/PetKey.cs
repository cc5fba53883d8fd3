/*
 * Drives one difficulty key on the pet menu. UpdatePetKeyInfo, run after CustomStart has found
 * AllMenus, reads lock rules from allMenus.contentLockInfo and level results saved in PlayerPrefs.
 * It then picks one of four looks (coming soon, locked, new or default) by moving child widgets
 * along z and setting frame values. A click plays a sound and starts a ButtonFeedback animation;
 * Update waits out the feedback time and, if the key is open in the MODES menu, opens that
 * difficulty's level list. rateMode links the two halves: CheckForNew sets it, SwitchToNew shows
 * the rate look, and the delayed action opens a review page before switching.
 */
using UnityEngine;

[System.Serializable]
public class PetKey : MonoBehaviour 
{
	/// <summary>
	/// Set by CustomStart; the lock checks, the per-level lookups and the delayed click action all
	/// read it.
	/// </summary>
	[HideInInspector]
	public AllMenus allMenus;

	public DifficultyChoice difficultyChoice;
	public UpdateMonth updateMonth;
	public Digit backImage;
	public Digit infoLocked;
	public DigitGroup getInfo;
	public DigitGroup starCount;
	public DigitGroup trophyCount;	

	public LockMode lockMode;	
	public bool comingSoon			= false;	
	/// <summary>
	/// Written by CheckForLocked; Update will not open the key while it is true.
	/// </summary>
	public bool isLocked			= true;
	public bool isNew				= false;
	/// <summary>
	/// Threshold compared against the counter chosen by lockMode (levels beaten, stars or
	/// trophies); CheckForLocked and CheckForLockedLevel both rewrite it.
	/// </summary>
	public int unlockCount;
	/// <summary>
	/// Number of levels CheckForNew scans for a missing score; CheckForNew reassigns it per
	/// difficulty before the scan.
	/// </summary>
	public int levelTotal				= 24;
	public int gotTrophyCount			= 0;
	public int gotStarCount			= 0;
		
	/// <summary>
	/// Set by CheckForNew for an unfinished Hard key when this version is not yet rated. It makes
	/// SwitchToNew show the rate look, and it makes the delayed click open the review page once.
	/// </summary>
	private bool rateMode			= false;
	
	public void OnClicked()
	{
		// Clicks are ignored while ButtonFeedback reports a latent action in progress.
		if(ButtonFeedback.latentAction) return;
		LevelCompletion levelComp = GameObject.Find("GameInfo").GetComponent<LevelCompletion>();	
		if(!levelComp.showPopupMessage){
			GameplayInfo audioL = GameplayInfo.GetInstance();
			audioL.audio.volume = GameplayInfo.effectsVolume*1.3f;
			audioL.audio.pitch = 1.1f;
			audioL.audio.PlayOneShot(audioL.sapoSound1);
			audioL.audio.pitch = 1f;				
			ButtonFeedback bfScript = gameObject.AddComponent<ButtonFeedback>();
			bfScript.SetLatentAction();
			bfScript.expandSizeX = 1.05f;
			bfScript.expandSizeY = 1.05f;
			waitForAction = true;
			// The action is delayed by the feedback animation length, measured in real time so it
			// does not depend on Time.timeScale; Update performs it.
			actionTime = Time.realtimeSinceStartup + bfScript.feedbackTime;
			Debug.Log("PETKEY PRESSED!");
		}		

	}
	
	private bool waitForAction = false;
	private float actionTime = 0;
	
	public void Update() 
	{		
		// Fires once per click, because the flag is cleared before acting.
		if(waitForAction && Time.realtimeSinceStartup > actionTime) 
		{
			waitForAction = false;
			actionTime = 0;	
			// Even after a click, nothing happens unless the menu is still in MODES and the key is
			// open and not coming soon.
			if(allMenus.state == MenuState.MODES && !isLocked && !comingSoon)
			{
				Debug.Log("PETKEY ACTION!");
				if(rateMode){
				 	Debug.Log("RATE IT!!!");
					// Storing 1 under the versioned key keeps CheckForNew from entering rate mode
					// again for this version; the level list still opens below.
					PlayerPrefs.SetInt("RateThisVersion:"+GameplayInfo.versionNumber, 1);
					rateMode = false;
					Application.OpenURL("https://userpub.itunes.apple.com/WebObjects/MZUserPublishing.woa/wa/addUserReview?id=" + GameplayInfo.GetInstance().GetGameID()+"&type=Purple+Software");					
				}
	
				allMenus.StartCoroutine(allMenus.SwitchToLevels(difficultyChoice));	
				// A key placed above its parent's origin gives the level screen the TOP layout;
				// any other position gives the BOTTOM layout.
				if(transform.localPosition.y > 0) 	allMenus.levelState = LevelState.TOP;
				else 								allMenus.levelState = LevelState.BOTTOM;	
			}		
		}		
	}
	
	
		
	public void CustomStart()
	{
		allMenus = GameObject.Find("AllMenus").GetComponent<AllMenus>();
		gotTrophyCount = 0;	gotStarCount = 0;
	}
		
	/// <summary>
	/// The Lite block sets per-difficulty counts. CheckForLocked and CheckForNew reassign lockMode,
	/// unlockCount and levelTotal before using them.
	/// </summary>
	public void UpdatePetKeyInfo()
	{						
		
		//for Lite
		if(GameplayInfo.appVariation == AppVariation.LITE || GameplayInfo.appVariation == AppVariation.HDLITE){
			//set levels numbers
			if(difficultyChoice == DifficultyChoice.KIDS){
				lockMode = LockMode.LEVELS;
				unlockCount = 0;
				levelTotal = 12; //10+2
			}
			if(difficultyChoice == DifficultyChoice.EASY){
				lockMode = LockMode.LEVELS;
				unlockCount = 10;
				levelTotal = 18; //16+2
			}
			if(difficultyChoice == DifficultyChoice.NORMAL){
				lockMode = LockMode.LEVELS;
				unlockCount = 20;
				levelTotal = 18; //16+2
			}
			if(difficultyChoice == DifficultyChoice.HARD){
				lockMode = LockMode.LEVELS;
				unlockCount = 30;
				levelTotal = 18; //16+2
			}
			if(difficultyChoice == DifficultyChoice.VERYHARD){
				lockMode = LockMode.LEVELS;
				unlockCount = 40;
				levelTotal = 6; //4+2
			}
			if(difficultyChoice == DifficultyChoice.INSANE){
				lockMode = LockMode.LEVELS;
				unlockCount = 50;
				levelTotal = 0; //0+0
			}
		}
		
		// The name is part of every PlayerPrefs key read below, so its spelling must match the
		// saved keys; an unmatched choice keeps Kids.
		string difficultyName = "Kids";
		if(difficultyChoice == DifficultyChoice.KIDS) difficultyName = "Kids";
		if(difficultyChoice == DifficultyChoice.EASY) difficultyName = "Easy";
		if(difficultyChoice == DifficultyChoice.NORMAL) difficultyName = "Normal";
		if(difficultyChoice == DifficultyChoice.HARD) difficultyName = "Hard";
		if(difficultyChoice == DifficultyChoice.VERYHARD) difficultyName = "VeryHard";
		if(difficultyChoice == DifficultyChoice.INSANE) difficultyName = "Insane";	
		
		// Counters are zeroed first so the soon and locked looks never show numbers from an
		// earlier call.
		trophyCount.SetValue(0);
		starCount.SetValue(0);

		// The checks run in priority order and the first that holds picks the look: coming soon,
		// then locked, then new, else default.
		if(this.CheckForSoon(difficultyName)){
			SwitchToSoon();
			return;
		}
		if(CheckForLocked(difficultyName)){
			SwitchToLocked(difficultyName, lockMode);
			return;
		}
		
		if(CheckForNew(difficultyName)){
			SwitchToNew(difficultyName);
			return;
		}		
		
		SwitchToDefault(difficultyName);
		
	}

	public bool CheckForSoon(string difficultyName)
	{
		// Only Insane sets comingSoon here, and this method never clears it, so a key once marked
		// stays coming soon.
		updateMonth = UpdateMonth.UNDEFINED;
		if(difficultyName == "Insane") comingSoon = true;
		return comingSoon;
	}

	public bool CheckForLocked(string difficultyName)
	{		
		if(difficultyChoice == DifficultyChoice.KIDS){
			lockMode = LockMode.LEVELS;
			unlockCount = 0;
		}		
		else if(difficultyChoice == DifficultyChoice.EASY){
			lockMode = LockMode.LEVELS;
			unlockCount = 5;
		}
		else if(difficultyChoice == DifficultyChoice.NORMAL){
			lockMode = LockMode.LEVELS;
			unlockCount = 10;
		}
		else if(difficultyChoice == DifficultyChoice.HARD){
			lockMode = LockMode.LEVELS;
			unlockCount = 15;
		}
		else if(difficultyChoice == DifficultyChoice.VERYHARD){
			lockMode = LockMode.LEVELS;
			unlockCount = 20;
		}
		else if(difficultyChoice == DifficultyChoice.INSANE){
			lockMode = LockMode.LEVELS;
			unlockCount = 25;
		}
		
		
		// The values assigned above are overwritten here: lockMode is always LEVELS, and the
		// threshold comes from world 0 of this key's contentLockInfo row.
		lockMode = LockMode.LEVELS;
		unlockCount = GetUnlockCount(difficultyName); 
		
		// The key opens when everything is unlocked or when the chosen counter reaches
		// unlockCount. For example, unlockCount 5 with 5 levels beaten unlocks it.
		if(AllMenus.everythingOpen || (lockMode == LockMode.LEVELS && allMenus.totalLevelsBeaten >= unlockCount)
		 || (lockMode == LockMode.STARS && allMenus.totalStarsCollected >= unlockCount)
		 || (lockMode == LockMode.TROPHIES && allMenus.totalTrophiesCollected >= unlockCount)){
			isLocked = false;
			return isLocked;
		}

		isLocked = true;
		return isLocked;
	}

	public bool CheckForLockedLevel(string difficultyName, int levelNum)
	{
		// Both fields are overwritten with the per-world rule for this level, so the key's own
		// lockMode and unlockCount change as a side effect.
		lockMode = GetLockModeLevel(difficultyName, levelNum);	
		unlockCount = GetUnlockCountLevel(difficultyName, levelNum);
		if(AllMenus.everythingOpen) 
			return false; 

		// Any met threshold opens the level, and so does Insane when AllMenus.bubbleOpen is set.
		if((lockMode == LockMode.LEVELS && allMenus.totalLevelsBeaten >= unlockCount)
		 || (lockMode == LockMode.STARS && allMenus.totalStarsCollected >= unlockCount)
		 || (lockMode == LockMode.TROPHIES && allMenus.totalTrophiesCollected >= unlockCount)
		 || (difficultyName == "Insane" && AllMenus.bubbleOpen)){
			return false;
		}
				
		// Otherwise a level above 0 is locked only while the previous level has no saved score.
		// For example, level 3 stays locked until the score for level 2 is nonzero; level 0 or
		// below is never locked here.
		bool cur;
		cur = levelNum > 0;
		if(levelNum > 0)
		{			
			cur = CheckForNewLevel(difficultyName, levelNum-1);						
		}
		
		return cur;
	}
	
	public LockMode GetLockModeLevel(string difficultyName, int levelNum)
	{
		// The table row comes from difficultyName, defaulting to Kids, and is indexed by the enum
		// value minus one.
		DifficultyChoice targetPet = DifficultyChoice.KIDS;
		if(difficultyName == "Easy")		targetPet = DifficultyChoice.EASY;
		if(difficultyName == "Normal")		targetPet = DifficultyChoice.NORMAL;
		if(difficultyName == "Hard")		targetPet = DifficultyChoice.HARD;
		if(difficultyName == "VeryHard")	targetPet = DifficultyChoice.VERYHARD;
		if(difficultyName == "Insane")		targetPet = DifficultyChoice.INSANE;
		
		// Integer division maps levels 1-6 to world 0 and levels 7-12 to world 1; level 0 gives
		// (-1)/6 = 0 because C# truncates toward zero.
		int worldNum = Mathf.RoundToInt((levelNum-1)/6);
		print("levelNum: "+levelNum +"; targetPet: "+targetPet+"; targetPet-1: "+(targetPet-1)+"; worldNum: "+worldNum);
		return allMenus.contentLockInfo[(int)targetPet-1].worlds[worldNum].lockMode;
	}
	
	public int GetUnlockCountLevel(string difficultyName, int levelNum)
	{
		// For Kids levels 1-6 the threshold is levelNum-1, so level 4 needs 3 levels beaten. Other
		// levels use their world's entry, with the row taken from this key's difficultyChoice;
		// difficultyName is not read.
		if(difficultyChoice == DifficultyChoice.KIDS && levelNum <= 6)
			return levelNum-1; //so far the 6 first levels of Kids opens in this order		
		int worldNum = Mathf.RoundToInt((levelNum-1)/6);
		return allMenus.contentLockInfo[(int)difficultyChoice-1].worlds[worldNum].unlockCount;
	}
	
	public bool CheckSpecialLocked(int count)
	{
		return false;
	}
	
	/// <summary>
	/// Both this lookup and GetUnlockCount read world 0 of this key's row; the name argument is not
	/// read.
	/// </summary>
	public LockMode GetLockMode(string difficultyName)
	{
		return allMenus.contentLockInfo[(int)difficultyChoice-1].worlds[0].lockMode;
	}
	
	public int GetUnlockCount(string difficultyName)
	{
		return allMenus.contentLockInfo[(int)difficultyChoice-1].worlds[0].unlockCount;
	}
	
	public bool CheckForNewLevel(string difficultyName, int levelNum)
	{
		Debug.Log("CheckForNewLevel: difficultyName = "+difficultyName);
		
		// GetInt returns 0 for a missing key, so a level never played counts the same as one saved
		// with score 0.
		int cScore =  PlayerPrefs.GetInt("levelsInformation."+difficultyName+"Score."+levelNum);
		if(cScore == 0) return true;
		return false;
	}	
	
	/// <summary>
	/// A key is new when any level from 1 to levelTotal has no score. Insane's total of 0 skips the
	/// loop, so Insane is never new.
	/// </summary>
	public bool CheckForNew(string difficultyName)
	{
		//current mode quantity of levels
		if(difficultyChoice == DifficultyChoice.KIDS) 		levelTotal = 12; 	//base 10
		if(difficultyChoice == DifficultyChoice.EASY) 		levelTotal = 18; 	//para 24 levels = base 16 + 2 locked
		if(difficultyChoice == DifficultyChoice.NORMAL) 	levelTotal = 18;
		if(difficultyChoice == DifficultyChoice.HARD) 		levelTotal = 18;
		if(difficultyChoice == DifficultyChoice.VERYHARD) 	levelTotal = 6; 	//para 8 levels = base 4 + 2 locked
		if(difficultyChoice == DifficultyChoice.INSANE) 	levelTotal = 0;
		
		
		int lTotal = levelTotal;

		isNew = false;
		for(int lv = 1; lv <= lTotal; lv++){
			int curScore = PlayerPrefs.GetInt("levelsInformation."+difficultyName+"Score."+lv);
			if(curScore == 0) isNew = true;
		}
		
		
		// Only the Hard key can enter rate mode, and only while it still has an unscored level and
		// the current version's rated flag is 0. rateMode is not cleared here when these
		// conditions fail.
		if(isNew && difficultyName == "Hard"){
			if(PlayerPrefs.GetInt("RateThisVersion:"+GameplayInfo.versionNumber, 0) == 0){
				Debug.Log("LOCKED FOR RATE!");	
				rateMode = true;				
			}
		}
		
		return isNew;
	}
	
	/// <summary>
	/// Sums the saved trophy values for level indices 0 to 59, as set by GetLevelCount; missing
	/// keys add 0.
	/// </summary>
	public int GetTrophyCount(string difficultyName)
	{						
		int levelCount = GetLevelCount();
		gotTrophyCount = 0;
		
		for(int lv = 0; lv < levelCount; lv++){
			gotTrophyCount += PlayerPrefs.GetInt("levelsInformation."+difficultyName+"Trofeu."+lv);
		}	
		return gotTrophyCount;		
	}
	
	/// <summary>
	/// Same summing scheme as GetTrophyCount, over the Stars keys.
	/// </summary>
	public int GetStarCount(string difficultyName)
	{		
		int levelCount = GetLevelCount();
		gotStarCount = 0;		
		for(int lv = 0; lv < levelCount; lv++){
			gotStarCount += PlayerPrefs.GetInt("levelsInformation."+difficultyName+"Stars."+lv);
		}	
		return gotStarCount;
	}
	
	public int GetLevelCount()
	{
		return 60; //basic for all
	}

	public void SwitchToDefault(string difficultyName)
	{
		// Default look: back frame 2, lock and info widgets pushed to z 100, counters brought to z
		// -2 and filled. In these methods z 100 is where a widget is put away, and negative z is
		// where it is shown.
		backImage.SetValue(2);		
		
		float pz = 100.0f;
		Vector3 pos = infoLocked.transform.localPosition;
		pos.z = pz;
		infoLocked.transform.localPosition = pos;
		
		pz = 100.0f;
		pos = getInfo.transform.localPosition;
		pos.z = pz;
		getInfo.transform.localPosition = pos;	
		
		pz = -2.0f;
		pos = starCount.transform.localPosition;
		pos.z = pz;
		starCount.transform.localPosition = pos;		
		pz = -2.0f;
		pos = trophyCount.transform.localPosition;
		pos.z = pz;
		trophyCount.transform.localPosition = pos;
			
		trophyCount.SetValue(GetTrophyCount(difficultyName));
		starCount.SetValue(GetStarCount(difficultyName));

	}
	
	/// <summary>
	/// Coming-soon look: back frame 4, infoLocked brought forward and set to y -0.4 with frame 2,
	/// and every other widget sent to z 100.
	/// </summary>
	public void SwitchToSoon()
	{		
		float pz = -1.5f;		
		Vector3 pos = infoLocked.transform.localPosition;
		pos.z = pz;
		infoLocked.transform.localPosition = pos;
		
		pz = -0.4f;
		pos = infoLocked.transform.localPosition;
		pos.y = pz;
		infoLocked.transform.localPosition = pos;
		
		backImage.SetValue(4);	
		
		pz = -1.5f;
		pos = infoLocked.transform.localPosition;
		pos.z = pz;
		infoLocked.transform.localPosition = pos;
		
		pz = 100.0f;
		
		pos = getInfo.transform.localPosition;
		pos.z = pz;
		getInfo.transform.localPosition = pos;
			
		pz = 100.0f;
		pos = starCount.transform.localPosition;
		pos.z = pz;
		starCount.transform.localPosition = pos;
			
		pz = 100.0f;
		pos = trophyCount.transform.localPosition;
		pos.z = pz;
		trophyCount.transform.localPosition = pos;
		
		infoLocked.SetValue(2);		
	}
	
	/// <summary>
	/// Same layout as SwitchToDefault except back frame 0, unless rateMode diverts to the rate
	/// look.
	/// </summary>
	public void SwitchToNew(string difficultyName)
	{
		if(rateMode){
			SwitchToRateIt();
		}
		else{
			backImage.SetValue(0);		
			
			float pz = 100.0f;
			Vector3 pos = infoLocked.transform.localPosition;
			pos.z = pz;
			infoLocked.transform.localPosition = pos;
			
			pz = 100.0f;
			pos = getInfo.transform.localPosition;
			pos.z = pz;
			getInfo.transform.localPosition = pos;	
			
			pz = -2.0f;
			pos = starCount.transform.localPosition;
			pos.z = pz;
			starCount.transform.localPosition = pos;		
			pz = -2.0f;
			pos = trophyCount.transform.localPosition;
			pos.z = pz;
			trophyCount.transform.localPosition = pos;
			
			trophyCount.SetValue(GetTrophyCount(difficultyName));
			starCount.SetValue(GetStarCount(difficultyName));
		}
		
	}

	/// <summary>
	/// Rate look: the locked layout with back frame 0, after which infoLocked's Sprite gets a fixed
	/// pixel rectangle and transform.
	/// </summary>
	public void SwitchToRateIt()
	{
		print("Switch to Rate It");
		Sprite dig = infoLocked.GetComponent(typeof(Sprite)) as Sprite;
		backImage.SetValue(0);
		
		float pz = -1.5f;		
		Vector3 pos = infoLocked.transform.localPosition;
		pos.z = pz;
		infoLocked.transform.localPosition = pos;
		
		pz = -0.4f;
		pos = infoLocked.transform.localPosition;
		pos.y = pz;
		infoLocked.transform.localPosition = pos;
		
		infoLocked.SetValue(4);
		
		pz = 100.0f;		
		pos = getInfo.transform.localPosition;
		pos.z = pz;
		getInfo.transform.localPosition = pos;
			
		pz = 100.0f;
		pos = starCount.transform.localPosition;
		pos.z = pz;
		starCount.transform.localPosition = pos;
		
		pz = 100.0f;
		pos = trophyCount.transform.localPosition;
		pos.z = pz;
		trophyCount.transform.localPosition = pos;
		
		// The pixel rectangle is multiplied by GetSpriteMultiplier; for example, a multiplier of 2
		// gives a corner at (1870, 1462) and a size of 176 by 120.
		int spriteMultiplier = GameplayInfo.GetSpriteMultiplier();		
		dig.lowerLeftPixel = new Vector2(935*spriteMultiplier, 731*spriteMultiplier);
		dig.pixelDimensions = new Vector2(88*spriteMultiplier, 60*spriteMultiplier); 
		
		pos = dig.transform.localPosition;
		pos.x = -0.008192262f;
		dig.transform.localPosition = pos;
		pos = dig.transform.localPosition;
		pos.y = -0.2070497f;
		dig.transform.localPosition = pos;
		pos = dig.transform.localPosition;
		pos.z = -2.2f;
		dig.transform.localPosition = pos;
		Vector3 scale = dig.transform.localScale;
		scale.x = 0.7913394f;
		dig.transform.localScale = scale;
		scale = dig.transform.localScale;
		scale.y = 0.4876947f;
		dig.transform.localScale = scale;		
		
		dig.Init();
		
	}
	

	/// <summary>
	/// Locked look: back frame 4, infoLocked brought forward at y -0.4 with frame 4, everything
	/// else at z 100. The lockMode parameter shadows the field and is not read.
	/// </summary>
	public void SwitchToLocked(string difficultyName, LockMode lockMode)
	{		
		print("Switch to Locked");
		backImage.SetValue(4);	
		
		float pz = -1.5f;		
		Vector3 pos = infoLocked.transform.localPosition;
		pos.z = pz;
		infoLocked.transform.localPosition = pos;
		
		pz = -0.4f;
		pos = infoLocked.transform.localPosition;
		pos.y = pz;
		infoLocked.transform.localPosition = pos;
		
		infoLocked.SetValue(4);
		
		pz = 100.0f;		
		pos = getInfo.transform.localPosition;
		pos.z = pz;
		getInfo.transform.localPosition = pos;
			
		pz = 100.0f;
		pos = starCount.transform.localPosition;
		pos.z = pz;
		starCount.transform.localPosition = pos;
		
		pz = 100.0f;
		pos = trophyCount.transform.localPosition;
		pos.z = pz;
		trophyCount.transform.localPosition = pos;
		
	}
	
}
