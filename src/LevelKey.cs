/*
 * Drives one level button in a level-select menu. UpdateLevelKeyInfo reads the menu's current
 * difficulty and the saved PlayerPrefs progress, then picks one of four looks in a fixed order:
 * coming soon, locked, new or default. It does this by moving child elements forward or back in
 * depth and by setting sprite indices. A click is accepted only on the LEVELS menu for an open
 * level. It starts a feedback animation, and Update calls GoToLevel once that has finished.
 * GoToLevel builds a level code from the difficulty and level number and loads the "Loading"
 * scene. DrawScore overlays the saved score and relies on the state that UpdateLevelKeyInfo set.
 */
using System;
using UnityEngine;
using Boo.Lang;

[Serializable]
public class LevelKey : MonoBehaviour
{
	[HideInInspector]
	public AllMenus allMenus;
	public int levelNum;
	public UpdateMonth updateMonth;
	public Digit gotTrophy;
	public Digit gotStars;
	public Digit backImage;
	public Digit infoLocked;
	public DigitGroup getInfo;	
	public DigitGroup keyNumber;
	public LockMode lockMode;
	public bool comingSoon;
	public bool isLocked = true;
	public bool isNew;
	public int unlockCount;
	public DifficultyChoice difficultyChoice;
	public int levelScore;
	public int gotTrophyCount;
	public int gotStarCount;
	
	public Vector2 scoreArea;
	
	/// <summary>
	/// Offsets in units of the key's world scale: x is half the label width, and y moves the
	/// label's top edge down because the value is negative.
	/// </summary>
	private Vector2 scoreScl = new Vector2(0.4f, -0.29f);
	
	/// <summary>
	/// waitForAction and actionTime delay GoToLevel until the click feedback has played; Update
	/// polls them each frame.
	/// </summary>
	private bool waitForAction;
	private float actionTime = 0;
	
	/// <summary>
	/// Called through BroadcastMessage from LevelPage.OnGUI, so it runs inside an OnGUI pass; it
	/// draws only for unlocked, played, existing levels.
	/// </summary>
	public virtual void DrawScore ()
	{
		if((!isLocked) && (!isNew) && (!comingSoon))
		{
			if(levelScore > 0)
			{
				Vector3 scorePos = transform.position;
				
				scorePos.x = scorePos.x - transform.lossyScale.x * scoreScl.x;			
				scorePos.y = scorePos.y + transform.lossyScale.y * scoreScl.y;
							
				// The left point keeps the y offset, so its screen position fixes both the label's
				// left edge and its top edge.
				Vector3 sP1 = Camera.main.WorldToScreenPoint(scorePos);
							
				
				Vector3 scorePos2 = transform.position;
								
				scorePos2.x = scorePos2.x + transform.lossyScale.x * scoreScl.x;
								
				Vector3 sP2 = Camera.main.WorldToScreenPoint(scorePos2);
								
				// Width is the screen distance between centre minus 0.4 scale and centre plus 0.4
				// scale, so the label follows the key's size on screen; height is always a quarter
				// of the width.
				scoreArea.x = (sP2.x - sP1.x);
				scoreArea.y = scoreArea.x * 0.25f;
				
				// WorldToScreenPoint measures y from the bottom of the screen while GUI rects
				// measure from the top, hence Screen.height minus y.
				GUILayout.BeginArea(new Rect(sP1.x, Screen.height - sP1.y, scoreArea.x, scoreArea.y));
				
				GUI.skin.label = allMenus.menuGuiStyle;	
				GUI.skin.label.font = GameplayInfo.GetInstance().FontSize();
				
				GUILayout.Label(string.Empty + levelScore);
					
				GUILayout.EndArea();
			}
		}
	}
	
