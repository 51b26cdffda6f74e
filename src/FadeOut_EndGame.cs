/*
 * Once enabled, raises its material's alpha by fadeAmount per second while timer is not negative,
 * then loads level when timer reaches zero; timer 2 with fadeAmount 0.4 adds about 0.8.
 */
using System;
using UnityEngine;

[Serializable]
public class FadeOut_EndGame : MonoBehaviour
{
	public float timer;

	public float fadeAmount;

	public GameObject player;

	public GameObject mainCamera;

	public string level;

	public FadeOut_EndGame()
	{
		fadeAmount = 0.4f;
	}

	public virtual void Update()
	{
		timer -= Time.deltaTime;
		if (!(timer < 0))
		{
			Color color = this.renderer.material.color;
			color.a += fadeAmount * Time.deltaTime;
			this.renderer.material.color = color;
		}
		if (!(timer > 0))
		{
			timer = 0;
			Application.LoadLevel(level);
		}
	}
}
