using BubbleFly;
using UnityEngine;
using Xunit;

// Options (the volume and speed bars, mute), pause and resume in a level, the game's track and the device's music.
public class OptionsTests
{
	static void Menu()
	{
		Game.MainMenu();
		Program.Tap("SplashScreen");
		Engine.Run(1.5f);
	}

	// A UI point (x, y) is at pixel (480+64x, 320+64y); a drag that stays put is a tap there.
	static void TapAt(float x, float y) { Program.Drag(480 + 64 * x, 320 + 64 * y, 480 + 64 * x, 320 + 64 * y); }

	[Fact]
	public void ATapOnTheMusicBarSetsTheVolumeAndALevelKeepsIt()
	{
		Menu();
		Program.Tap("OptionsButton");
		Engine.Run(1.5f);
		TapAt(-1.8f, 2.5f);  // a quarter along the music bar
		TapAt(3.6f, 1f);     // the far end of the effects bar
		Assert.Equal(0.25f, GameplayInfo.musicVolume);
		Assert.Equal(-0.225f, PlayerPrefs.GetFloat("PetItOut.musicVolume.x"), 3);
		Application.LoadLevel("0002");
		Engine.Run(1);
		Assert.Equal(0.25f, GameplayInfo.musicVolume);
		Assert.Equal(1f, GameplayInfo.effectsVolume);
		Assert.Equal(0.25f, Game.Find<AudioSource>("Soundtrack").volume);
		Assert.Equal(0.8f, Game.Find<AudioSource>("Ambience").volume);
	}

	[Fact]
	public void MuteThenUnmuteSavesEachBarUnderItsOwnKey()
	{
		Menu();
		// With both bars in place each key gets the same x from either bar: the music bars alone show the key.
		foreach (ValueSlider s in Object.FindObjectsOfType(typeof(ValueSlider)))
			if (s.sliderBarTarget == SlideBarTarget.EFFECTS) Object.Destroy(s.gameObject);
		PlayerPrefs.SetFloat("PetItOut.effectsVolume.x", 0.45f);
		Program.Tap("SoundButton");
		Assert.Equal(0f, GameplayInfo.musicVolume);
		Assert.Equal(0f, GameplayInfo.effectsVolume);
		Assert.Equal(-0.45f, PlayerPrefs.GetFloat("PetItOut.musicVolume.x"));
		Assert.Equal(0.45f, PlayerPrefs.GetFloat("PetItOut.effectsVolume.x"));
		Engine.Run(0.5f);
		Program.Tap("SoundButton");
		Assert.Equal(0.5f, GameplayInfo.musicVolume);
		Assert.Equal(0f, PlayerPrefs.GetFloat("PetItOut.musicVolume.x"));

		Program.Tap("SoundButtonInGame");
		Assert.True(Game.Find<AudioSource>("Soundtrack").mute);
		Assert.True(Game.Find<AudioSource>("GameInfo").mute);
	}

	[Fact]
	public void PauseStopsGameTimeAndPlayResumesAtTheSpeedSetMeanwhile()
	{
		Game.Load("0002");
		Engine.Run(1);
		Assert.Equal(1.5f, Time.timeScale);
		Program.Tap("PauseGameButton");
		LevelCompletion lc = Game.Find<LevelCompletion>("GameInfo");
		Assert.True(lc.showOptionsScreen);
		float t = Time.time;
		Engine.Run(1);
		Assert.Equal(t, Time.time);
		TapAt(-1.8f, -0.5f);  // the speed bar a quarter along: 0.5 + 0.25 * 2
		Assert.Equal(0f, Time.timeScale);
		PauseGameButton pause = Game.Find<PauseGameButton>("PauseGameButton");
		pause.SendMessage("OnApplicationPause");   // to the background and back: still paused
		pause.SendMessage("OnApplicationPause");
		Assert.Equal(0f, Time.timeScale);
		Program.Tap("PlayButtonInGame");
		Engine.Run(1);
		Assert.False(lc.showOptionsScreen);
		Assert.Equal(1f, GameplayInfo.gameTimeScale);
		Assert.Equal(1f, Time.timeScale);
	}

	[Fact]
	public void TheGameTrackGivesWayToTheDevicesMusicAndComesBackWhenItStops()
	{
		Game.Load("Loading");
		MediaPlayerBinding.TestSetMusicAppPlaying(true);
		Application.LoadLevel("Preloader");
		Engine.Run(0.1f);
		Soundtrack track = Game.Find<Soundtrack>("Soundtrack");
		Assert.False(track.audio.isPlaying);
		Assert.True(GameplayInfo.GetInstance().isPlayingIPodMusic);
		Game.RunUntil("MainMenu");
		Assert.Same(track, Game.Find<Soundtrack>("Soundtrack"));

		MediaPlayerBinding.TestSetMusicAppPlaying(false);
		Engine.Run(1.5f);
		Assert.True(track.audio.isPlaying);
		Assert.False(GameplayInfo.GetInstance().isPlayingIPodMusic);

		MediaPlayerBinding.TestSetMusicAppPlaying(true);
		Engine.Run(1.5f);
		Assert.False(track.audio.isPlaying);
		Assert.True(GameplayInfo.GetInstance().isPlayingIPodMusic);
		Assert.Equal(MusicRepeatMode.All, MediaPlayerBinding.repeatMode);
	}

	[Fact]
	public void TheMusicButtonsDriveTheDevicesPlayerOneTapAtATimeAndNotUnderAPopup()
	{
		Menu();
		MediaPlayerBinding.TestAddToPlaylist("Song A", "Song B", "Song C");
		AudioSource track = Game.Find<AudioSource>("Soundtrack");
		Program.Tap("MusicPlay");
		Assert.True(MediaPlayerBinding.isPlaying());
		Assert.False(track.isPlaying);
		Program.Tap("MusicNext");
		Program.Tap("MusicNext");  // within half a second: ignored
		Assert.Equal(1, MediaPlayerBinding.currentIndex);
		Engine.Run(0.5f);
		Program.Tap("MusicNext");
		Program.Tap("MusicLast");
		Assert.Equal(1, MediaPlayerBinding.currentIndex);
		Program.Tap("MusicShuffle");
		Assert.Equal(MusicShuffleMode.Songs, MediaPlayerBinding.shuffleMode);
		Engine.Run(0.5f);
		Program.Tap("MusicPlay");
		Assert.False(MediaPlayerBinding.isPlaying());
		Assert.True(track.isPlaying);
		Assert.False(GameplayInfo.GetInstance().isPlayingIPodMusic);

		Program.Tap("ResetButton");
		Engine.Run(1);
		Assert.True(Game.Find<LevelCompletion>("GameInfo").showPopupMessage);
		Program.Tap("MusicShuffle");
		Assert.Equal(MusicShuffleMode.Songs, MediaPlayerBinding.shuffleMode);
	}
}
