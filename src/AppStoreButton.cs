/*
 * Acts as a single button that, depending on mode, opens a store listing of more games, starts the
 * remove-ads purchase or starts the unlock-all purchase. A click plays a ButtonFeedback pulse and
 * only arms a timer. Update then fires the mode's action once the pulse time has passed. The
 * SwitchTo methods change both the mode and the sprite frame shown. Purchases are handed to the
 * shared AppStoreControl instance.
 */
using UnityEngine;

[System.Serializable]
public class AppStoreButton : MonoBehaviour {

	public AppStoreMode mode;

	/// <summary>
	/// Time of the last accepted click, or of a click made while a popup blocked it; used for a 0.5
	/// s debounce.
	/// </summary>
	float lastTouch;
	bool waitForAction;
	float actionTime;

	public AppStoreButton()
	{
		mode = AppStoreMode.REMOVEADS;
	}	

	
	// Update is called once per frame
	public virtual void Update () 
	{
		// The action runs on the first frame after actionTime, so with the default 0.2 s feedback
		// it starts about when the pulse ends. The flag is cleared first so the action runs only
		// once per click.
		if (waitForAction)
		{
			if (Time.realtimeSinceStartup > actionTime)
			{
				waitForAction = false;
				actionTime = 0;
				
			    if (mode == AppStoreMode.MOREGAMES)
				{
					DoShowMoreGames();
				}
				else if (mode == AppStoreMode.REMOVEADS)
				{
					DoRemoveAds();
				}
				else if (mode == AppStoreMode.UNLOCKALL)
				{
					DoUnlockAll();
				}
			}
		}
	}	
	
	public virtual void OnLevelWasLoaded()
	{
		if (Application.platform==RuntimePlatform.OSXEditor || Application.platform==RuntimePlatform.WindowsEditor)
		{
			return;
		}
	}
	
	public virtual void SwitchToRemoveAds()
	{
		mode = AppStoreMode.REMOVEADS;
		
		Sprite sprite = (Sprite)gameObject.GetComponent(typeof(Sprite));
		
		// In HD builds multi is 2, so both pixel offsets are doubled.
		int multi = 1;
		if (GameplayInfo.appVariation == AppVariation.HD) 
		{
			multi = 2;
		}
		
		sprite.lowerLeftPixel = new Vector2(775*multi, 745*multi);
		// Init re-applies the sprite after lowerLeftPixel moves to this mode's frame.
		sprite.Init();	
	}
	
	public virtual void SwitchToUnlockAll()
	{
		mode = AppStoreMode.UNLOCKALL;
		
		Sprite sprite = (Sprite)gameObject.GetComponent(typeof(Sprite));
		
		int multi = GameplayInfo.GetSpriteMultiplier();
		
		sprite.lowerLeftPixel = new Vector2(852*multi, 327*multi);
		sprite.Init();	
	}

	public virtual void SwitchToGames()
	{
		mode = AppStoreMode.MOREGAMES;
		
		Sprite sprite = (Sprite)gameObject.GetComponent(typeof(Sprite));
		
		int multi = GameplayInfo.GetSpriteMultiplier();
		
		sprite.lowerLeftPixel = new Vector2(820*multi, 673*multi);
		sprite.Init();	
	}
	
	
	public virtual void OnClicked()
	{	
	    if (ButtonFeedback.latentAction)
		{
			return;
		}		
		

		LevelCompletion levelCompletion = GameObject.Find("GameInfo").GetComponent<LevelCompletion>();		
		
		// Clicks pass when no popup is up, or when the popup showing is the buy-transformations
		// board.
		if (!levelCompletion.showPopupMessage || levelCompletion.showBuyTransformationsBoard)
		{
		    if (Time.realtimeSinceStartup > (lastTouch+0.5f))
		    {		
			    ButtonFeedback feedback = gameObject.AddComponent<ButtonFeedback>();
			    feedback.SetLatentAction();
				feedback.expandSizeX = 1.02f;
				feedback.expandSizeY = 1.03f;
				
				waitForAction = true;
				actionTime = Time.realtimeSinceStartup + feedback.feedbackTime;
				
				lastTouch = Time.realtimeSinceStartup;
				return;
    	    }		
		}
		
		// A click blocked by a popup still restarts the 0.5 s window, so taps made while a popup
		// shows keep pushing back the next accepted click.
		if (levelCompletion.showPopupMessage)
		{			
		    lastTouch = Time.realtimeSinceStartup;
		}
	}
	 
	public virtual void DoShowMoreGames()
	{
	    Application.OpenURL("market://search?q=pub:Allatro+Games");
	}
	
	
 
	public virtual void DoRemoveAds()
	{
		Debug.Log ("DoRemoveAds");
		AppStoreControl.GetInstance().StartPurchaseProccess("RingoRemoveAds",1);
	}
	
	public virtual void DoUnlockAll()
	{
		Debug.Log ("DoUnlockAll");
		AppStoreControl.GetInstance().StartPurchaseProccess("RingoUnlockAllStages",1);
	}
		
}
