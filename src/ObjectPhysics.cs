/*
 * Lets the CharacterController on the same object shove non-kinematic rigidbodies it bumps into by
 * setting their velocity along its horizontal movement.
 */
using System;
using UnityEngine;

[Serializable]
public class ObjectPhysics : MonoBehaviour
{
	public float pushPower;

	public ObjectPhysics()
	{
		pushPower = 2f;
	}

	public void OnControllerColliderHit(ControllerColliderHit hit)
	{
		Rigidbody body = hit.collider.attachedRigidbody;
		if (!(body == null) && !body.isKinematic)
		{
			// Hits moving steeply downward, such as standing on the body, are skipped.
			if (!(hit.moveDirection.y < -0.3f))
			{
				// Dropping y keeps the push level; velocity is replaced, not added.
				Vector3 pushDir = new Vector3(hit.moveDirection.x, 0, hit.moveDirection.z);
				body.velocity = pushDir * pushPower;
			}
		}
	}
}
