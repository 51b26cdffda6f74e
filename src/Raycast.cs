/*
 * Each frame looks ahead for a pickup-tagged collider within 5 units. While one is seen, OnGUI
 * shows a prompt and E destroys testObj.
 */
using System;
using UnityEngine;

[Serializable]
public class Raycast : MonoBehaviour
{
	public GameObject testObj;

	// Update is called once per frame
	public void Update()
	{
		Vector3 fwd = transform.TransformDirection(Vector3.forward);
		RaycastHit hit = default(RaycastHit);
		if (Physics.Raycast(transform.position, fwd, out hit) && hit.distance <= 5f && hit.collider.gameObject.tag == "pickup")
		{
			canHover = true;
			if (Input.GetKeyDown("e"))
				Destroy(testObj);
		}
		else
		{
			canHover = false;
		}
	}

	/// <summary>
	/// Written by Update, read by OnGUI.
	/// </summary>
	private bool canHover;

	public void OnGUI()
	{
		if (canHover == true)
		{
			// On a 1920x1080 screen the 150x20 box sits at x 860, y 440.
			GUI.Box(new Rect(Screen.width / 2 - 100, Screen.height / 2 - 100, 150, 20), "Pick me up!");
		}
	}
}
