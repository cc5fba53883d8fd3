/*
 * Shows how many charges of one box transformation the player has and starts the purchase of more.
 * Start waits briefly, then reads the saved count from PlayerPrefs into the digit group. A click
 * is accepted only while the buy-transformations popup is up, and it adds press feedback. Update
 * fires DoGoToBuy once that feedback time has passed. DoGoToBuy hands a product name built from
 * inAppName to AppStoreControl.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Boo.Lang;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;


[Serializable()]
public class BuyConsumableButton : MonoBehaviour
{
    //Name of the In-App purchase to call the Store Control to make the buy process 
    public string inAppName = "Goldy";
    public BoxType targetBoxType;
    public DigitGroup numbers;
    public int chargesLeft;
    private float lastTouch;
    private bool waitForAction;
    private float actionTime;

    public virtual IEnumerator Start ()
    {
        // The wait gives each Digit time to run its own Start, which caches the sprite that
        // SetValue writes to.
        yield return new WaitForSeconds(0.1f);	
        UpdateChargeNumbers();
    }

    public virtual void Update ()
    {
        // This fires on the first frame after actionTime and clears the flag, so each accepted
        // click gives at most one purchase call.
        if (waitForAction && !(Time.realtimeSinceStartup <= actionTime)) {
            waitForAction = false;
            actionTime = 0f;
            this.DoGoToBuy();
        }

    }

    //Buy button behaviour
    public virtual void OnClicked ()
    {
        Debug.Log((((("Clicado! TransformInto" + targetBoxType) + "RingoTransformationPack") + inAppName))); //debug
        // Another button's feedback is still pending, so this click is dropped.
        if (ButtonFeedback.latentAction) {
            return;
        }

        LevelCompletion boardControl = (LevelCompletion)GameObject.Find("GameInfo").GetComponent<LevelCompletion>();
        // A click also needs 0.5 s since the last recorded touch. For example, a touch at 10.0
        // followed by a click at 10.2 is rejected, and because the popup is showing, lastTouch
        // moves to 10.2. Rapid taps therefore keep pushing the lockout forward.
        if (boardControl.showPopupMessage && boardControl.showBuyTransformationsBoard && !(Time.realtimeSinceStartup <= lastTouch + 0.5f)) {
            ButtonFeedback feedback = (ButtonFeedback)this.gameObject.AddComponent<ButtonFeedback>();
            feedback.SetLatentAction();
            feedback.expandSizeX = 1.02f;
            feedback.expandSizeY = 1.03f;
            waitForAction = true;
            // realtimeSinceStartup ignores Time.timeScale, so the delay still passes while the
            // game is paused.
            actionTime = Time.realtimeSinceStartup + feedback.feedbackTime;
            lastTouch = Time.realtimeSinceStartup;
        }
        else {
            if (boardControl.showPopupMessage) {
                lastTouch = Time.realtimeSinceStartup;
            }
        }

    }

    //Call the buy request
    public virtual void DoGoToBuy ()
    {
        Debug.Log(("DoGoToBuy: PetItOut.TransformInto" + targetBoxType)); //debug
        AppStoreControl.GetInstance().StartPurchaseProccess((("RingoTransformationPack" + inAppName)), 1);
    }

    //Update the charges of this boost
    public virtual void UpdateChargeNumbers ()
    {
        // A key that was never saved reads as 0. The key is "TransformInto" followed by the enum
        // name.
        chargesLeft = PlayerPrefs.GetInt((("TransformInto" + targetBoxType)), 0);
        // Only the display is capped. A stored 150 shows as 99, while chargesLeft keeps 150.
        if (chargesLeft > 99) {
            numbers.SetValue(99f);
        }
        else {
            numbers.SetValue((float)chargesLeft);
        }

    }

    public virtual void Main ()
    {
    }
}
