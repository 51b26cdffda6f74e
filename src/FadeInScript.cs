/*
 * Silences its own AudioSource, then once per second for timer passes writes alpha 1 - 1/timer
 * into its material; with timer 5 that is 0.8 on each of five passes.
 */
using System;
using UnityEngine;

[Serializable]
public class FadeInScript : MonoBehaviour
{
	public float timer;

	public GameObject player;

	public GameObject mainCamera;

	public FadeInScript()
	{
		timer = 5f;
	}

	public virtual System.Collections.IEnumerator Start()
	{
		this.GetComponent<AudioSource>().enabled = false;
		for (int i = 1; i <= timer; i = i + 1)
		{
			Color color = this.renderer.material.color;
			color.a = 1 - (1 / timer);
			this.renderer.material.color = color;
			yield return new WaitForSeconds(1);
		}
	}
}
