/*
 * Holds phone-popup state, with no trigger handling and an empty Start. Appear, once started as a
 * coroutine, waits ten seconds, sets isInside, plays the text sound, shows the phone GUI and swaps
 * the phone model's material; Wait sets waitTimer after five seconds.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class PhonePopup_Collided : MonoBehaviour
{

	public AudioClip textSound;
	public GameObject phoneModel;
	public Material phoneMaterial;
	public GameObject crossHair;
	public GameObject phoneGUI;
	public GameObject mainCamera;
	public GameObject player;
	public bool isReading;
	public bool isInside;
	public bool waitTimer;

	public virtual void Start()
	{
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
