/*
 * On a Player entering the trigger, this waits a second and plays the flash clip in place of the
 * camera's current audio. After another half second it shows the roundabout and swing for four
 * seconds, then hides them.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Flashback_Playground : MonoBehaviour 
{
	public bool flashBack;
	
	public GameObject roundAbout;
	public GameObject swing;
	public GameObject mainCamera;
	
	public AudioClip flashSound;
	public AudioClip kidSound;
	public GameObject swingSound;
	
	void OnTriggerEnter (Collider Col)
	{
		if(Col.tag == "Player")
			StartCoroutine(Flashback());
	}
	
	
	public IEnumerator Flashback () 
	{
		yield return new WaitForSeconds (1);
		// Stop cuts whatever the camera source was playing before the one-shot.
		mainCamera.audio.Stop();
		mainCamera.audio.PlayOneShot(flashSound);
		yield return new WaitForSeconds (.5f);
		roundAbout.SetActive(true);
		swing.SetActive(true);
		yield return new WaitForSeconds (4);
		roundAbout.SetActive(false);
		swing.SetActive(false);
	}

}
