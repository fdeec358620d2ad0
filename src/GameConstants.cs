/*
 * Holds static level and excavator settings shared through the class, plus a helper that attaches
 * a configured audio source.
 */
using System;
using UnityEngine;

	[Serializable]
	public class GameConstants
	{
		[NonSerialized]
		public static int ExcavatorNo;

		[NonSerialized]
		public static float LevelTime;

		[NonSerialized]
		public static int LevelNo;

		[NonSerialized]
		public static int LevelLockFrom;

		public virtual void ResetAll()
		{
			PlayerPrefs.SetInt("FirstTime", 0);
		}

		public static AudioSource CreateAudioSource(AudioClip clip, GameObject gameObject)
		{
			// Each call adds a new component, so repeated calls on one object add more sources.
			// Playback stays stopped until started.
			AudioSource audioSource = gameObject.AddComponent<AudioSource>();
			audioSource.clip = clip;
			audioSource.playOnAwake = false;
			audioSource.loop = false;
			audioSource.rolloffMode = AudioRolloffMode.Linear;
			audioSource.Stop();
			return audioSource;
		}
	}
