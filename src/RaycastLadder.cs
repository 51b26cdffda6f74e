/*
 * Each frame casts forward for a Ladder-tagged collider within 2 units. While one is in view, E
 * toggles pressed, and the FPSInputController is disabled when pressed is true and enabled when
 * false. OnGUI shows a prompt box meanwhile.
 */
using System;
using UnityEngine;

[Serializable]
public class RaycastLadder : MonoBehaviour
{
	public GameObject ladder;

	private FPSInputController InputScript;

	public void Start()
	{
		// Requires an object named "First Person Controller" with an FPSInputController when Start
		// runs.
		InputScript = (FPSInputController)GameObject.Find("First Person Controller").GetComponent(typeof(FPSInputController));
	}

	public void Update()
	{
		Vector3 direction = transform.TransformDirection(Vector3.forward);
		RaycastHit hit = default(RaycastHit);
		if (Physics.Raycast(transform.position, direction, out hit) && hit.distance <= 2f && hit.collider.gameObject.tag == "Ladder")
		{
			canHover = true;
			if (Input.GetKeyDown("e"))
			{
				pressed = !pressed;
			}
			// Input is only updated while a ladder is in view, so looking away keeps the last
			// state.
			if (pressed == true)
			{
				InputScript.enabled = false;
			}
			else
			{
				InputScript.enabled = true;
			}
		}
		else
		{
			canHover = false;
		}
	}

	private bool canHover;

	/// <summary>
	/// Kept across frames, so it persists between ladder sightings.
	/// </summary>
	public bool pressed;

	public void OnGUI()
	{
		if (canHover == true)
		{
			GUI.Box(new Rect(Screen.width / 2 - 100, Screen.height / 2 - 100, 150, 20), "Pick me up!");
		}
	}
}
