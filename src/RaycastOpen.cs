using System;
using UnityEngine;

[Serializable]
public class RaycastOpen : MonoBehaviour
{
	public int distanceOfPlayer;

	public RaycastOpen()
	{
		distanceOfPlayer = 10;
	}

	// Update is called once per frame
	public void Update()
	{
		RaycastHit hit = default(RaycastHit);
		// The flag is reset every frame, so only a door hit in this same frame can trigger the
		// close.
		bool flag = false;
		// The door the ray opens this frame, which the close below plays on.
		GameObject door = null;
		if (Physics.Raycast(transform.position, transform.forward, out hit, distanceOfPlayer))
		{
			if (hit.collider.gameObject.tag == "Door" && !flag)
			{
				hit.collider.gameObject.GetComponent<Animation>().Play("Door_Open");
				door = hit.collider.gameObject;
				flag = true;
			}
			// Closing needs the player outside the z range of -11 to 11 while still looking at a
			// door.
			if (transform.position.z < -11 || transform.position.z > 11)
			{
				if (flag == true)
				{
					door.GetComponent<Animation>().Play("Door_Close");
				}
			}
		}
	}
}
