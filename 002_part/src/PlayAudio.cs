using System;
using UnityEngine;

[System.Serializable]
public class PlayAudio : MonoBehaviour
{

	public GameObject audioObject;
	public bool schoolUpper;
	public GameObject enemy;
	public GameObject lowerCollider;

	public virtual void OnTriggerEnter(Collider Col)
	{
		// The object disables itself, so the audio plays only once.
		if (Col.CompareTag("Player"))
		{
			audioObject.audio.Play();
			gameObject.SetActive(false);
		}
		// This block is outside the Player check, so any collider entering arms the enemy and
		// lower collider when schoolUpper is set.
		if (schoolUpper)
		{
			enemy.SetActive(true);
			lowerCollider.SetActive(true);
		}
	}

	public virtual void Main()
	{
	}
}
