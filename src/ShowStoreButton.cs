/*
 * Opens the consumables store board. OnClicked debounces touches and starts the button feedback.
 * Once feedbackTime of real time has passed, Update refreshes charge counts on the store buttons
 * and sets the LevelCompletion flag that shows the board.
 */
using UnityEngine;

public class ShowStoreButton : MonoBehaviour
{
    public AppStoreMode mode = AppStoreMode.REMOVEADS;
    public LevelCompletion levelCompletion;

    float lastTouch;
	bool waitForAction;
	float actionTime;
	
	void Update()
	{
		if (waitForAction && Time.realtimeSinceStartup > actionTime)
		{
			waitForAction = false;
			actionTime = 0;
			
			if (!levelCompletion)
				levelCompletion = GameObject.Find("GameInfo").GetComponent<LevelCompletion>();

            GameObject.Find("BuyConsumableButtons").BroadcastMessage("UpdateChargeNumbers", SendMessageOptions.DontRequireReceiver);

            levelCompletion.showBuyTransformationsBoard = true;
		}
	}

    public void OnClicked() 
    {
        if (ButtonFeedback.latentAction) return;

        if (!levelCompletion) 
            levelCompletion = GameObject.Find("GameInfo").GetComponent<LevelCompletion>();
                
		// Half-second debounce on real time: a click at 10.3 s after one at 10.0 s is dropped.
		if (!levelCompletion.showPopupMessage && Time.realtimeSinceStartup > lastTouch + 0.5f)
		{			
		    ButtonFeedback buttonFeedback = gameObject.AddComponent<ButtonFeedback>();
		    buttonFeedback.SetLatentAction();
		    buttonFeedback.expandSizeX = 1.02f;
		    buttonFeedback.expandSizeY = 1.03f;
			
			waitForAction = true;
			actionTime = Time.realtimeSinceStartup + buttonFeedback.feedbackTime;
			
			// The debounce window restarts here, and clicks made while a popup is open restart it
			// too.
			lastTouch = Time.realtimeSinceStartup;
		}
		else
			if (levelCompletion.showPopupMessage) 
				lastTouch = Time.realtimeSinceStartup;
    }
}
