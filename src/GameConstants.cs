/*
 * Global state shared by the scripts: the current level number that decides which objects survive,
 * a start-time value, and a factory for one-shot audio sources.
 */
using UnityEngine;
public static class GameConstants{

public static int levelNo;
 public static int GameStartTime=12;

	public static void Reset(){}

	/// <summary>
	/// Adds a new AudioSource on each call, set silent, non-looping and with linear rolloff.
	/// </summary>
	public static AudioSource CreateAudioSource(AudioClip clip, GameObject gameObject) {
	        var audioSource = gameObject.AddComponent<AudioSource>();
	        audioSource.clip = clip;
	        audioSource.playOnAwake = false;
	        audioSource.loop = false;
	        audioSource.rolloffMode = AudioRolloffMode.Linear;
	        audioSource.Stop();
	        return audioSource;
	    }
    }
