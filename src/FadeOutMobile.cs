/*
 * While canFade is set, counts timer down and raises its material's alpha by 0.6 per second until
 * the timer falls below zero.
 */
using System;
using UnityEngine;

[Serializable]
public class FadeOutMobile : MonoBehaviour
{
	public float timer;

	public bool canFade;

	public virtual void Update()
	{
		if (canFade == true)
		{
			timer -= Time.deltaTime;
			if (!(timer < 0))
			{
				Color color = this.renderer.material.color;
				color.a += 0.6f * Time.deltaTime;
				this.renderer.material.color = color;
			}
		}
	}
}
