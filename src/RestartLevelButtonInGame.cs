/*
 * Restarts the current gameplay level from the results or options screen. A click notifies the
 * panel hierarchy and plays the feedback and a go-back sound. Update then reloads the loaded scene
 * once the feedback delay has passed in real time.
 */
using UnityEngine;

public class RestartLevelButtonInGame : MonoBehaviour
{
	public LevelCompletion levelCompletion;
	bool waitForAction;
	float actionTime;
	
	public void OnClicked()
	{
        // While ButtonFeedback.latentAction is set, clicks are ignored, so a pending action cannot
        // be queued twice.
        if (ButtonFeedback.latentAction) return;

		levelCompletion = GameObject.Find("GameInfo").GetComponent<LevelCompletion>();
		if (!levelCompletion.showPopupMessage && levelCompletion.isGameplayLevel)
		{	
			if (levelCompletion.showResultsScreen || levelCompletion.showOptionsScreen)
			{			
				transform.parent.parent.parent.BroadcastMessage("OnClickButtonNext");
				
                ButtonFeedback buttonFeedback = gameObject.AddComponent<ButtonFeedback>();
                buttonFeedback.SetLatentAction();
                buttonFeedback.expandSizeX = 1.015f;
                buttonFeedback.expandSizeY = 1.015f;

                //play go-back sound
                GameplayInfo gameInfo = GameplayInfo.GetInstance();
                gameInfo.audio.volume = GameplayInfo.effectsVolume;
                gameInfo.audio.PlayOneShot(gameInfo.goBackSound);

				waitForAction = true;
				actionTime = Time.realtimeSinceStartup + buttonFeedback.feedbackTime;
			}
		}
	}
	
	void Update()
	{
		if (waitForAction && Time.realtimeSinceStartup > actionTime)
		{
			waitForAction = false;
			actionTime = 0;
			
            //restart game
            Time.timeScale = GameplayInfo.gameTimeScale;
			Application.LoadLevel(Application.loadedLevelName);			
		}
    }

}
