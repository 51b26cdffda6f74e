/*
 * Flashes highlightWater on for 0.6 seconds in a loop. Update starts Flicker whenever canFlicker
 * is set, and Flicker clears the flag first, so only one runs at a time.
 */
using System;
using UnityEngine;

[Serializable]
public class ElectricWater : MonoBehaviour
{
	public GameObject highlightWater;

	private bool canFlicker;

	public ElectricWater()
	{
		canFlicker = true;
	}

	public virtual void Update()
	{
		if (canFlicker)
		{
			StartCoroutine(Flicker());
		}
	}

	public virtual System.Collections.IEnumerator Flicker()
	{
		canFlicker = false;
		highlightWater.SetActive(true);
		yield return new WaitForSeconds(0.6f);
		highlightWater.SetActive(false);
		canFlicker = true;
	}
}
