/*
 * When clicked in the main menu with no popup showing, adds a latent ButtonFeedback. Once its
 * feedback time has passed in real time, Update switches the menus to options.
 */
using System;
using UnityEngine;

[Serializable]
public class OptionsButton : MonoBehaviour
{
    public AllMenus allMenus;

    private bool waitForAction;

    private float actionTime;

    public virtual void OnClicked()
    {
        if (ButtonFeedback.latentAction)
        {
            return;
        }
        // Clicks in any other menu state are ignored, so the delayed switch can only start from
        // MAIN.
        if (!GameObject.Find("GameInfo").GetComponent<LevelCompletion>().showPopupMessage && allMenus.state == MenuState.MAIN)
        {
            ButtonFeedback buttonFeedback = gameObject.AddComponent<ButtonFeedback>();
            buttonFeedback.SetLatentAction();
            buttonFeedback.expandSizeX = 1.05f;
            buttonFeedback.expandSizeY = 1.05f;
            waitForAction = true;
            actionTime = Time.realtimeSinceStartup + buttonFeedback.feedbackTime;
        }
    }
    
    public virtual void Update()
    {
        if (waitForAction && !(Time.realtimeSinceStartup <= actionTime))
        {
            waitForAction = false;
            actionTime = 0f;
            allMenus.SwitchToOptions();
        }
    }
}