	public virtual void OnClicked(){	
		// A static flag blocks new clicks while any button's latent feedback is still pending.
		if(ButtonFeedback.latentAction) return;
		
		LevelCompletion lc = GameObject.Find("GameInfo").GetComponent<LevelCompletion>();
		
		// A popup message, another menu state, a locked level or a coming-soon level all make the
		// click do nothing.
		if(!lc.showPopupMessage && allMenus.state == MenuState.LEVELS && !isLocked && !comingSoon){
			GameplayInfo gameplayInfo = GameplayInfo.GetInstance();								
			gameplayInfo.audio.volume = GameplayInfo.effectsVolume;
			gameplayInfo.audio.PlayOneShot(gameplayInfo.goBackSound);
			
			ButtonFeedback bF = gameObject.AddComponent<ButtonFeedback>();
			bF.SetLatentAction();
			
			bF.expandSizeX = 1.05f;
			bF.expandSizeY = 1.05f;
			
			waitForAction = true;
			// Real time is used so the delay still runs out when Time.timeScale is zero.
			actionTime = Time.realtimeSinceStartup + bF.feedbackTime;			
		}
	}
	public virtual void Update ()
	{
		if(waitForAction){
			if(Time.realtimeSinceStartup > actionTime){
				waitForAction = false;
				actionTime = 0;
				
				GoToLevel();
			}			
		}
	}
	
	/// <summary>
	/// Builds the level code as a difficulty prefix followed by a three-digit level number. For
	/// example, level 7 with a difficulty whose enum value is 1 gives "0" + "007" = "0007".
	/// </summary>
	public virtual void GoToLevel(){
		//convert numbers into strings 
		string difString = string.Empty;
		
		// Finds the enum member equal to difficultyChoice; if none matches, the prefix stays empty
		// and the code is only the three digits.
		foreach(DifficultyChoice dc in DifficultyChoice.GetValues(typeof(DifficultyChoice))){
			if(difficultyChoice == dc){
				difString = string.Empty + (((int)dc)-1);
				break;
			}
		}
					
		string numberChoice = string.Empty + levelNum;
		
		// Both tests pass below 10, so 7 becomes "007"; only the second passes for 10–99, so 12
		// becomes "012"; 100 and above are left as they are.
		if(levelNum < 10) numberChoice = "0" + numberChoice;
		if(levelNum < 100) numberChoice = "0" + numberChoice;				
			
		string  levelString = difString + numberChoice;				
		
		//get object by name
		GameObject gameInfo = GameObject.Find("GameInfo");
							
		GameplayInfo gameplayInfo = GameplayInfo.GetInstance();	
		
		LevelCompletion scoreDataGame = gameInfo.GetComponent<LevelCompletion>();
	
		//save value in gameplayinfo 
		gameplayInfo.syncTargetLevel2Index(levelString, allMenus.difficultyChoice);
					
		// The stored star count is cleared before the load so the new run starts from zero.
		scoreDataGame.scoreInfo.estrelas = 0;
		
		gameplayInfo.targetLevelToLoad = levelString;
									
		// The first level of the lowest prefix goes to "StoryOpenning" instead, unless
		// GameplayInfo.showIntroFirst is set.
		if(levelString == "0001"){
			if(!GameplayInfo.showIntroFirst)
				gameplayInfo.targetLevelToLoad = "StoryOpenning";
		}
		if(levelString == "6001"){
			gameplayInfo.targetLevelToLoad = "BubbleOpenning";
			GameplayInfo.goToBubble = true;
		}
		
		// The scene named in targetLevelToLoad is never loaded here directly; the "Loading" scene
		// is loaded first.
		Application.LoadLevel("Loading");
	}
	
	/// <summary>
	/// Caches the AllMenus component that DrawScore, OnClicked and the lock lookups read; it must
	/// run before any of them.
	/// </summary>
	public virtual void CustomStart (){
		allMenus = GameObject.Find("AllMenus").GetComponent<AllMenus>();
	}

