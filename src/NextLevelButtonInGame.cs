using Boo.Lang.Runtime;
using System;
using UnityEngine;

[Serializable]
public class NextLevelButtonInGame : MonoBehaviour
{
    public LevelCompletion levelCompletion;

    private bool clicked;

    private bool waitForAction;

    private float actionTime;
    
    public virtual void OnClicked()
    {
        // While any button feedback animation is pending, all latent-action buttons ignore taps.
        if (ButtonFeedback.latentAction)
        {
            return;
        }
        levelCompletion = GameObject.Find("GameInfo").GetComponent<LevelCompletion>();
        // clicked blocks repeats until a new level loads; the button only acts on the results
        // screen of a gameplay level.
        if (!clicked && !levelCompletion.showPopupMessage && levelCompletion.isGameplayLevel && levelCompletion.showResultsScreen)
        {
            clicked = true;
            transform.parent.parent.parent.BroadcastMessage("OnClickButtonNext");
            GameplayInfo gameplayInfo = GameplayInfo.GetInstance();
            gameplayInfo.audio.volume = GameplayInfo.effectsVolume;
            gameplayInfo.audio.PlayOneShot(gameplayInfo.confirmSound);
            ButtonFeedback buttonFeedback = gameObject.AddComponent<ButtonFeedback>();
            buttonFeedback.SetLatentAction();
            buttonFeedback.expandSizeX = 1.05f;
            buttonFeedback.expandSizeY = 1.05f;
            waitForAction = true;
            // The level change is deferred to Update until the feedback animation has had its full
            // feedbackTime.
            actionTime = Time.realtimeSinceStartup + buttonFeedback.feedbackTime;
        }
    }

    public virtual void Update()
    {
        // Strictly after actionTime, using real time so it still fires when timeScale is 0.
        if (waitForAction && !(Time.realtimeSinceStartup <= actionTime))
        {
            waitForAction = false;
            actionTime = 0f;
            GameplayInfo gameplayInfo = GameplayInfo.GetInstance();
            if (WChallenge.isChallenge)
            {
                WChallenge.GetInstance().LevelFinished();
            }
            else
            {
                // When the target is already BubbleOpenning, the next-level name is left as it
                // was.
                if (GameplayInfo.GetInstance().targetLevelToLoad != "BubbleOpenning")
                {
                    int num = global::UnityScript.Lang.UnityBuiltins.parseInt(Application.loadedLevelName);
                    string text = string.Empty;
                    // Level names are numbers in blocks of 1000 per tier. For 1007: i is 1, giving
                    // "10" then "0" since 7 < 9, then 8, so "1008". Exact multiples of 1000 match
                    // no block and leave text empty.
                    for (int i = 0; i <= 11; i++)
                    {
                        if (!(num > i * 1000) || !(num < (i + 1) * 1000))
                        {
                            continue;
                        }
                        text = RuntimeServices.op_Addition(RuntimeServices.op_Addition(string.Empty, i), "0");
                        if (num - i * 1000 < 9)
                        {
                            text = RuntimeServices.op_Addition(text, "0");
                        }
                        text = RuntimeServices.op_Addition(text, num - i * 1000 + 1);
                        // These level numbers end a tier, so the result goes to the main menu
                        // instead.
                        if (num == 12 || num == 1018 || num == 2018 || num == 3018 || num == 4006 || num == 5000)
                        {
                            text = "MainMenu";
                        }
                    }
                
                    GameObject.Find("GameInfo").GetComponent<GameplayInfo>().modeReplay = false;
                    GameObject.Find("GameInfo").GetComponent<GameplayInfo>().targetLevelToLoad = text;
                }
                levelCompletion.showOptionsScreen = false;
                int num2 = global::UnityScript.Lang.UnityBuiltins.parseInt(Application.loadedLevelName);
                int num3;
                // Strips whole thousands, e.g. 2015 becomes 15, giving the level number within its
                // tier.
                for (num3 = num2; num3 > 999; num3 -= 1000)
                {
                }
                // Exact multiples of 1000 above 0 match no branch, leaving the difficulty
                // unchanged.
                if (num2 < 1000)
                {
                    gameplayInfo.mainMenuInfo.difficultyChoice = DifficultyChoice.KIDS;
                }
                else if (num2 > 1000 && num2 < 2000)
                {
                    gameplayInfo.mainMenuInfo.difficultyChoice = DifficultyChoice.EASY;
                }
                else if (num2 > 2000 && num2 < 3000)
                {
                    gameplayInfo.mainMenuInfo.difficultyChoice = DifficultyChoice.NORMAL;
                }
                else if (num2 > 3000 && num2 < 4000)
                {
                    gameplayInfo.mainMenuInfo.difficultyChoice = DifficultyChoice.HARD;
                }
                else if (num2 > 4000 && num2 < 5000)
                {
                    gameplayInfo.mainMenuInfo.difficultyChoice = DifficultyChoice.VERYHARD;
                }
                else if (num2 > 5000 && num2 < 6000)
                {
                    gameplayInfo.mainMenuInfo.difficultyChoice = DifficultyChoice.INSANE;
                }
                gameplayInfo.lastPlayedLevelNumber = num3;
                // Always goes through the Loading scene, which reads targetLevelToLoad.
                Application.LoadLevel("Loading");
            }
        }
    }
    
    /// <summary>
    /// Re-arms the button for the next results screen.
    /// </summary>
    public virtual void OnLevelWasLoaded()
    {
        clicked = false;
    }
}
