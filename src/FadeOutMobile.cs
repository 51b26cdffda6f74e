using System;
using UnityEngine;

[Serializable]
public class FadeOutMobile : MonoBehaviour
{
	public float timer;

	public bool canFade;

	public virtual void Update()
	{
		bool flag = true;
		if (canFade == flag)
		{
			// Alpha rises by 0.6 per second only while timer is non-negative; timer keeps counting
			// down afterwards.
			timer -= Time.deltaTime;
			if (!(timer < (float)0))
			{
				float num = this.renderer.material.color.a + (0.6f * Time.deltaTime);
				Color color = this.renderer.material.color;
				color.a = num;
				this.renderer.material.color = color;
			}
		}
	}
}
