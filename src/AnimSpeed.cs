using UnityEngine;

[System.Serializable]
public class AnimSpeed : MonoBehaviour {

	public string animName;

	public float animSpeed = 1;

	/// <summary>
	/// Like BirdLoopDistance, sets the named clip's speed every frame while enabled.
	/// </summary>
	void Update ()
	{
		animation[animName].speed = animSpeed;
	}
}
