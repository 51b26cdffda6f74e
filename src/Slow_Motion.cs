using System;
using UnityEngine;

[Serializable]
public class Slow_Motion : MonoBehaviour
{
	public float currentSlowMo;

	public float slowTimeAllowed;

	public Slow_Motion()
	{
		slowTimeAllowed = 3f;
	}

	// Update is called once per frame
	public void Update()
	{
		if (Input.GetButtonDown("Fire2"))
		{
			if (Time.timeScale == 1f)
			{
				Time.timeScale = 0.3f;
			}
			else
			{
				// Ending it by hand starts the next slow-motion period from a full allowance.
				currentSlowMo = 0;
				Time.timeScale = 1f;
			}
			// Scales the physics step with time scale so physics stays smooth; 0.3 gives 0.006
			// seconds.
			Time.fixedDeltaTime = 0.02f * Time.timeScale;
		}
		if (Time.timeScale == 0.3f)
		{
			// deltaTime is scaled, so three allowed seconds take about ten real seconds at 0.3.
			currentSlowMo += Time.deltaTime;
		}
		if (currentSlowMo > slowTimeAllowed)
		{
			currentSlowMo = 0;
			// fixedDeltaTime is not restored here, so it stays at 0.006 after timeout.
			Time.timeScale = 1f;
		}
	}
}
