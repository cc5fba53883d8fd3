/*
 * Pages through pet pages on AllMenus. A click starts a latent ButtonFeedback, and after its
 * feedback time Update moves petPage up or down with wrap-around, then broadcasts the new page
 * through the AllMenus hierarchy.
 */
using System;
using UnityEngine;

[Serializable]
public class PetArrow : MonoBehaviour
{
    [HideInInspector]
    public AllMenus allMenus;

    public ArrowDirection arrowDirection;

    private bool isActive;

    private bool waitForAction;

    private float actionTime;

    public PetArrow()
    {
        isActive = true;
    }

    public virtual void OnClicked()
    {
        if (ButtonFeedback.latentAction)
        {
            return;
        }
        if (isActive)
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
            // AllMenus is looked up again on every action, so the hidden field needs no prior
            // assignment.
            allMenus = GameObject.Find("AllMenus").GetComponent<AllMenus>();
            // Outside the MODES state, the delayed click is used up without changing the page.
            if (allMenus.state == MenuState.MODES)
            {
                if (arrowDirection == ArrowDirection.UP)
                {
                    allMenus.petPage++;
                    // Wraps forward: with 3 pages, page 2 goes to 3 and resets to 0. Going
                    // backward, 0 goes to -1 and becomes 2.
                    if (allMenus.petPage >= allMenus.totalPetPages)
                    {
                        allMenus.petPage = 0;
                    }
                }
                else
                {
                    allMenus.petPage--;
                    if (allMenus.petPage < 0)
                    {
                        allMenus.petPage = allMenus.totalPetPages - 1;
                    }
                }
                allMenus.gameObject.BroadcastMessage("UpdatePetPageInfo", allMenus.petPage);
            }
        }
    }
}
