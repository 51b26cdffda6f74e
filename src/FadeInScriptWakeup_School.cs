/*
 * Runs the school wake-up from Start. It fades this overlay, turns off Look and the crosshair,
 * shows the phone, plays the text sound and reveals objective1. It then restores control and hides
 * the phone before deactivating the whole object.
 */
using System;
using UnityEngine;

[Serializable]
public class FadeInScriptWakeup_School : MonoBehaviour
{
	public float timer;

	public GameObject player;

	public GameObject mainCamera;

	public AudioClip textSound;

	public GameObject phoneModel;

	public Material phoneMaterial;

	public GameObject crossHair;

	public GameObject objective1;

	private bool isReading;

	/// <summary>
	/// Set about three seconds after the overlay loop ends, just before the phone gets its
	/// material.
	/// </summary>
	public bool savedFade;

	public FadeInScriptWakeup_School()
	{
		timer = 5;
	}

	public virtual System.Collections.IEnumerator Start()
	{
		for (int i = 1; i <= timer; i = i + 1)
		{
			Color color = this.renderer.material.color;
			color.a = 1 - (1 / timer);
			this.renderer.material.color = color;
			yield return new WaitForSeconds(1);
		}
		// Look stays off for about 21 seconds, until after objective1 appears; the crosshair stays
		// off for about 30.
		player.GetComponent<Look>().enabled = false;
		MonoBehaviour.print("nooo");
		yield return new WaitForSeconds(1);
		MonoBehaviour.print("this is happening frame 1");
		crossHair.SetActive(false);
		yield return new WaitForSeconds(1);
		MonoBehaviour.print("this is happening frame 2");
		yield return new WaitForSeconds(1);
		savedFade = true;
		phoneModel.renderer.material = phoneMaterial;
		yield return new WaitForSeconds(4);
		phoneModel.renderer.enabled = true;
		yield return new WaitForSeconds(3);
		GetComponent<AudioSource>().enabled = true;
		GetComponent<AudioSource>().clip = textSound;
		GetComponent<AudioSource>().Play();
		yield return new WaitForSeconds(2);
		// objective1 appears two seconds into the text sound.
		objective1.SetActive(true);
		yield return new WaitForSeconds(9);
		player.GetComponent<Look>().enabled = true;
		yield return new WaitForSeconds(4);
		for (int i = 1; i <= 5; i = i + 1)
		{
			Color color = phoneModel.transform.renderer.material.color;
			color.a = 1 - (1 / 5f);
			phoneModel.transform.renderer.material.color = color;
			yield return new WaitForSeconds(1);
		}
		phoneModel.renderer.enabled = false;
		yield return new WaitForSeconds(1);
		crossHair.SetActive(true);
		yield return new WaitForSeconds(1);
		// PhoneDisappear runs separately and deactivates this object 15 seconds later, which also
		// ends every coroutine running on it.
		StartCoroutine(PhoneDisappear());
	}

	public virtual System.Collections.IEnumerator PhoneDisappear()
	{
		yield return new WaitForSeconds(15);
		this.gameObject.SetActive(false);
	}
}
