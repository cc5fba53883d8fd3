/*
 * Turns a button press into a Game Center view, opening a score board or the achievements once the
 * press feedback has finished. OnClicked checks the shared latent flag, any open popup and a
 * one-second repeat guard, then adds a ButtonFeedback component and sets actionTime. Update polls
 * real time and runs the chosen action once that time passes. The target field picks rankings or
 * achievements, and for rankings the loaded scene and the AllMenus state pick the board. Each path
 * that opens a view also clears showGameCenterUpdate on the LevelCompletion of the GameInfo
 * object.
 */
using System;
using Boo.Lang;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;


[Serializable()]
public class GameCenterButton : MonoBehaviour
{
    /// <summary>
    /// Reassigned from GameInfo on every click that gets past the latent check, so Update uses the
    /// instance found at the last click.
    /// </summary>
    public LevelCompletion levelCompletion;
    /// <summary>
    /// Looked up only when a ranking action runs on the main menu.
    /// </summary>
    public AllMenus allMenus;
    /// <summary>
    /// Starts at 0, so presses in the first second of real time are ignored too; with lastTouch at
    /// 5.0, a press at 5.8 is dropped and one at 6.1 is accepted.
    /// </summary>
    private float lastTouch;
    public GameCenterTarget target;
    /// <summary>
    /// waitForAction and actionTime form a one-shot timer: OnClicked sets both, and Update clears
    /// both before acting, so each accepted press runs the action once.
    /// </summary>
    private bool waitForAction;
    private float actionTime;

    public virtual void OnClicked ()
    {
        // While any button holds the shared latent action, a press changes nothing here.
        if (ButtonFeedback.latentAction) {
            return;
        }

        levelCompletion = GameObject.Find("GameInfo").GetComponent<LevelCompletion>();
        // Ignores presses within one second of the last accepted one.
        if (!levelCompletion.showPopupMessage && !(Time.realtimeSinceStartup <= lastTouch + 1f)) {
            ButtonFeedback feedback = this.gameObject.AddComponent<ButtonFeedback>();
            feedback.SetLatentAction();
            feedback.expandSizeX = 1.05f;
            feedback.expandSizeY = 1.05f;
            waitForAction = true;
            actionTime = Time.realtimeSinceStartup + feedback.feedbackTime;
            lastTouch = Time.realtimeSinceStartup;
        }

    }

    public virtual void Update ()
    {
        // With a feedbackTime of 0.3 and a press at 10.0, the action runs on the first frame after
        // 10.3.
        if (waitForAction && !(Time.realtimeSinceStartup <= actionTime)) {
            waitForAction = false;
            actionTime = 0f;
            // The action runs after the feedback delay and saves Game Center data before opening
            // any board.
            GameplayInfo gi = GameObject.Find("GameInfo").GetComponent<GameplayInfo>();
            if (target == GameCenterTarget.RANKING) {
                // In any other scene that is not a gameplay level, the timer is used up and
                // nothing opens.
                if (Application.loadedLevelName == "MainMenu") {
                    allMenus = GameObject.Find("AllMenus").GetComponent<AllMenus>();
                    // On the main menu the general board opens from the main or modes screen, and
                    // the high-score board from the level list.
                    if (allMenus.state == MenuState.MAIN || allMenus.state == MenuState.MODES) {
                        UnityEngine.MonoBehaviour.print("ranking geral");
                        gi.saveGameCenter();
                        gi.gameCenterWrapper.showScores();
                        levelCompletion.showGameCenterUpdate = false;
                    }
                    else {
                        // Other menu states open no board.
                        if (allMenus.state == MenuState.LEVELS) {
                            UnityEngine.MonoBehaviour.print("ranking por pet");
                            gi.saveGameCenter();
                            gi.gameCenterWrapper.showScoresByID(GameCenterWrapper.ldbrd_HighScore);
                            levelCompletion.showGameCenterUpdate = false;
                        }

                    }

                }
                else {
                    if (levelCompletion.isGameplayLevel) {
                        UnityEngine.MonoBehaviour.print("ranking da fase");
                        // Level scenes are named by number, and each band of a thousand picks a
                        // difficulty; exact multiples of 1000 and numbers below 1001 stay KIDS.
                        int currentLevel = UnityBuiltins.parseInt(Application.loadedLevelName);
                        // Scene numbers of 6000 or more also keep this default.
                        DifficultyChoice difficulty = DifficultyChoice.KIDS;
                        if (currentLevel > 1000 && currentLevel < 2000) {
                            difficulty = DifficultyChoice.EASY;
                        }
                        else {
                            if (currentLevel > 2000 && currentLevel < 3000) {
                                difficulty = DifficultyChoice.NORMAL;
                            }
                            else {
                                if (currentLevel > 3000 && currentLevel < 4000) {
                                    difficulty = DifficultyChoice.HARD;
                                }
                                else {
                                    if (currentLevel > 4000 && currentLevel < 5000) {
                                        difficulty = DifficultyChoice.VERYHARD;
                                    }
                                    else {
                                        if (currentLevel > 5000 && currentLevel < 6000) {
                                            difficulty = DifficultyChoice.INSANE;
                                        }

                                    }

                                }

                            }

                        }

                        // The difficulty found above does not affect which board opens; the
                        // high-score board is always shown.
                        gi.saveGameCenter();
                        gi.gameCenterWrapper.showScoresByID(GameCenterWrapper.ldbrd_HighScore);
                        levelCompletion.showGameCenterUpdate = false;
                    }

                }

            }
            else {
                // A target that is neither RANKING nor ACHIEVEMENTS only clears the timer.
                if (target == GameCenterTarget.ACHIEVEMENTS) {
                    UnityEngine.MonoBehaviour.print("achievements geral");
                    gi.saveGameCenter();
                    gi.gameCenterWrapper.showAchievements();
                    levelCompletion.showGameCenterUpdate = false;
                }

            }

        }

    }

    public virtual void Main ()
    {
    }
}
