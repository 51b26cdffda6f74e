/*
 * On the player's entry, closes both lift doors, plays doorSound three seconds later, and
 * deactivates its own object after five more seconds so the sequence ends there.
 */
using System;
using UnityEngine;

[Serializable]
public class ElevatorDoorClose : MonoBehaviour
{
	public GameObject door1;

	public GameObject door2;

	public AudioClip doorSound;

	public GameObject liftDoorCol;

	public virtual System.Collections.IEnumerator OnTriggerEnter(Collider Col)
	{
		if (Col.CompareTag("Player"))
		{
			// liftDoorCol is optional; an unassigned reference is skipped.
			if (liftDoorCol)
			{
				liftDoorCol.SetActive(false);
			}
			door1.animation.Play("LiftDoorClose1");
			door2.animation.Play("LiftDoorClose2");
			yield return new WaitForSeconds(3);
			GetComponent<AudioSource>().clip = doorSound;
			GetComponent<AudioSource>().Play();
			yield return new WaitForSeconds(5);
			this.gameObject.SetActive(false);
		}
	}
}
