using UnityEngine;
using System.Collections;

[System.Serializable]
public class LightSmash : MonoBehaviour {

	public AudioClip smashSound;

	public Light ambientLight;

	public Light mainBulb;

	/// <summary>
	/// As a coroutine, OnTriggerEnter keeps the object alive 0.8 s so the smash sound can start
	/// before it is destroyed.
	/// </summary>
	public virtual IEnumerator OnTriggerEnter(Collider Col) {

		//if the player enters, play the smash sound, turn the lights off and remove this object
		if (Col.tag == "Player") { 

				audio.PlayOneShot(smashSound);

				ambientLight.light.enabled = false;
				mainBulb.light.enabled = false;

				yield return new WaitForSeconds(0.8f);

				Destroy(gameObject);
		}

	}

}
