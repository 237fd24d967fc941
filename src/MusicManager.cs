/*
 * Drives the persistent music player from each scene. Start either shuts the player off for scenes
 * without music or switches it to newMusic. Update then mutes or unmutes it, following
 * ControlBasics.musicOnOff, where 1 plays and 2 mutes.
 */
using System;
using UnityEngine;

public class MusicManager : MonoBehaviour
{
	public AudioClip newMusic;
	private GameObject go;

	public bool hasMusic = true;

	void Update()
	{
		if (ControlBasics.musicOnOff == 1 && go != null)
		{
			go.audio.mute = false;
		}

		if (ControlBasics.musicOnOff == 2 && go != null)
		{
			go.audio.mute = true;
		}
	}

	void Start()
	{
		MusicPlayerSingleton playerSingleton = MusicPlayerSingleton.GetInstance();
		if (playerSingleton == null)
		{
			UnityEngine.Debug.LogWarning("Music Player Singleton not found");
			return;
		}
		go = playerSingleton.gameObject;
		if (!hasMusic)
		{
			go.audio.Stop();
			go.audio.clip = null;
			go.audio.enabled = false;
			go.active = false;
			return;
		}

		if (newMusic == null)
		{
			UnityEngine.Debug.LogWarning("No music found!");
			return;
		}
		AudioClip currentMusic = go.audio.clip;
		if (!hasMusic)
		{
			go.audio.Stop();
			go.audio.clip = null;
			go.audio.enabled = false;
			go.active = false;
			return;
		}

		go.active = true;
		// When the same clip is already set, playback continues across the scene change without
		// restarting.
		if (currentMusic == null || !currentMusic.Equals(newMusic))
		{
			go.audio.clip = newMusic;
			go.audio.enabled = true;
			go.audio.Play();
		}
	}
}
