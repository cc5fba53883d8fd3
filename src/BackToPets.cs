/*
 * Back button on the levels menu. A click plays the back sound and a ButtonFeedback pulse, then
 * Update switches AllMenus to the pet selection once the pulse time is over.
 */
using UnityEngine;

[System.Serializable]
public class BackToPets : MonoBehaviour {
	
	[HideInInspector]
	public AllMenus allMenus;

	bool waitForAction;
	float actionTime;
	
	public BackToPets()
	{
	}
		
	public virtual void OnClicked()
	{
	    if (ButtonFeedback.latentAction)
		{
			return;
		}		
			
    	// AllMenus is looked up on every click; Update relies on this lookup having run before
    	// waitForAction was set.
    	allMenus = (AllMenus)GameObject.Find("AllMenus").GetComponent(typeof(AllMenus));		
		if (allMenus.state == MenuState.LEVELS)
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
			if (Time.realtimeSinceStartup > actionTime)
			{
				waitForAction = false;
				actionTime = 0;
				
			    allMenus.SwitchToPets();
			}
		}
	}	
}
