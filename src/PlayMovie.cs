/*
 * Draws the movie texture stretched over the whole screen during OnGUI and plays it. Space loads
 * the named level at once; otherwise LoadLevelAfterMovie stops this object's audio and loads it
 * after 24 seconds.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class PlayMovie : MonoBehaviour
{

	public MovieTexture movTex;
	public string level;

	public virtual void Update()
	{
		if (Input.GetKeyDown(KeyCode.Space))
		{
			Application.LoadLevel(level);
		}
	}

	public virtual void OnGUI()
	{
		GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), movTex, ScaleMode.StretchToFill, false, 0);
		movTex.Play();
		StartCoroutine(LoadLevelAfterMovie());
	}

	public virtual IEnumerator LoadLevelAfterMovie()
	{
		yield return new WaitForSeconds(24);
		audio.Stop();
		Application.LoadLevel(level);
	}
}
