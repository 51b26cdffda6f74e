/*
 * Polls on each frame. Without a scare it swaps the old screen for the new one and stops updating.
 * With a scare it runs ProduceScare once, which also stops the background audio, plays the shock
 * clip and swaps the room colliders. After 69 seconds it has the out collider's ClassRoomTrigger
 * replay the background.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class ComputerOn : MonoBehaviour 
{

	public bool on = false;
	public bool isScare = false;
	public bool playedOnce = false;
	public GameObject newScreen;
	public GameObject oldScreen;
	public AudioClip shockSound;
	
	//second scare trigger:
	
	public GameObject computerRoomInCollider;
	public GameObject computerRoomOutCollider;
	public GameObject backgroundAudio;
	
	
	
	public void Update() 
	{
	
	
	if(on == true && isScare == false)
	{
	newScreen.SetActive(true);
	oldScreen.SetActive(false);
	enabled = false;
	}
	
	if(on == true && isScare == true && playedOnce == false)
	StartCoroutine(ProduceScare());
	}
	
	public IEnumerator ProduceScare()
	{
	newScreen.SetActive(true);
	oldScreen.SetActive(false);
	// Set before the first yield, so the next frame's Update already sees it and does not start a
	// second scare.
	playedOnce = true;
	backgroundAudio.audio.Stop();
	audio.PlayOneShot(shockSound);
	computerRoomInCollider.SetActive(false);
	computerRoomOutCollider.SetActive(true);
	yield return new WaitForSeconds (69);
	((ClassRoomTrigger)computerRoomOutCollider.GetComponent(typeof(ClassRoomTrigger))).PlayBackground();
	enabled = false;
	}
}
