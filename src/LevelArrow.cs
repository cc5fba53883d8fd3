/*
 * Turns the level-select page forward or back. A click plays press feedback, and once that time
 * passes, Update changes AllMenus.levelPage with wraparound. It then broadcasts the new page to
 * every child of AllMenus. Page changes apply only while the menu state is LEVELS.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;


[Serializable()]
public class LevelArrow : MonoBehaviour
{
    [HideInInspector]
    public AllMenus allMenus;
    public ArrowDirection arrowDirection;
    /// <summary>
    /// Clicks start feedback only while this is true.
    /// </summary>
    private bool isActive = true;
    private bool waitForAction;
    private float actionTime;

    public virtual void OnClicked ()
    {
        if (ButtonFeedback.latentAction) {
            return;
        }

        if (isActive) {
            ButtonFeedback feedback = this.gameObject.AddComponent<ButtonFeedback>();
            feedback.SetLatentAction();
            feedback.expandSizeX = 1.05f;
            feedback.expandSizeY = 1.05f;
            waitForAction = true;
            actionTime = Time.realtimeSinceStartup + feedback.feedbackTime;
        }

    }

    public virtual void Update ()
    {
        // The page wraps at both ends. With 3 pages, UP from page 2 goes to 0 and down from 0 goes
        // to 2.
        if (waitForAction && !(Time.realtimeSinceStartup <= actionTime)) {
            waitForAction = false;
            actionTime = 0f;
            // The menu is looked up when the action fires, overwriting the field each time.
            allMenus = GameObject.Find("AllMenus").GetComponent<AllMenus>();
            if (allMenus.state == MenuState.LEVELS) {
                if (arrowDirection == ArrowDirection.UP) {
                    allMenus.levelPage = allMenus.levelPage + 1;
                    if (allMenus.levelPage >= allMenus.totalLevelPages) {
                        allMenus.levelPage = 0;
                    }

                }
                else {
                    allMenus.levelPage = allMenus.levelPage - 1;
                    if (allMenus.levelPage < 0) {
                        allMenus.levelPage = allMenus.totalLevelPages - 1;
                    }

                }

                allMenus.gameObject.BroadcastMessage("UpdateLevelPageInfo", allMenus.levelPage);
            }

        }

    }

    public virtual void Main ()
    {
    }
}
