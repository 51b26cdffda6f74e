/*
 * Over time seconds from start, glides the object each frame from its starting point toward endPos
 * by linear interpolation, then deactivates it.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class BirdsMoveDistance_Menu : MonoBehaviour
{
    
    public Transform endPos;
	public float time = 4.0f;

	public IEnumerator Start()
	{
		float elapsedTime = 0;
    	Vector3 startingPos = transform.position;
    	
    	// If time is 0 the loop never runs, and since 0 is not greater than 0 the object stays
    	// active.
    	while (elapsedTime < time)
		{
			transform.position = Vector3.Lerp(startingPos, endPos.position, (elapsedTime / time));
			elapsedTime += Time.deltaTime;
			yield return null;
		}
		
		if (elapsedTime > time) 
		{
			DestroyBirds();				
		}
	}
	
	public void DestroyBirds()
	{
		gameObject.SetActive(false);
	}
}
