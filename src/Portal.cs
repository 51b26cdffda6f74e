/*
 * When the player enters the trigger, the idle particles stop and the teleport effect plays. The
 * sound plays after three seconds, and the player moves to destination one second later. Leaving
 * the trigger restores the idle particles.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class Portal : MonoBehaviour
{
	public Transform destination;

	public ParticleSystem normalParticle1;

	public ParticleSystem normalParticle2;

	public ParticleSystem teleportParticle;

	public AudioClip teleportSound;

	public void Start()
	{
		teleportParticle.Stop();
	}

	public IEnumerator OnTriggerEnter(Collider other)
	{
		if (other.tag == "Player")
		{
			normalParticle1.Stop();
			normalParticle2.Stop();
			teleportParticle.Play();
			yield return new WaitForSeconds(3f);
			// Needs an AudioSource on this object.
			GetComponent<AudioSource>().PlayOneShot(teleportSound);
			yield return new WaitForSeconds(1f);
			// Runs even if the player left during the wait, because exiting does not stop this
			// coroutine.
			other.transform.position = destination.position;
		}
		yield break;
	}

	/// <summary>
	/// Runs for any collider leaving, not only the player.
	/// </summary>
	public void OnTriggerExit(Collider other)
	{
		normalParticle1.Play();
		normalParticle2.Play();
		teleportParticle.Stop();
	}
}
