/*
 * Counts timer down from 10 seconds, clamped at zero, and draws it. While guiShow is true, it also
 * draws the addTime bonus and schedules hiding it after two seconds.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class TTController : MonoBehaviour
{
	public float timer;

	public float addTime;

	public TTController()
	{
		timer = 10f;
		addTime = 10f;
	}

	public void Update()
	{
		timer -= Time.deltaTime;
		if (timer <= 0)
		{
			timer = 0;
		}
	}

	public bool guiShow;

	public void OnGUI()
	{
		// "0" rounds to whole units, so 9.6 shows as 10.
		GUI.Box(new Rect(10, 10, 50, 20), string.Empty + timer.ToString("0"));
		if (guiShow == true)
		{
			GUI.Box(new Rect(65, 10, 50, 20), "+" + addTime.ToString("0"));
			// OnGUI can run several times a frame, starting one coroutine each call until guiShow
			// clears.
			StartCoroutine(HideAddTime());
		}
	}

	public IEnumerator HideAddTime()
	{
		yield return new WaitForSeconds(2f);
		guiShow = false;
		yield break;
	}
}
