/*
 * Starts the Twitter flow from the main menu, or from the results or options screen of a gameplay
 * level. A click adds a ButtonFeedback marked as a latent action and schedules CheckTwitter for
 * after its feedback time, and Update fires that call once. CheckTwitter sets LevelCompletion
 * flags: a post when already logged in, a login dialog when a login and password are stored, and
 * the login screen otherwise.
 */
using UnityEngine;

[System.Serializable]
public class TwitterButton : MonoBehaviour {
	public LevelCompletion levelCompletion;
	
	bool waitForAction = false;
	float actionTime;
	
	public virtual void OnClicked (){
		// Clicks are ignored while any ButtonFeedback latent action is pending.
		if (ButtonFeedback.latentAction){
			Debug.Log ("LATENT ACTION");
			return;
		}
		levelCompletion = GameObject.Find("GameInfo").GetComponent<LevelCompletion>();
		if (!levelCompletion.showPopupMessage && (Application.loadedLevelName == "MainMenu" || (levelCompletion.isGameplayLevel && (levelCompletion.showResultsScreen || levelCompletion.showOptionsScreen)) )){
			ButtonFeedback bF = this.gameObject.AddComponent<ButtonFeedback>();
			bF.SetLatentAction();
			bF.expandSizeX = 1.05f;
			bF.expandSizeY = 1.05f;
			waitForAction = true;
			// Real time is used, so the action still fires when the time scale is changed.
			actionTime = Time.realtimeSinceStartup + bF.feedbackTime;
		}
	}
	
	public virtual void Update (){
		if (waitForAction && Time.realtimeSinceStartup > actionTime){
			waitForAction = false;
			actionTime = 0;
			CheckTwitter ();
		}
	}
	
	public virtual void CheckTwitter () {
		bool loggedIn;
		TwitterAndroid.init("YOUR_TWITTER_CONSUMER_KEY","YOUR_TWITTER_CONSUMER_SECRET");
		loggedIn = TwitterAndroid.isLoggedIn();
		
		if (loggedIn){
			levelCompletion.twitterPostText = "Teste Twittado!";
			levelCompletion.showTwitterPost = true;
		}
		else if (levelCompletion.tLogin != null && levelCompletion.tLogin != string.Empty && levelCompletion.tPass != null && levelCompletion.tPass != string.Empty){	
			TwitterAndroid.showLoginDialog();
			loggedIn = TwitterAndroid.isLoggedIn();
			
			if (loggedIn){
				levelCompletion.twitterPostText = "Teste Twittado!";
				levelCompletion.showTwitterPost = true;
			}
			else levelCompletion.showTwitterRetry = true;
		}
		else{
			levelCompletion.showTwitterLogin = true;
		}
	}
		
	public virtual void loginDidSucceedEvent(string username){
		Debug.Log("loginDidSucceedEvent.  username: " + username);
		// Opens a web page with the escaped event text and username as a query parameter, then
		// stores the username for later login checks.
		Application.OpenURL("https://www.games.example/message.php?m=" + System.Uri.EscapeDataString("loginDidSucceedEvent: " + username));
		levelCompletion.tLogin = username;
	}
}
