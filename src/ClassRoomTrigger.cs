/*
 * Turns the background audio object off when the player enters, but only while ifcolliderIn is
 * true; PlayBackground plays that audio and deactivates this trigger.
 */
using UnityEngine;

[System.Serializable]
public class ClassRoomTrigger : MonoBehaviour 
{
	public GameObject backgroundAudio;
	public bool ifcolliderIn = false;
	
	public void OnTriggerEnter(Collider Col)
    	{
    	if(Col.CompareTag("Player") && ifcolliderIn == true)
    	{
    		backgroundAudio.SetActive(false);
    	}
    	}
    	
    public void PlayBackground()
    {
    	backgroundAudio.audio.Play();
    	gameObject.SetActive(false);
    }
}
