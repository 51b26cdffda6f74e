/*
 * Only the laundry flag starts anything. LaundryTrans opens the janitor door and shows the scare,
 * sets this overlay fully opaque after seconds, then loads the scene named by level 4.5 seconds
 * later.
 */
using System;
using UnityEngine;

[Serializable]
public class FadeOutScript : MonoBehaviour
{
	public float timer;

	public float fadeAmount;

	public float seconds;

	public GameObject player;

	public GameObject mainCamera;

	public GameObject janitorScare;

	public GameObject janitorDoor;

	public string level;

	public bool canFade;

	public bool laundry;

	public bool justFade;

	public FadeOutScript()
	{
		fadeAmount = 0.4f;
	}

	public virtual void Start()
	{
		if (laundry)
		{
			StartCoroutine(LaundryTrans());
		}
	}

	public virtual System.Collections.IEnumerator LaundryTrans()
	{
		yield return new WaitForSeconds(1.5f);
		janitorDoor.animation.Play("OpenDoorLight");
		janitorScare.SetActive(true);
		// seconds has no default, so unless it is set in the Inspector the overlay turns opaque
		// right after the scare appears.
		yield return new WaitForSeconds(seconds);
		Color color = this.renderer.material.color;
		color.a = 1;
		this.renderer.material.color = color;
		yield return new WaitForSeconds(4.5f);
		Application.LoadLevel(level);
	}
}
