/*
 * Opens the credits from the options menu. A click that passes the state and popup checks starts
 * the button feedback, and Update switches to credits after feedbackTime of real time.
 */
using UnityEngine;

public class ShowCreditsScreen : MonoBehaviour
{
	public AllMenus allMenus;
	[HideInInspector]
	public LevelCompletion levelCompletion;
	bool waitForAction;
	float actionTime;

	public void OnClicked()
	{
		levelCompletion = GameObject.Find("GameInfo").GetComponent<LevelCompletion>();
        // Clicks in any other menu state, or while a popup is open, are ignored.
        if (allMenus.state == MenuState.OPTIONS && !levelCompletion.showPopupMessage)
        {
            ButtonFeedback buttonFeedback = gameObject.AddComponent<ButtonFeedback>();
            buttonFeedback.SetLatentAction();
            buttonFeedback.expandSizeX = 1.015f;
            buttonFeedback.expandSizeY = 1.015f;
            
            waitForAction = true;
            actionTime = Time.realtimeSinceStartup + buttonFeedback.feedbackTime;
        }
	}

	void Update()
	{
        if (waitForAction && Time.realtimeSinceStartup > actionTime)
        {
            waitForAction = false;
            actionTime = 0;

            allMenus.SwitchToCredits();
        }
	}
}
