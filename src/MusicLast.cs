/*
 * Steps the media player back one item on click, unless a popup message is showing or the last
 * accepted click was too recent.
 */
using System;
using UnityEngine;

[Serializable]
public class MusicLast : MonoBehaviour
{
    /// <summary>
    /// Starts at 0, so the first click passes only once realLastFrameTime exceeds 0.5.
    /// </summary>
    private float lastClick;
    
    public virtual void OnClicked()
    {
        LevelCompletion levelCompletion = GameObject.Find("GameInfo").GetComponent<LevelCompletion>();
        GameplayInfo gameplayInfo = GameplayInfo.GetInstance();
        AudioSource audioSource = GameObject.Find("Soundtrack").GetComponent<AudioSource>();
        if (!(gameplayInfo.realLastFrameTime <= lastClick + 0.5f) && !levelCompletion.showPopupMessage)
        {
            MediaPlayerBinding.skipToPreviousItem();
            print("Media Player: Previous");
            lastClick = gameplayInfo.realLastFrameTime;
        }
    }
}
