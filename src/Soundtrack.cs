/*
 * Keeps a single music object across scene loads and hands playback between its AudioSource and
 * MediaPlayerBinding. Start compares clips with any existing object named Soundtrack: if the clip
 * matches, the newcomer is destroyed; if it differs, the newcomer replaces the old one. Update
 * applies the music volume every frame. At most once per delaySwitch seconds of real time, it
 * stops the clip when the media player is playing, or resumes the clip when neither is playing.
 * Each outcome is mirrored into gameplayInfo.isPlayingIPodMusic.
 */
using System;
using UnityEngine;

[Serializable]
public class Soundtrack:MonoBehaviour
{
	public bool dontDestroyOnLoad;
	public GameplayInfo gameplayInfo;
	private float lastSwitch;
	private float delaySwitch;

	public Soundtrack()
	{
		delaySwitch = 1f;
	}

	public virtual void Start()
	{
		// The temporary name stops the Find below from returning this object itself.
		name = "TempSoundtrack";
		gameplayInfo = GameplayInfo.GetInstance();
		GameObject oldSoundtrack =
			GameObject.Find("Soundtrack");
		if(oldSoundtrack != null)
		{
			string firstSoundName =
				((AudioSource)oldSoundtrack.GetComponent(typeof(AudioSource))).clip.name;
			string secondSoundName =
				audio.clip.name;
			if(firstSoundName == secondSoundName)
			{
				Destroy(gameObject);
			}
			else
			{
				Destroy(oldSoundtrack);
				name = "Soundtrack";
				DontDestroyOnLoad(gameObject);
			}
		}
		else
		{
			name = "Soundtrack";
			if(dontDestroyOnLoad)
			{
				DontDestroyOnLoad(this);
			}
		}
		if(!MediaPlayerBinding.isPlaying()
			&& !MediaPlayerBinding.isiPodMusicPlaying())
		{
			audio.Play();
			if(gameplayInfo)
			{
				gameplayInfo.isPlayingIPodMusic =
					false;
			}
		}
		else if(gameplayInfo)
		{
			gameplayInfo.isPlayingIPodMusic =
				true;
		}
	}

	public virtual void Update()
	{
		audio.volume =
			GameplayInfo.musicVolume;
		// Real time keeps this check running even when timeScale is zero.
		if(Time.realtimeSinceStartup > lastSwitch + delaySwitch)
		{
			if(audio.isPlaying)
			{
				if(MediaPlayerBinding.isPlaying()
					|| MediaPlayerBinding.isiPodMusicPlaying())
				{
					audio.Stop();
					MediaPlayerBinding.play();
					MediaPlayerBinding.setRepeatAndShuffle(MusicRepeatMode.All, MusicShuffleMode.Off);
					if(gameplayInfo)
					{
						gameplayInfo.isPlayingIPodMusic =
							true;
					}
				}
			}
			else if(!audio.isPlaying && !MediaPlayerBinding.isPlaying() && !MediaPlayerBinding.isiPodMusicPlaying())
			{
				audio.Play();
				MediaPlayerBinding.pause();
				if(gameplayInfo)
				{
					gameplayInfo.isPlayingIPodMusic =
						false;
				}
			}
			lastSwitch =
				Time.realtimeSinceStartup;
		}
	}

	public virtual void Main()
	{
	}
}
