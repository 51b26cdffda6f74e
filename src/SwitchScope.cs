/*
 * Pressing F turns off camera1 and turns on camera2; this script never switches back.
 */
using System;
using UnityEngine;

[Serializable]
public class SwitchScope : MonoBehaviour
{
	public Camera camera1;

	public Camera camera2;

	// Update is called once per frame
	public void Update()
	{
		if (Input.GetKeyDown("f"))
		{
			// A Camera's GetComponent<Camera> returns itself.
			camera1.GetComponent<Camera>().enabled = false;
			camera2.GetComponent<Camera>().enabled = true;
		}
	}
}
