/*
 * Over time seconds from start, moves the object each frame from where it began toward endPos by
 * linear interpolation, then deactivates it.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class BirdsMoveDistance : MonoBehaviour
{
    
    public Transform endPos;
	public float time = 4.0f;

	public IEnumerator Start()
	{
		float elapsedTime = 0;
    	Vector3 startingPos = transform.position;
    	
    	while (elapsedTime < time)
		{
			// t is elapsed/time, so with time 4 the object sits halfway after 2 s; endPos is read
			// each frame.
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
