/*
 * Each frame sets the Take 001 animation to loop at the speed set in animSpeed.
 */
using UnityEngine;

[System.Serializable]
public class BirdLoopDistance : MonoBehaviour {
	
	public float animSpeed;
	
	void Update ()
    {
		animation["Take 001"].wrapMode = WrapMode.Loop;
		animation["Take 001"].speed = animSpeed;
	}
}
