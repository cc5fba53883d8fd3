// Stand-in for the device music player plug-in (no sound): a playlist, empty unless a test adds songs, with play/pause/stop, skip, shuffle and repeat state;
// the device's own music app may be playing too (isiPodMusicPlaying), and the plug-in's play, pause and stop take the device's player over from it.
using System.Collections.Generic;
using UnityEngine;

public enum MusicRepeatMode { None, All }
public enum MusicShuffleMode { Off, Songs }

public static class MediaPlayerBinding
{
	public enum State { Stopped, Playing, Paused }
	public static readonly List<string> playlist = new List<string>();
	public static State state;
	public static int currentIndex;
	public static MusicRepeatMode repeatMode;
	public static MusicShuffleMode shuffleMode;
	static readonly List<int> order = new List<int>(); // play order of the playlist's indices
	static int position;
	static readonly System.Random shuffler = new System.Random(1);
	static bool musicAppPlaying;

	// Test hook only: stands for songs the user picked.
	public static void TestAddToPlaylist(params string[] songs)
	{
		playlist.AddRange(songs);
		Reorder();
	}

	// Test hook only: stands for the user starting or stopping a song in the device's music app.
	public static void TestSetMusicAppPlaying(bool playing) { musicAppPlaying = playing; }

	// Test hook only: a fresh device, nothing picked or playing.
	public static void TestReset()
	{
		playlist.Clear();
		order.Clear();
		state = State.Stopped;
		currentIndex = position = 0;
		repeatMode = MusicRepeatMode.None;
		shuffleMode = MusicShuffleMode.Off;
		musicAppPlaying = false;
	}

	public static bool isPlaying() { return state == State.Playing; }
	public static bool isiPodMusicPlaying() { return state == State.Playing || musicAppPlaying; }
	public static int numberOfItemsInPlaylist() { return playlist.Count; }
	public static void showMediaPicker() { Debug.Log("MediaPlayer: media picker shown"); }

	public static void play()
	{
		if (playlist.Count == 0)
		{
			Debug.Log("MediaPlayer: the playlist is empty, nothing plays");
			return;
		}
		state = State.Playing;
		musicAppPlaying = false;
		Debug.Log("MediaPlayer: playing " + playlist[currentIndex]);
	}

	public static void pause()
	{
		if (state == State.Playing) state = State.Paused;
		musicAppPlaying = false;
		Debug.Log("MediaPlayer: paused");
	}

	public static void stop()
	{
		state = State.Stopped;
		musicAppPlaying = false;
		Debug.Log("MediaPlayer: stopped");
	}

	public static void skipToNextItem() { Skip(1); }

	public static void skipToPreviousItem() { Skip(-1); }

	// Past either end: wraps with repeat All; otherwise the first song stays, and after the last one it stops.
	static void Skip(int step)
	{
		if (order.Count == 0) return;
		int p = position + step;
		if (p < 0 || p >= order.Count)
		{
			if (repeatMode != MusicRepeatMode.All)
			{
				if (step > 0) stop();
				return;
			}
			p = (p + order.Count) % order.Count;
		}
		position = p;
		currentIndex = order[p];
		Debug.Log("MediaPlayer: now at " + playlist[currentIndex]);
	}

	public static void setRepeatAndShuffle(MusicRepeatMode repeat, MusicShuffleMode shuffle)
	{
		repeatMode = repeat;
		bool reshuffle = shuffle != shuffleMode;
		shuffleMode = shuffle;
		if (reshuffle) Reorder();
		Debug.Log("MediaPlayer: repeat " + repeat + ", shuffle " + shuffle);
	}

	// In order, or with shuffle the current song first and the others in a random order.
	static void Reorder()
	{
		order.Clear();
		for (int i = 0; i < playlist.Count; i++) order.Add(i);
		position = currentIndex;
		if (shuffleMode != MusicShuffleMode.Songs || order.Count == 0) return;
		order.RemoveAt(currentIndex);
		for (int i = order.Count - 1; i > 0; i--)
		{
			int j = shuffler.Next(i + 1);
			(order[i], order[j]) = (order[j], order[i]);
		}
		order.Insert(0, currentIndex);
		position = 0;
	}
}
