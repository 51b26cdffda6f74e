/*
 * Keeps its object across scene loads, plays its audio one second after start, and turns off its
 * own Update once destroyed is set.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class DontDestroy : MonoBehaviour {
	
public bool destroyed = false;
	
	public IEnumerator Start() 
	{
		DontDestroyOnLoad (gameObject);
		yield return new WaitForSeconds (1);
		audio.Play();
	}
	
	public void Update()
	{
	if(destroyed == true)
	enabled = false;
	}
}
