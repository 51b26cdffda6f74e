/*
 * Pushes non-kinematic rigidbodies that the CharacterController on this object runs into, by
 * setting their velocity from its movement direction.
 */
using System;
using UnityEngine;

[Serializable]
public class ObjectPush : MonoBehaviour
{
	public float pushPower;

	public ObjectPush()
	{
		pushPower = 2f;
	}

	public void OnControllerColliderHit(ControllerColliderHit hit)
	{
		Rigidbody body = hit.collider.attachedRigidbody;
		if (!(body == null) && !body.isKinematic)
		{
			// A downward move direction below -0.3 means landing on top, so nothing is pushed.
			if (!(hit.moveDirection.y < -0.3f))
			{
				// Only the horizontal part of the movement is used, scaled by pushPower.
				Vector3 pushDir = new Vector3(hit.moveDirection.x, 0, hit.moveDirection.z);
				body.velocity = pushDir * pushPower;
			}
		}
	}
}
