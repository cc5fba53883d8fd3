/*
 * Back button on the mode and options menus. A click plays the back sound and a ButtonFeedback
 * pulse, and Update returns AllMenus to the main menu once the pulse time has passed.
 */
using UnityEngine;

[System.Serializable]
public class BackToMenu : MonoBehaviour {
	
	public AllMenus allMenus;

	bool waitForAction;
	float actionTime;
	
	public BackToMenu()
	{
	}
		
	public virtual void OnClicked()
	{
	    if (ButtonFeedback.latentAction)
		{
			return;
		}		
			
		// Clicks in any other menu state are ignored.
		if (allMenus.state == MenuState.MODES || allMenus.state == MenuState.OPTIONS)
		{
			GameplayInfo gameplayInfo = GameplayInfo.GetInstance();
		    gameplayInfo.audio.volume = GameplayInfo.effectsVolume;				
	        gameplayInfo.audio.PlayOneShot(gameplayInfo.goBackSound);		
			
			ButtonFeedback feedback = gameObject.AddComponent<ButtonFeedback>();
			feedback.SetLatentAction();
			feedback.expandSizeX = 1.05f;
			feedback.expandSizeY = 1.05f;
			
			waitForAction = true;
			actionTime = Time.realtimeSinceStartup + feedback.feedbackTime;			
		}		
		
	}
	
	// Update is called once per frame
	public virtual void Update () 
	{
		if (waitForAction)
		{
			// Waiting for feedbackTime lets the pulse finish before the menu switches.
			if (Time.realtimeSinceStartup > actionTime)
			{
				waitForAction = false;
				actionTime = 0;
				
			    allMenus.SwitchToMain();
			}
		}
	}	
}
