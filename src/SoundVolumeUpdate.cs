/*
 * Each frame sets the attached AudioSource volume to the global effects volume times
 * volumeMultiplier, when a source exists.
 */
using System;
using UnityEngine;

[Serializable]
public class SoundVolumeUpdate:MonoBehaviour
{
	public float volumeMultiplier;

	public SoundVolumeUpdate()
	{
		volumeMultiplier = 1f;
	}

	public virtual void Update()
	{
		if(audio)
		{
			audio.volume =
				GameplayInfo.effectsVolume * volumeMultiplier;
		}
	}

	public virtual void Main()
	{
	}
}