	//update the level inform reference back image and lock and soon sprite		
	public virtual void UpdateLevelKeyInfo(){
		if(difficultyChoice == DifficultyChoice.KIDS){
			lockMode = LockMode.LEVELS;
			unlockCount = 0;
		}
		else if(difficultyChoice == DifficultyChoice.EASY){
			lockMode = LockMode.LEVELS;
			unlockCount = 10;
		}
		else if(difficultyChoice == DifficultyChoice.NORMAL){
			lockMode = LockMode.LEVELS;
			unlockCount = 20;
		}
		else if(difficultyChoice == DifficultyChoice.HARD){
			lockMode = LockMode.LEVELS;
			unlockCount = 30;
		}
		else if(difficultyChoice == DifficultyChoice.VERYHARD){
			lockMode = LockMode.LEVELS;
			unlockCount = 40;
		}
		else if(difficultyChoice == DifficultyChoice.INSANE){
			lockMode = LockMode.LEVELS;
			unlockCount = 50;
		}			
		
		allMenus = GameObject.Find("AllMenus").GetComponent<AllMenus>();
									
		// difficultyChoice is replaced by the menu's current choice, so the lock data and save
		// keys below follow the menu and not the value set earlier in this method.
		difficultyChoice = allMenus.difficultyChoice;
		
		// These names must match the PlayerPrefs key segments that CheckForNew, CheckIfHasTrophy
		// and GetStarCount build; any unlisted value falls back to "Kids".
		string difficultyName = "Kids";
		if(difficultyChoice == DifficultyChoice.EASY)
			difficultyName = "Easy";
		else if(difficultyChoice == DifficultyChoice.NORMAL)
			difficultyName = "Normal";
		else if(difficultyChoice == DifficultyChoice.HARD)
			difficultyName = "Hard";
		else if(difficultyChoice == DifficultyChoice.VERYHARD)
			difficultyName = "VeryHard";
		else if(difficultyChoice == DifficultyChoice.INSANE)
			difficultyName = "Insane";
			
		gotTrophy.SetValue(0);			
					
		keyNumber.SetValue(levelNum);
		
		// Order sets precedence: coming soon beats locked, locked beats new, and only a played,
		// unlocked level gets the default look.
		if(CheckForSoon(difficultyName, levelNum))		
			SwitchToSoon();
		else if(CheckForLocked(difficultyName, levelNum)){			
			SwitchToLocked(lockMode);
		}
		else if(CheckForNew(difficultyName, levelNum))
			SwitchToNew(difficultyName);
		else
			SwitchToDefault(difficultyName);
	}
	
	/// <summary>
	/// Levels beyond each difficulty's available count are marked coming soon. For example, Kids
	/// level 13 or VeryHard level 7 qualifies, and every Insane level above 0 does.
	/// </summary>
	public virtual bool CheckForSoon(string difficultyName, int levelNum){
		comingSoon = false;
		updateMonth = UpdateMonth.UNDEFINED;
		
		if((difficultyName == "Kids")&&(levelNum>12) ||
			(difficultyName == "Easy")&&(levelNum>18) || 
			(difficultyName == "Normal")&&(levelNum>18) || 
			(difficultyName == "Hard")&&(levelNum>18) || 
			(difficultyName == "VeryHard")&&(levelNum>6) ||
			(difficultyName == "Insane")&&(levelNum>0)){
			comingSoon = true;				
		}
		return comingSoon;
	}
	
	//check two conditions that represents a locked level
	public virtual bool CheckForLocked(string difficultyName, int levelNum){		
		Debug.Log("CheckForLocked: difficultyName = "+difficultyName);
		
		lockMode = GetLockMode(difficultyName, levelNum);
		unlockCount = GetUnlockCount(difficultyName, levelNum);
				
		if(AllMenus.everythingOpen){
			isLocked = false;
			return isLocked;
		}
		else if(levelNum == 1){
			isLocked = false;
			return isLocked;
		}
		else{
			// A level is locked while the previous level has no saved score. This call leaves
			// levelScore and isNew holding the previous level's values until CheckForNew runs for
			// this level.
			isLocked = (levelNum>1)?CheckForNew(difficultyName, levelNum-1):false;
			return isLocked;
		}
	}
	
	public virtual LockMode GetLockMode(string difficultyName, int levelNum){
		//uma forma de guardar o lock para dificuldades nao sequenciais
		int index = Mathf.RoundToInt((levelNum-1)/6);
		// The enum value minus one indexes contentLockInfo, the same offset GoToLevel uses for its
		// prefix.
		return allMenus.contentLockInfo[(int)difficultyChoice-1].worlds[index].lockMode;
	}
	
