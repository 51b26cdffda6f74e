/*
 * Plays the dryer or toilet clip on this object's AudioSource; a call made while any clip is still
 * playing is ignored rather than restarting it.
 */
using System;
using UnityEngine;

[System.Serializable]
public class PlaySound : MonoBehaviour
{

	public AudioClip sound;
	public AudioClip dryerSound;

	public virtual void HandDryer()
	{
		if (!audio.isPlaying)
		{
			audio.clip = dryerSound;
			audio.Play();
		}
	}

	public virtual void FlushToilet()
	{
		if (!audio.isPlaying)
		{
			audio.clip = sound;
			audio.Play();
		}
	}
}
