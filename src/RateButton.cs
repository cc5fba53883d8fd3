/*
 * Rate button. After the press feedback delay it records the current version as rated, which stops
 * the Hard key's rate mode, and opens the store page for this game's name.
 */
using UnityEngine;

[System.Serializable]
public class RateButton : MonoBehaviour {

	//prevent long press:
	private float lastTouch = 0;
	
	public void OnClicked()
	{
		if(ButtonFeedback.latentAction) return;
		LevelCompletion levelComp = GameObject.Find("GameInfo").GetComponent<LevelCompletion>();
		// Clicks while a popup is shown only stamp lastTouch, so a press within 0.2 seconds after
		// the popup closes is ignored.
		if(!levelComp.showPopupMessage && Time.realtimeSinceStartup > lastTouch+0.2f){
			ButtonFeedback bfScript = gameObject.AddComponent<ButtonFeedback>();
			bfScript.SetLatentAction();
			bfScript.expandSizeX = 1.01f;
			bfScript.expandSizeY = 1.03f;
			waitForAction = true;
			actionTime = Time.realtimeSinceStartup + bfScript.feedbackTime;
		}
		else if(levelComp.showPopupMessage)
			lastTouch = Time.realtimeSinceStartup;
		
	}
	
	private bool waitForAction = false;
	private float actionTime = 0;
					
	public void Update() 
	{		
		if(waitForAction && Time.realtimeSinceStartup > actionTime) 
		{
			waitForAction = false;
			actionTime = 0;		
		 	GoRateGame();	
		}		
	}
	
	public void GoRateGame()
	{
		PlayerPrefs.SetInt("RateThisVersion:"+GameplayInfo.versionNumber, 1);
		Application.OpenURL("market://details?id=br.com.torvolix."+GameplayInfo.GetInstance().GetGameName());
	}
}