	public virtual int GetUnlockCount(string difficultyName, int levelNum){
		// Kids levels 1 to 6 bypass the table and use levelNum-1, so level 4 gives 3.
		if(difficultyChoice == DifficultyChoice.KIDS && levelNum<=6)
			return levelNum-1;
		//uma forma de guardar o lock para dificuldades nao sequenciais
		int index = Mathf.RoundToInt((levelNum-1)/6);
		return allMenus.contentLockInfo[((int)difficultyChoice)-1].worlds[index].unlockCount;
	}
	
	public virtual bool CheckForNew(string difficultyName, int levelNum){		
		levelScore = 0;//reset so no trofeu 
		
		// PlayerPrefs.GetInt returns 0 for a missing key, so a level with no saved score and one
		// saved as 0 both count as new.
		levelScore = PlayerPrefs.GetInt("levelsInformation."+difficultyName+"Score."+levelNum);
		
		isNew = levelScore==0;
		
		return isNew;
	}
	
	public virtual int CheckIfHasTrophy(string difficultyName, int levelNum){		
		gotTrophyCount = 0;//reset so no trofeu 
					
		gotTrophyCount = PlayerPrefs.GetInt("levelsInformation."+difficultyName+"Trofeu."+levelNum);
					
		return gotTrophyCount;
	}
	
	public virtual int GetStarCount(string difficultyName, int levelNum){
		gotStarCount = 0;//reset so no star
					
		gotStarCount = PlayerPrefs.GetInt("levelsInformation."+difficultyName+"Stars."+levelNum);
					
		return gotStarCount;
	}
	
	public virtual void SwitchToDefault(string difficultyName){			
		// A background index of 3, together with the trophy and stars brought forward to z -2
		// while the lock and info tags go back to z 100, shows a completed level.
		backImage.SetValue(3);//background tag default
		
		//hide locked tag
		infoLocked.transform.localPosition = new Vector3(infoLocked.transform.localPosition.x,
														infoLocked.transform.localPosition.y,
														100);		
		
		getInfo.transform.localPosition = new Vector3(getInfo.transform.localPosition.x,
														getInfo.transform.localPosition.y,
														100);
		
		gotStars.transform.localPosition = new Vector3(gotStars.transform.localPosition.x,
														gotStars.transform.localPosition.y,
														-2);
		gotTrophy.transform.localPosition = new Vector3(gotTrophy.transform.localPosition.x,
														gotTrophy.transform.localPosition.y,
														-2);
		
		gotTrophy.SetValue(CheckIfHasTrophy(difficultyName, levelNum));
		
		gotStars.SetValue(GetStarCount(difficultyName, levelNum));		
	}
	
	//this explain that is the levels inexistent
	public virtual void SwitchToSoon(){	
		// Shares background 4 with the locked look and differs only in the infoLocked sprite
		// index, 2 here against 4 there; the tag is brought to z -1.5 and y -0.4.
		backImage.SetValue(4);//background tag coming soon	
		infoLocked.transform.localPosition = new Vector3(infoLocked.transform.localPosition.x, infoLocked.transform.localPosition.y,
														-1.5f);
		infoLocked.transform.localPosition = new Vector3(	infoLocked.transform.localPosition.x, -.4f ,
														infoLocked.transform.localPosition.z);
		infoLocked.SetValue(2);		
		
		getInfo.transform.localPosition = new Vector3(getInfo.transform.localPosition.x,
														getInfo.transform.localPosition.y,
														100);
		gotStars.transform.localPosition = new Vector3(gotStars.transform.localPosition.x,
														gotStars.transform.localPosition.y,
														100);
		gotTrophy.transform.localPosition = new Vector3(gotTrophy.transform.localPosition.x,
														gotTrophy.transform.localPosition.y,
														100);
	}
	
