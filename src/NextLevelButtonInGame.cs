/*
 * On the results screen, a click plays a confirm sound, sends OnClickButtonNext to the ancestor
 * three levels up, and adds a ButtonFeedback set as a latent action. Update then waits out the
 * feedback time in real time before acting. After that delay it either reports the finish to a
 * running challenge, or computes the next level name, records difficulty and the level within its
 * tier in GameplayInfo, and loads the Loading scene. The clicked flag blocks further clicks until
 * the next level load.
 */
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
        // While ButtonFeedback.latentAction is set, clicks on this button are ignored.
        if (ButtonFeedback.latentAction)
        {
            return;
        }
        levelCompletion = GameObject.Find("GameInfo").GetComponent<LevelCompletion>();
        // clicked stays true until OnLevelWasLoaded, so only one click per level passes this
        // check.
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
            // Real time is used so the delay still elapses when Time.timeScale is 0.
            actionTime = Time.realtimeSinceStartup + buttonFeedback.feedbackTime;
        }
    }

    public virtual void Update()
    {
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
                // When the target is BubbleOpenning, the next-level calculation is skipped and
                // that target is left as it is.
                if (GameplayInfo.GetInstance().targetLevelToLoad != "BubbleOpenning")
                {
                    int levelNumber = global::UnityScript.Lang.UnityBuiltins.parseInt(Application.loadedLevelName);
                    string nextLevel = string.Empty;
                    // Level names are numbers in blocks of 1000 per tier. For 1007: i is 1, giving
                    // "10" then "0" since 7 < 9, then 8, so "1008". Exact multiples of 1000 match
                    // no block and leave nextLevel empty.
                    for (int i = 0; i <= 11; i++)
                    {
                        if (!(levelNumber > i * 1000) || !(levelNumber < (i + 1) * 1000))
                        {
                            continue;
                        }
                        nextLevel = RuntimeServices.op_Addition(RuntimeServices.op_Addition(string.Empty, i), "0");
                        // The extra zero pads offsets below 9 to two digits, while offset 9 needs
                        // none: 1009 gives "10" plus "10", which is "1010".
                        if (levelNumber - i * 1000 < 9)
                        {
                            nextLevel = RuntimeServices.op_Addition(nextLevel, "0");
                        }
                        nextLevel = RuntimeServices.op_Addition(nextLevel, levelNumber - i * 1000 + 1);
                        // For these level numbers the target becomes MainMenu instead of the
                        // computed name.
                        if (levelNumber == 12 || levelNumber == 1018 || levelNumber == 2018 || levelNumber == 3018 || levelNumber == 4006 || levelNumber == 5000)
                        {
                            nextLevel = "MainMenu";
                        }
                    }
                
                    // modeReplay is cleared and the computed name becomes the load target before
                    // the Loading scene is loaded below.
                    GameObject.Find("GameInfo").GetComponent<GameplayInfo>().modeReplay = false;
                    GameObject.Find("GameInfo").GetComponent<GameplayInfo>().targetLevelToLoad = nextLevel;
                }
                levelCompletion.showOptionsScreen = false;
                int loadedLevelNumber = global::UnityScript.Lang.UnityBuiltins.parseInt(Application.loadedLevelName);
                int levelInTier;
                // Strips whole thousands to get the level within its tier, so 3015 becomes 15.
                // Numbers up to 999 pass through unchanged.
                for (levelInTier = loadedLevelNumber; levelInTier > 999; levelInTier -= 1000)
                {
                }
                // Each tier sets a difficulty, but exact multiples such as 2000 match no branch
                // and leave the previous choice in place.
                if (loadedLevelNumber < 1000)
                {
                    gameplayInfo.mainMenuInfo.difficultyChoice = DifficultyChoice.KIDS;
                }
                else if (loadedLevelNumber > 1000 && loadedLevelNumber < 2000)
                {
                    gameplayInfo.mainMenuInfo.difficultyChoice = DifficultyChoice.EASY;
                }
                else if (loadedLevelNumber > 2000 && loadedLevelNumber < 3000)
                {
                    gameplayInfo.mainMenuInfo.difficultyChoice = DifficultyChoice.NORMAL;
                }
                else if (loadedLevelNumber > 3000 && loadedLevelNumber < 4000)
                {
                    gameplayInfo.mainMenuInfo.difficultyChoice = DifficultyChoice.HARD;
                }
                else if (loadedLevelNumber > 4000 && loadedLevelNumber < 5000)
                {
                    gameplayInfo.mainMenuInfo.difficultyChoice = DifficultyChoice.VERYHARD;
                }
                else if (loadedLevelNumber > 5000 && loadedLevelNumber < 6000)
                {
                    gameplayInfo.mainMenuInfo.difficultyChoice = DifficultyChoice.INSANE;
                }
                gameplayInfo.lastPlayedLevelNumber = levelInTier;
                Application.LoadLevel("Loading");
            }
        }
    }
    
    /// <summary>
    /// Resetting clicked re-enables the button after each scene load.
    /// </summary>
    public virtual void OnLevelWasLoaded()
    {
        clicked = false;
    }
}
