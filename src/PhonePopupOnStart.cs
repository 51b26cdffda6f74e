/*
 * Unity runs an IEnumerator Start as a coroutine, so the objective appears one second after start
 * and the text sound plays once. isReading stays false in this class, so any E press runs TurnOff,
 * which hides the objective.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class PhonePopupOnStart : MonoBehaviour
{

	public AudioClip textSound;
	public GameObject phoneModel;
	public Material phoneMaterial;
	public GameObject crossHair;
	public GameObject objective;
	public GameObject mainCamera;
	public GameObject player;
	private bool isReading;

	public virtual IEnumerator Start()
	{
		yield return new WaitForSeconds(1);
		objective.SetActive(true);
		audio.PlayOneShot(textSound);
	}

	public virtual void Update()
	{
		if (!isReading && Input.GetKeyDown("e"))
		{
			StartCoroutine(TurnOff());
		}
	}

	public virtual IEnumerator TurnOff()
	{
		objective.SetActive(false);
		yield return new WaitForSeconds(1f / 64);
	}
}
