/*
 * Toggles between the media player and the Soundtrack audio on click. If the player is playing, it
 * stops the player and restarts the Soundtrack. Otherwise it starts playback, or opens the picker,
 * and stops the Soundtrack. Clicks are dropped during a popup or within half a second of the last
 * accepted one.
 */
using System;
using UnityEngine;

[Serializable]
public class MusicPlay : MonoBehaviour
{
    private float lastClick;

    public virtual void OnClicked()
    {
        LevelCompletion levelComp = GameObject.Find("GameInfo").GetComponent<LevelCompletion>();
        GameplayInfo gameplayInfo = GameplayInfo.GetInstance();
        AudioSource audioSource = GameObject.Find("Soundtrack").GetComponent<AudioSource>();
        if (!(gameplayInfo.realLastFrameTime <= lastClick + 0.5f) && !levelComp.showPopupMessage)
        {
            if (MediaPlayerBinding.isPlaying())
            {
                print("Media Player: Stop");
                gameplayInfo.isPlayingIPodMusic = false;
                if (MediaPlayerBinding.isPlaying() || MediaPlayerBinding.isiPodMusicPlaying())
                {
                    MediaPlayerBinding.stop();
                }
                (GameObject.Find("Soundtrack").GetComponent(typeof(Soundtrack)) as Soundtrack).audio.Play();
            }
            else
            {
                print("Media Player: Play");
                gameplayInfo.isPlayingIPodMusic = true;
                // An empty playlist has nothing to play, so the picker is shown instead, and
                // isPlayingIPodMusic is still set to true.
                if (MediaPlayerBinding.numberOfItemsInPlaylist() > 0)
                {
                    MediaPlayerBinding.play();
                }
                else
                {
                    MediaPlayerBinding.showMediaPicker();
                }
                (GameObject.Find("Soundtrack").GetComponent(typeof(Soundtrack)) as Soundtrack).audio.Stop();
            }
            lastClick = gameplayInfo.realLastFrameTime;
        }
    }
}
