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
			// Ignores steep downward hits so landing on a body does not shove it.
			if (!(hit.moveDirection.y < -0.3f))
			{
				float x = hit.moveDirection.x;
				float _ = 0;
				Vector3 z = hit.moveDirection;
				Vector3 pushDir = new Vector3(x, _, z.z);
				// Replaces the body's velocity rather than adding force.
				body.velocity = pushDir * pushPower;
			}
		}
	}

	public void Main()
	{
	}
}
