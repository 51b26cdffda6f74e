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
		// Only the player arms the enemy and lower collider, and only when schoolUpper is set.
		if (schoolUpper && Col.CompareTag("Player"))
		{
			enemy.SetActive(true);
			lowerCollider.SetActive(true);
		}
	}
}
