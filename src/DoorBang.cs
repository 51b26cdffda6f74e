/*
 * When the player enters this trigger, it waits five seconds, plays the door's default animation
 * and retunes this object's AudioSource. After five more seconds it swaps the background audio
 * objects.
 */
using System;
using UnityEngine;

[Serializable]
public class DoorBang : MonoBehaviour
{
	public GameObject door;

	public AudioClip doorbangSound;

	public int timer;

	public GameObject backgroundAudio;

	public GameObject backgroundAudioNew;

	public virtual System.Collections.IEnumerator OnTriggerEnter(Collider Col)
	{
		if (Col.CompareTag("Player"))
		{
			yield return new WaitForSeconds(5);
			door.animation.Play();
			GetComponent<AudioSource>().pitch = 2;
			GetComponent<AudioSource>().panLevel = 0.25f;
			yield return new WaitForSeconds(5);
			backgroundAudioNew.SetActive(true);
			backgroundAudio.SetActive(false);
		}
	}
}
