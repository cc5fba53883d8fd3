/*
 * Handles a reset click on the main menu: after the button feedback plays, it raises the
 * LevelCompletion flag that asks for the reset-game screen.
 */
using UnityEngine;

public class ResetButton : MonoBehaviour
{
	[HideInInspector]
	public LevelCompletion levelCompletion;
	bool waitForAction;
	float actionTime;
		
	public void OnClicked()
	{
		levelCompletion = GameObject.Find("GameInfo").GetComponent<LevelCompletion>();
        if (!levelCompletion.showPopupMessage)
        {
            if (Application.loadedLevelName == "MainMenu")
            {
                ButtonFeedback buttonFeedback = gameObject.AddComponent<ButtonFeedback>();
                buttonFeedback.SetLatentAction();
                buttonFeedback.expandSizeX = 1.015f;
                buttonFeedback.expandSizeY = 1.015f;

                waitForAction = true;
                // The deadline uses real time, so the delay still runs out when Time.timeScale is
                // zero.
                actionTime = Time.realtimeSinceStartup + buttonFeedback.feedbackTime;
            }
        }
	}
	
	void Update()
	{
        // Strict comparison: the action fires on the first frame after feedbackTime has fully
        // passed.
        if (waitForAction && Time.realtimeSinceStartup > actionTime)
        {
            waitForAction = false;
            actionTime = 0;

            levelCompletion.showResetGame = true;
        }
	}
}
