/*
 * A click is accepted with press feedback when no popup is showing and either the MainMenu scene
 * is loaded or a gameplay level has its results or options screen open. After the feedback time,
 * Update calls CheckFacebook. That sets showFacebookPost on LevelCompletion if a session is valid.
 * Otherwise it initialises, logs in and checks again, setting showFacebookLogin if the session is
 * still not valid.
 */
using System;
using Boo.Lang;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;


[Serializable()]
public class FacebookButton : MonoBehaviour
{
    public LevelCompletion levelCompletion;
    private bool waitForAction;
    private float actionTime;

    public virtual void OnClicked ()
    {
        if (ButtonFeedback.latentAction) {
            return;
        }

        // The lookup happens on every click. CheckFacebook uses this field, so it depends on a
        // click having set it first.
        levelCompletion = GameObject.Find("GameInfo").GetComponent<LevelCompletion>();
        if (!levelCompletion.showPopupMessage) {
            if (Application.loadedLevelName == "MainMenu" || levelCompletion.isGameplayLevel && (levelCompletion.showResultsScreen || levelCompletion.showOptionsScreen)) {
                ButtonFeedback feedback = this.gameObject.AddComponent<ButtonFeedback>();
                feedback.SetLatentAction();
                feedback.expandSizeX = 1.05f;
                feedback.expandSizeY = 1.05f;
                waitForAction = true;
                actionTime = Time.realtimeSinceStartup + feedback.feedbackTime;
            }

        }

    }

    public virtual void Update ()
    {
        if (waitForAction && !(Time.realtimeSinceStartup <= actionTime)) {
            waitForAction = false;
            actionTime = 0f;
            this.CheckFacebook();
        }

    }

    public virtual void CheckFacebook ()
    {
        bool isSessionValid;
        isSessionValid = FacebookAndroid.isSessionValid();
        if (isSessionValid) {
            levelCompletion.showFacebookPost = true;
        }
        else {
            FacebookAndroid.init("YOUR_FACEBOOK_APP_ID");
            FacebookAndroid.login();
            // The session is checked right after the login call. If it is not valid then, the
            // login flag is raised instead of the post flag.
            isSessionValid = FacebookAndroid.isSessionValid();
            if (isSessionValid) {
                levelCompletion.showFacebookPost = true;
            }
            else {
                levelCompletion.showFacebookLogin = true;
            }

        }

    }

    public virtual void Main ()
    {
    }
}
