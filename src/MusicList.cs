/*
 * Opens the media picker on click, unless a popup message is showing or less than half a second
 * has passed since the last accepted click.
 */
using System;
using UnityEngine;

[Serializable]
public class MusicList : MonoBehaviour
{
    private float lastClick;

    public virtual void OnClicked()
    {
        LevelCompletion levelCompletion = GameObject.Find("GameInfo").GetComponent<LevelCompletion>();
        GameplayInfo gameplayInfo = GameplayInfo.GetInstance();
        AudioSource audioSource = GameObject.Find("Soundtrack").GetComponent<AudioSource>();
        if (!(gameplayInfo.realLastFrameTime <= lastClick + 0.5f) && !levelCompletion.showPopupMessage)
        {
            print("Media Player: Show Picker");
            MediaPlayerBinding.showMediaPicker();
            // Only accepted clicks restart the half-second window; rejected clicks leave lastClick
            // unchanged.
            lastClick = gameplayInfo.realLastFrameTime;
        }
    }
}
