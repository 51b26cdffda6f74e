/*
 * C toggles between a first-person and a third-person camera, starting on FPScamera. Update
 * reapplies both enabled states every frame from camSwitch.
 */
using System;
using UnityEngine;

[Serializable]
public class ViewSwitch : MonoBehaviour
{
	public Camera FPScamera;

	public Camera TPcamera;

	/// <summary>
	/// True means the third-person camera is the active one.
	/// </summary>
	private bool camSwitch;

	public void Start()
	{
		FPScamera.GetComponent<Camera>().enabled = true;
		TPcamera.GetComponent<Camera>().enabled = false;
	}

	public void Update()
	{
		if (Input.GetKeyDown("c"))
		{
			camSwitch = !camSwitch;
		}
		// Reapplied each frame, so enabling a camera elsewhere is undone next frame.
		if (camSwitch == true)
		{
			FPScamera.GetComponent<Camera>().enabled = false;
			TPcamera.GetComponent<Camera>().enabled = true;
		}
		else
		{
			FPScamera.GetComponent<Camera>().enabled = true;
			TPcamera.GetComponent<Camera>().enabled = false;
		}
	}
}
