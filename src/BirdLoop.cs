/*
 * Each frame sets the Take 001 animation to loop at triple speed.
 */
using UnityEngine;

[System.Serializable]
public class BirdLoop : MonoBehaviour {
	
	void Update ()
    {
		animation["Take 001"].wrapMode = WrapMode.Loop;
		animation["Take 001"].speed = 3;
	}
}
