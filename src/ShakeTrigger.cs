using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class ShakeTrigger : MonoBehaviour
{
	private CameraShaker camerashake;

	// Use this for initialization
	public void Start()
	{
		// Requires a "Main Camera" object with a CameraShaker component, found once at start.
		camerashake = (CameraShaker)GameObject.Find("Main Camera").GetComponent(typeof(CameraShaker));
	}

	public IEnumerator OnTriggerEnter(Collider Col)
	{
		if (Col.tag == "Player")
		{
			StartCoroutine(camerashake.CameraShake());
			// The trigger stays five seconds so the shake coroutine, owned by this object, is not
			// cut off early.
			yield return new WaitForSeconds(5f);
			Destroy(gameObject);
		}
		yield break;
	}
}
