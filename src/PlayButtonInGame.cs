/*
 * Closes the in-game options screen. A click during a gameplay level with no popup is honoured
 * only while the results or options screen is up, and it plays the back sound. After the feedback
 * delay, Update restores the game time scale and hides the options screen.
 */
using UnityEngine;

[System.Serializable]
public class PlayButtonInGame : MonoBehaviour {
	
	public LevelCompletion levelCompletion;
	
	
	public void OnClicked()
	{
		if(ButtonFeedback.latentAction) {Debug.Log("LATENT ACTION"); return;}
		Debug.Log("CLICKED");
		// The LevelCompletion reference is fetched again on each click, and Update reuses it.
		levelCompletion = GameObject.Find("GameInfo").GetComponent<LevelCompletion>();
		if(!levelCompletion.showPopupMessage && levelCompletion.isGameplayLevel){
		if(!levelCompletion.showResultsScreen && !levelCompletion.showOptionsScreen) {
			return;
		}
		else{	
			ButtonFeedback bfScript = gameObject.AddComponent<ButtonFeedback>();
			bfScript.SetLatentAction();
			bfScript.expandSizeX = 1.015f;
			bfScript.expandSizeY = 1.015f;
			GameplayInfo audioL = GameplayInfo.GetInstance();
			audioL.audio.volume = GameplayInfo.effectsVolume;
			audioL.audio.PlayOneShot(audioL.goBackSound);
			waitForAction = true;
			actionTime = Time.realtimeSinceStartup + bfScript.feedbackTime;			
		}
		}
	}
	
	private bool waitForAction = false;
	private float actionTime = 0;
					
	public void Update() 
	{		
		if(waitForAction && Time.realtimeSinceStartup > actionTime) 
		{
			waitForAction = false;
			actionTime = 0;
			Time.timeScale = GameplayInfo.gameTimeScale;
			levelCompletion.showOptionsScreen = false;
		}		
	}
	
}
