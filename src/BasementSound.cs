/*
 * When the player enters, it turns on the enemy, swaps the background sound for the quiet one, and
 * two seconds later plays the pipe drop sound.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class BasementSound : MonoBehaviour {

public GameObject pipeDrop;
public GameObject backgroundSound;
public GameObject backgroundQuiet;
public GameObject enemy;
public GameObject subtle22;

public IEnumerator OnTriggerEnter(Collider Col)
	{
		if(Col.CompareTag("Player"))
		{
		enemy.SetActive(true);
			
		backgroundSound.audio.Stop();
			
			backgroundQuiet.audio.Play();
		
		yield return new WaitForSeconds(2);
		
		pipeDrop.audio.Play();
		}
	}
}
