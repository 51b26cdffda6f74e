/*
 * Swings this object about its vertical axis between its starting rotation and that rotation
 * turned by DoorOpenAngle degrees, easing toward whichever one the open flag selects.
 */
using UnityEngine;

[System.Serializable]
public class DoorOpen : MonoBehaviour 
{
	public float smooth = 4.0f;
	public int DoorOpenAngle = -90;
	public bool open;
	
	private Vector3 defaultRot;
	private Vector3 openRot;

	// Use this for initialization
	void  Start () 
	{
		defaultRot = transform.eulerAngles;
		// Both targets are fixed once in Start, so changing DoorOpenAngle afterwards has no
		// effect.
		openRot = new Vector3(defaultRot.x, defaultRot.y +  DoorOpenAngle, defaultRot.z);
	}
	
	// Update is called once per frame
	void  Update () 
	{
		if (open)
		{
			// Each frame covers the fraction deltaTime*smooth of the remaining turn, e.g. 1/60 s *
			// 4 ≈ 0.067, so the motion slows as it nears the target.
			transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.Euler(openRot), Time.deltaTime * smooth); 
			
		}
			
		else if (!open)
		{
			transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.Euler(defaultRot), Time.deltaTime * smooth); 
		}
	
	}
}
