/*
 * Main-menu play button. A click is accepted only in the MAIN state, with no popup and no pending
 * button feedback; it starts the press animation and confirm sound. Update switches to the pet
 * menu once the feedback time has passed in real time.
 */
using UnityEngine;

[System.Serializable]
public class PlayButton : MonoBehaviour {
	
	public AllMenus allMenus;

	
	public void OnClicked()
	{
		if(ButtonFeedback.latentAction) return;
		LevelCompletion levelComp = GameObject.Find("GameInfo").GetComponent<LevelCompletion>();	
		if(!levelComp.showPopupMessage && allMenus.state == MenuState.MAIN){
			ButtonFeedback bfScript = gameObject.AddComponent<ButtonFeedback>();
			bfScript.SetLatentAction();
			bfScript.expandSizeX = 1.05f;
			bfScript.expandSizeY = 1.05f;
			waitForAction = true;
			actionTime = Time.realtimeSinceStartup + bfScript.feedbackTime;
			GameplayInfo audioL = GameplayInfo.GetInstance();
			audioL.audio.volume = GameplayInfo.effectsVolume;
			audioL.audio.PlayOneShot(audioL.confirmSound);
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
			allMenus.SwitchToPets();
		}		
	}
}