	public virtual void SwitchToNew(string difficultyName)
	{
		print ("Switch to New");		
		backImage.SetValue(1);//background tag New	
		
		infoLocked.transform.localPosition = new Vector3(infoLocked.transform.localPosition.x,
														infoLocked.transform.localPosition.y,
														100);
		
		getInfo.transform.localPosition = new Vector3(getInfo.transform.localPosition.x,
														getInfo.transform.localPosition.y,
														100);
		
		gotStars.transform.localPosition = new Vector3(gotStars.transform.localPosition.x,
														gotStars.transform.localPosition.y,
														-2);
		
		gotTrophy.transform.localPosition = new Vector3(gotTrophy.transform.localPosition.x,
														gotTrophy.transform.localPosition.y,
														-2);
		
		// Both digits are cleared first, then refilled from saved data. For a level that isNew
		// this normally reads 0, but a stored trophy or star value would still show.
		gotTrophy.SetValue(0);
		gotStars.SetValue(0);
		
		gotTrophy.SetValue(CheckIfHasTrophy(difficultyName, levelNum));
		
		gotStars.SetValue(GetStarCount(difficultyName, levelNum));
	}
	
	public virtual void SwitchToLocked(LockMode lockMode){
		print ("Switch to Locked");
		
		backImage.SetValue(4);//background tag Locked
		infoLocked.transform.localPosition = new Vector3(infoLocked.transform.localPosition.x, infoLocked.transform.localPosition.y,
														-1.5f);
		infoLocked.transform.localPosition = new Vector3(	infoLocked.transform.localPosition.x, -.4f,
														infoLocked.transform.localPosition.z);
		infoLocked.SetValue(4);
		
		getInfo.transform.localPosition = new Vector3(getInfo.transform.localPosition.x,
														getInfo.transform.localPosition.y,
														100);	
		gotStars.transform.localPosition = new Vector3(gotStars.transform.localPosition.x,
														gotStars.transform.localPosition.y,
														100);
		gotTrophy.transform.localPosition = new Vector3(gotTrophy.transform.localPosition.x,
														gotTrophy.transform.localPosition.y,
														100);
	}
	
	/// <summary>
	/// Reads the same trophy and star keys as CheckIfHasTrophy and GetStarCount, with the
	/// difficulty names written out. A difficulty outside the six listed leaves both counts
	/// unchanged.
	/// </summary>
	public virtual void LoadDataTrofeu(){
		
		LevelCompletion gameObjectInfo = GameObject.Find("GameInfo").GetComponent<LevelCompletion>();
								
		difficultyChoice = allMenus.difficultyChoice;		
		
		if(difficultyChoice == DifficultyChoice.KIDS){			
			gotTrophyCount = PlayerPrefs.GetInt("levelsInformation.KidsTrofeu."+levelNum);
			gotStarCount = PlayerPrefs.GetInt("levelsInformation.KidsStars."+levelNum);
		}
		else if(difficultyChoice == DifficultyChoice.EASY){			
			gotTrophyCount = PlayerPrefs.GetInt("levelsInformation.EasyTrofeu."+levelNum);
			gotStarCount = PlayerPrefs.GetInt("levelsInformation.EasyStars."+levelNum);		
		}
		else if(difficultyChoice == DifficultyChoice.NORMAL){
			gotTrophyCount = PlayerPrefs.GetInt("levelsInformation.NormalTrofeu."+levelNum);
			gotStarCount = PlayerPrefs.GetInt("levelsInformation.NormalStars."+levelNum);
		}
		else if(difficultyChoice == DifficultyChoice.HARD){
			gotTrophyCount = PlayerPrefs.GetInt("levelsInformation.HardTrofeu."+levelNum);
			gotStarCount = PlayerPrefs.GetInt("levelsInformation.HardStars."+levelNum);
		}
		else if(difficultyChoice == DifficultyChoice.VERYHARD){
			gotTrophyCount = PlayerPrefs.GetInt("levelsInformation.VeryHardTrofeu."+levelNum);
			gotStarCount = PlayerPrefs.GetInt("levelsInformation.VeryHardStars."+levelNum);
		}
		else if(difficultyChoice == DifficultyChoice.INSANE){
			gotTrophyCount = PlayerPrefs.GetInt("levelsInformation.InsaneTrofeu."+levelNum);
			gotStarCount = PlayerPrefs.GetInt("levelsInformation.InsaneStars."+levelNum);
		}
	}
}
