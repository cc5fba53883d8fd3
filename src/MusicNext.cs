/*
 * Skips the media player to the next item on click, with the same popup check and half-second
 * click throttle as the other music buttons.
 */
using System;
using UnityEngine;

[Serializable]
public class MusicNext : MonoBehaviour
{
    private float lastClick;
    
    public virtual void OnClicked()
    {
        LevelCompletion levelCompletion = GameObject.Find("GameInfo").GetComponent<LevelCompletion>();
        GameplayInfo gameplayInfo = GameplayInfo.GetInstance();
        AudioSource audioSource = GameObject.Find("Soundtrack").GetComponent<AudioSource>();
        // A click at exactly lastClick + 0.5 is still rejected, because the time must be strictly
        // greater.
        if (!(gameplayInfo.realLastFrameTime <= lastClick + 0.5f) && !levelCompletion.showPopupMessage)
        {
            MediaPlayerBinding.skipToNextItem();
            print("Media Player: Next");
            lastClick = gameplayInfo.realLastFrameTime;
        }
    }
}
