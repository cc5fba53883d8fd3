/*
 * Toggles media player shuffle between songs and off on click, keeping repeat-all in both states,
 * with the popup check and half-second throttle of the other music buttons.
 */
using System;
using UnityEngine;

[Serializable]
public class MusicShuffle : MonoBehaviour
{
    private float lastClick;
    /// <summary>
    /// Starts false, so the first accepted click turns shuffle on; the flag is only flipped here
    /// and never read back from the player.
    /// </summary>
    private bool doShuffle;
    
    public virtual void OnClicked()
    {
        LevelCompletion levelComp = GameObject.Find("GameInfo").GetComponent<LevelCompletion>();
        GameplayInfo gameplayInfo = GameplayInfo.GetInstance();
        AudioSource audioSource = GameObject.Find("Soundtrack").GetComponent<AudioSource>();
        if (!(gameplayInfo.realLastFrameTime <= lastClick + 0.5f) && !levelComp.showPopupMessage)
        {
            if (doShuffle)
            {
                MediaPlayerBinding.setRepeatAndShuffle(MusicRepeatMode.All, MusicShuffleMode.Off);
                doShuffle = false;
                print("Media Player: Shuffle Off");
            }
            else
            {
                MediaPlayerBinding.setRepeatAndShuffle(MusicRepeatMode.All, MusicShuffleMode.Songs);
                doShuffle = true;
                print("Media Player: Shuffle All");
            }
            lastClick = gameplayInfo.realLastFrameTime;
        }
    }
}
