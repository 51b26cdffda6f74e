/*
 * On Awake, takes the MotionBlur component from the main camera set in the inspector; the other
 * fields only hold inspector settings.
 */
using UnityEngine;

[System.Serializable]
public class Bridge_Daze : MonoBehaviour {
	
	private MotionBlur mBlur;
	public GameObject mainCamera;
	public float timerDrunk = 3f;
	
	public AudioClip scaryAudio;
	public GameObject waterSplash;
	void Awake()
	{
	mBlur = (MotionBlur)mainCamera.GetComponent(typeof(MotionBlur));
	}
}
