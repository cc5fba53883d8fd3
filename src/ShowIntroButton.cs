/*
 * Starts the story intro: each click adds button feedback and, once feedbackTime of real time has
 * passed, Update loads the StoryOpenning scene.
 */
using UnityEngine;

public class ShowIntroButton : MonoBehaviour
{
	bool waitForAction;
	float actionTime;
	
	public void OnClicked()
	{
		ButtonFeedback buttonFeedback = gameObject.AddComponent<ButtonFeedback>();
	    buttonFeedback.SetLatentAction();
	    buttonFeedback.expandSizeX = 1.015f;
	    buttonFeedback.expandSizeY = 1.015f;
		    
		waitForAction = true;
		actionTime = Time.realtimeSinceStartup + buttonFeedback.feedbackTime;
	}
	
	void Update()
	{
		if (waitForAction && Time.realtimeSinceStartup > actionTime)
		{
			waitForAction = false;
			actionTime = 0;
			
			Application.LoadLevel("StoryOpenning");
		}
	}
}
