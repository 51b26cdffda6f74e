/*
 * On Awake, sets destroyed on the DontDestroy of the object named BirdSong.
 */
using UnityEngine;

[System.Serializable]
public class DestroySound : MonoBehaviour {

public void Awake()
{
((DontDestroy)GameObject.Find("BirdSong").GetComponent(typeof(DontDestroy))).destroyed = true;
}
}
