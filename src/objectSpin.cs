using System;
using UnityEngine;

[Serializable]
public class objectSpin : MonoBehaviour
{
	public int spinx;

	public int spiny;

	public int spinz;

	// Update is called once per frame
	public void Update()
	{
		// Rotation is in degrees per frame, so spin speed depends on frame rate.
		transform.Rotate(spinx, spiny, spinz);
	}
}
