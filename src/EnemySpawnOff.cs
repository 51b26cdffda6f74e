/*
 * When the player enters, deactivates the enemy and then this trigger so it fires once.
 */
using System;
using UnityEngine;

[Serializable]
public class EnemySpawnOff : MonoBehaviour
{
	public GameObject enemy;

	public virtual void OnTriggerEnter(Collider Col)
	{
		if (Col.tag == "Player")
		{
			enemy.SetActive(false);
			this.gameObject.SetActive(false);
		}
	}
}
