/*
 * Runs the wake-up intro from Start. It locks movement and hides the crosshair, shows the phone
 * and fades this overlay, then plays the text sound, fades the phone out and hands control back to
 * the player.
 */
using System;
using UnityEngine;

[Serializable]
public class FadeInScriptWakeup : MonoBehaviour
{
	/// <summary>
	/// No default is set here, so a timer of 0 skips the overlay loop entirely.
	/// </summary>
	public float timer;

	public GameObject player;

	public GameObject mainCamera;

	public AudioClip textSound;

	public GameObject phoneModel;

	public Material phoneMaterial;

	public GameObject crossHair;

	private bool isReading;

	public virtual System.Collections.IEnumerator Start()
	{
		this.GetComponent<AudioSource>().enabled = false;
		player.GetComponent<MoveController>().enabled = false;
		player.GetComponent<MoveControllerClassroom>().enabled = false;
		crossHair.SetActive(false);
		yield return new WaitForSeconds(1);
		// The phone gets phoneMaterial one second in, but its renderer is only enabled four
		// seconds later.
		phoneModel.renderer.material = phoneMaterial;
		yield return new WaitForSeconds(4);
		phoneModel.renderer.enabled = true;
		yield return new WaitForSeconds(1);
		for (int i = 1; i <= timer; i = i + 1)
		{
			Color color = this.renderer.material.color;
			color.a = 1 - (1 / timer);
			this.renderer.material.color = color;
			yield return new WaitForSeconds(1);
		}
		// phoneMaterial's alpha is forced to 1 before the message sound, whatever its starting
		// value.
		Color phoneColor = phoneMaterial.color;
		phoneColor.a = 1;
		phoneMaterial.color = phoneColor;
		GetComponent<AudioSource>().enabled = true;
		GetComponent<AudioSource>().clip = textSound;
		GetComponent<AudioSource>().Play();
		// The 13-second wait leaves the message on screen before the five one-second passes on the
		// phone's material.
		yield return new WaitForSeconds(13);
		for (int i = 1; i <= 5; i = i + 1)
		{
			Color color = phoneModel.transform.renderer.material.color;
			color.a = 1 - (1 / 5f);
			phoneModel.transform.renderer.material.color = color;
			yield return new WaitForSeconds(1);
		}
		phoneModel.renderer.enabled = false;
		yield return new WaitForSeconds(1);
		player.GetComponent<MoveController>().enabled = true;
		player.GetComponent<MoveControllerClassroom>().enabled = true;
		crossHair.SetActive(true);
	}
}
