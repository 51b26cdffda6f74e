/*
 * On the player's entry, starts EnemyAppear. After seven seconds it turns on the blackout and the
 * enemy together, then ends only the blackout 17 seconds later.
 */
using System;
using UnityEngine;

[Serializable]
public class EnemyAppears_Lightsoff : MonoBehaviour
{
	public GameObject enemyObject;

	public GameObject timedBlackout;

	public virtual void OnTriggerEnter(Collider Col)
	{
		if (Col.CompareTag("Player"))
		{
			StartCoroutine(EnemyAppear());
		}
	}
	
	public virtual System.Collections.IEnumerator EnemyAppear()
	{
		yield return new WaitForSeconds(7);
		timedBlackout.SetActive(true);
		enemyObject.SetActive(true);
		yield return new WaitForSeconds(17);
		timedBlackout.SetActive(false);
	}
}
