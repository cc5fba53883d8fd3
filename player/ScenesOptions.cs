// The options' part of a level: an ambient sound source whose volume follows the effects bar (SoundVolumeUpdate).
using UnityEngine;

public static partial class Scenes
{
	static void LevelSounds()
	{
		var ambience = new GameObject("Ambience");
		ambience.AddComponent<AudioSource>();
		Add<SoundVolumeUpdate>(ambience).volumeMultiplier = 0.8f;
	}
}
