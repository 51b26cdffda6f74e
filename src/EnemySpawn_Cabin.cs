/*
 * On the player's entry, activates the enemy, plays this object's AudioSource, turns on
 * shockCollider2 and deactivates this trigger.
 */
using System;
using UnityEngine;

[Serializable]
public class EnemySpawn_Cabin : MonoBehaviour
{
	public GameObject enemy;

	public GameObject shockCollider2;

	public AudioClip shockSound;

	public virtual void OnTriggerEnter(Collider Col)
	{
		if (Col.tag == "Player")
		{
			enemy.SetActive(true);
			GetComponent<AudioSource>().Play();
			shockCollider2.SetActive(true);
			this.gameObject.SetActive(false);
		}
	}
}
