/*
 * When an object tagged Player enters the trigger, this waits one second and stops the camera's
 * audio to play the flash clip. Half a second later it shows three objects for four seconds and
 * then hides them.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Flashback_Cabin : MonoBehaviour 
{
	public bool flashBack;
	
	public GameObject object1;
	public GameObject object2;
	public GameObject object3;
	public GameObject mainCamera;
	
	public AudioClip flashSound;
	
	void OnTriggerEnter (Collider Col)
	{
		// A new coroutine starts on every entry, so entering again during a run overlaps two
		// sequences.
		if(Col.tag == "Player")
			StartCoroutine(Flashback());
	}
	
	
	public IEnumerator Flashback () 
	{
		yield return new WaitForSeconds (1);
		mainCamera.audio.Stop();
		mainCamera.audio.PlayOneShot(flashSound);
		yield return new WaitForSeconds (.5f);
		object1.SetActive(true);
		object2.SetActive(true);
		object3.SetActive(true);
		yield return new WaitForSeconds (4);
		object1.SetActive(false);
		object2.SetActive(false);
		object3.SetActive(false);
	}

}
