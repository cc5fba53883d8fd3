/*
 * Opens the options screen and freezes time when clicked during active play. It also freezes time
 * while the application is paused and restores the recorded scale on return. OnApplicationPause
 * alternates between leaving and returning by flipping isBackgroundPaused.
 */
using System;
using UnityEngine;

[Serializable]
public class PauseGameButton : MonoBehaviour
{
    public LevelCompletion levelCompletion;

    public bool isBackgroundPaused;

    private float recTimeScale;
    
    public virtual void Start()
    {
    }

    public virtual void OnClicked()
    {
        levelCompletion = GameObject.Find("GameInfo").GetComponent<LevelCompletion>();
        // All conditions must hold: a gameplay level, no popup, tutorial, results or options
        // screen, and the level not finished.
        if (!levelCompletion.showPopupMessage && !levelCompletion.showTutorial && levelCompletion.isGameplayLevel && !levelCompletion.showResultsScreen && !levelCompletion.showOptionsScreen && !GameplayInfo.finishedLevel)
        {
            levelCompletion.showOptionsScreen = true;
            Time.timeScale = 0f;
        }
    }

    public virtual void OnApplicationPause()
    {
        if (!isBackgroundPaused)
        {
            Debug.Log("--- LEAVING GAME ---");
            isBackgroundPaused = true;
            // The scale in force when leaving is kept so that the return can restore it.
            recTimeScale = Time.timeScale;
            Time.timeScale = 0f;
        }
        else
        {
            Debug.Log("--- BACK TO GAME ---");
            isBackgroundPaused = false;
            // If the game was already frozen when leaving, 1.5 is used on return instead of 0,
            // unless the options screen is still open, which stays paused.
            if (!(recTimeScale <= 0f) || levelCompletion && levelCompletion.showOptionsScreen)
            {
                Time.timeScale = recTimeScale;
            }
            else
            {
                Time.timeScale = 1.5f;
            }
        }
    }
}
