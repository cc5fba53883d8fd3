/*
 * Acts as an in-game back button that leaves a gameplay level from the results or options screen.
 * A click broadcasts OnClickButtonNext, plays the feedback pulse and back sound, and arms a timer.
 * Update then either asks WChallenge to leave a challenge, or records the main menu as the target
 * level plus the level just played and loads the Loading scene. GetLastPlayed derives that level
 * number and the difficulty from the scene name.
 */
using UnityEngine;

[System.Serializable]
public class BackToMenuInGame : MonoBehaviour {
	
	public LevelCompletion levelCompletion;
	public bool isActive;

	bool waitForAction;
	float actionTime;
	
	public BackToMenuInGame()
	{
		isActive = true;
	}	
	
	public virtual void OnClicked()
	{
	    if (ButtonFeedback.latentAction)
		{
			return;
		}		
			
		if (isActive && !levelCompletion.showPopupMessage
			&& levelCompletion.isGameplayLevel)
		{
			if (levelCompletion.showResultsScreen || levelCompletion.showOptionsScreen)
			{
			    // Sent from the object three levels above this one, so every component in that
			    // subtree receives OnClickButtonNext.
			    gameObject.transform.parent.parent.parent.gameObject.BroadcastMessage("OnClickButtonNext");
				
				ButtonFeedback feedback = gameObject.AddComponent<ButtonFeedback>();
			    feedback.SetLatentAction();
				feedback.expandSizeX = 1.015f;
				feedback.expandSizeY = 1.015f;
					
				GameplayInfo gameplayInfo = GameplayInfo.GetInstance();
			    gameplayInfo.audio.volume = GameplayInfo.effectsVolume;				
		        gameplayInfo.audio.PlayOneShot(gameplayInfo.goBackSound);
				
				waitForAction = true;
				actionTime = Time.realtimeSinceStartup + feedback.feedbackTime;
			}
		}
	}
	
	// Update is called once per frame
	public virtual void Update () 
	{
		if (waitForAction)
		{
			if (Time.realtimeSinceStartup > actionTime)
			{
				waitForAction = false;
				actionTime = 0;
				
				Debug.Log ("BACK TO MENU: isChallenge = " + WChallenge.isChallenge);
				if (WChallenge.isChallenge)
	            {
	                WChallenge.GetInstance().TryToLeave();
	            }
	            else
	            {
					GameplayInfo gameplayInfo = GameplayInfo.GetInstance();
				    gameplayInfo.targetLevelToLoad = "MainMenu";
				    gameplayInfo.lastPlayedLevelNumber = GetLastPlayed();
				    Application.LoadLevel("Loading");
	            }
		    }
		}	
	}
	
	/// <summary>
	/// Scene names are numbers whose thousands digit gives the difficulty, and the remainder below
	/// 1000 is the level number. For "2015" the loop leaves 15 and difficulty becomes NORMAL. A
	/// name that is not an integer makes int.Parse throw.
	/// </summary>
	public static int GetLastPlayed()
	{
		GameplayInfo gameplayInfo = GameplayInfo.GetInstance();
		
		
	   	int lastPlayed = int.Parse(Application.loadedLevelName);
	    	
	   	while (lastPlayed > 999)
	   	{
	        lastPlayed -= 1000;	
	   	}
	    	
	    // The bounds are strict, so exact multiples such as 1000 or 3000 match no branch and leave
	    // difficultyChoice unchanged. Names of 6000 or more also change nothing.
	    if (int.Parse(Application.loadedLevelName) < 1000)
	    {
	        gameplayInfo.mainMenuInfo.difficultyChoice = DifficultyChoice.KIDS;
	    }
	    else if (int.Parse(Application.loadedLevelName) > 1000
			&& int.Parse(Application.loadedLevelName) < 2000)
	    {
	        gameplayInfo.mainMenuInfo.difficultyChoice = DifficultyChoice.EASY;
	    }
	    else if (int.Parse(Application.loadedLevelName) > 2000
			&& int.Parse(Application.loadedLevelName) < 3000)
	    {
	        gameplayInfo.mainMenuInfo.difficultyChoice = DifficultyChoice.NORMAL;
	    }
	    else if (int.Parse(Application.loadedLevelName) > 3000
			&& int.Parse(Application.loadedLevelName) < 4000)
	    {
	        gameplayInfo.mainMenuInfo.difficultyChoice = DifficultyChoice.HARD;
	    }
	    else if (int.Parse(Application.loadedLevelName) > 4000
			&& int.Parse(Application.loadedLevelName) < 5000)
	    {
	        gameplayInfo.mainMenuInfo.difficultyChoice = DifficultyChoice.VERYHARD;
	    }			    
	    else if (int.Parse(Application.loadedLevelName) > 5000
			&& int.Parse(Application.loadedLevelName) < 6000)
	    {
	        gameplayInfo.mainMenuInfo.difficultyChoice = DifficultyChoice.INSANE;
	    }					
		
		return lastPlayed;
	}
}
