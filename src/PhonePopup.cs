/*
 * When a collider tagged Player enters this trigger, it sets isInside, plays the text sound once
 * on this object's AudioSource and shows the phone GUI. Appear does the same after ten seconds and
 * also swaps the phone model's material; Wait sets waitTimer after five seconds. Both run only
 * when started with StartCoroutine.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class PhonePopup : MonoBehaviour
{

	public AudioClip textSound;
	public GameObject phoneModel;
	public Material phoneMaterial;
	public GameObject crossHair;
	public GameObject phoneGUI;
	public GameObject mainCamera;
	public GameObject player;
	private SunShafts sunS;
	public bool isReading;
	public bool isInside;
	public bool waitTimer;

	public virtual void Start()
	{
		sunS = (SunShafts)mainCamera.GetComponent(typeof(SunShafts));
	}

	public virtual void OnTriggerEnter(Collider Col)
	{
		if (Col.tag == "Player")
		{
			isInside = true;
			audio.PlayOneShot(textSound);
			phoneGUI.SetActive(true);
		}
	}

	public virtual IEnumerator Appear()
	{
		yield return new WaitForSeconds(10);
		isInside = true;
		audio.PlayOneShot(textSound);
		phoneGUI.SetActive(true);
		phoneModel.renderer.material = phoneMaterial;
	}

	public virtual IEnumerator Wait()
	{
		yield return new WaitForSeconds(5);
		waitTimer = true;
	}
}
