/*
 * Counts timer down from 10 seconds each frame, clamped at zero, and shows it rounded in a
 * top-left box.
 */
using System;
using UnityEngine;

[Serializable]
public class Timer : MonoBehaviour
{
	public float timer;

	public Timer()
	{
		timer = 10f;
	}

	public void Update()
	{
		timer -= Time.deltaTime;
		if (timer <= 0)
		{
			timer = 0;
		}
	}

	public void OnGUI()
	{
		GUI.Box(new Rect(10, 10, 50, 20), string.Empty + timer.ToString("0"));
	}
}
