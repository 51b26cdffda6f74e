/*
 * Each frame casts a ray along the object's forward axis and prints a message on a close
 * Wood-tagged hit.
 */
using System;
using UnityEngine;

[Serializable]
public class RayCastJava : MonoBehaviour
{
	public void Update()
	{
		// TransformDirection turns local forward into world space for the ray.
		Vector3 fwd = transform.TransformDirection(Vector3.forward);
		RaycastHit hit = default(RaycastHit);
		// Logs only a wood-tagged hit within 2 units.
		if (Physics.Raycast(transform.position, fwd, out hit) && (hit.distance <= 2f && hit.collider.gameObject.tag == "Wood"))
		{
			print("We have wood!");
		}
	}
}
