using UnityEngine;

/// <summary>
/// Receives navigation events by method name, so each handler name must match the incoming message
/// exactly, and each forwards its string unchanged to another method on this same GameObject.
/// </summary>
public class RalnolioObject : MonoBehaviour {

    void Start () {
    }
    
    void Update () {
        
    }
    
    // add a method that following the naming convention of messages that will be sent dashboard
    private void DashboardWillAppear( string msg)
    {
        Debug.Log( "Dashboard Will Appear");

        // this should let you send messages back to Unity within the framework you built.
		SendMessage( "DashboardIn", msg);
	}


	private void DashboardDidDisappear( string msg)
	{
        Debug.Log( "Dashboard Did Dissapear");
        // SendMessage reaches every component on this object, and with no receiver it logs an
        // error by default.
        SendMessage( "DashboardOut", msg);
	}

    private void PlayChallenge( string msg)
    {
        Debug.Log( msg);

        // it shows you how to send the message back to Unity to the object you attached the component to
        // it also has it send back the msg it got from Ralnolio Player itself.
        // this lets you develop a strategy for how to assign the different Ralnolio navigation methods to different functions.
        SendMessage( "StartChallenge", msg );
    }

    private void PauseGame( string msg)
    {
        Debug.Log( "Pause Game");
        SendMessage( "PausedGame", msg);
    }

    private void RestartGame( string msg)
    {
        Debug.Log( "Restart Game");
        SendMessage( "RetryChallenge", msg);

    }

    private void BackToGame( string msg)
    {
        Debug.Log( "Back To Game");
        SendMessage( "ContinuePlaying", msg);

    }

    private void BackToMenu( string msg)
    {
        Debug.Log( "Back To Menu");
        SendMessage( "EndChallenge", msg);
    }

    private void ExitEarly( string msg)
    {
        // Unlike the other handlers, this one forwards nothing, so no game handler runs on early
        // exit.
        Debug.Log( "Exit Early");
    }
}
