/*
 * Puts movTex on this object's material and plays it when the player enters the trigger or E is
 * pressed. Q pauses it.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class TV_Cutscene : MonoBehaviour
{
	public MovieTexture movTex;

	public IEnumerator OnTriggerEnter(Collider Obj)
	{
		if (Obj.gameObject.tag == "Player")
		{
			// Needs a Renderer on this object.
			GetComponent<Renderer>().material.mainTexture = movTex;
			movTex.Play();
			// Only delays the log; playback continues independently.
			yield return new WaitForSeconds(3f);
			Debug.Log("Test");
		}
		yield break;
	}

	// Update is called once per frame
	public void Update()
	{
		if (Input.GetKeyDown(KeyCode.E))
		{
			GetComponent<Renderer>().material.mainTexture = movTex;
			movTex.Play();
		}
		// Pause keeps position, so the next E resumes from there.
		if (Input.GetKeyDown(KeyCode.Q))
		{
			movTex.Pause();
		}
	}
}
