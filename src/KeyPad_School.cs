/*
 * Stores a keypad's door code, GUI settings and scene references. Its coroutines each switch one
 * object on (beep, deny sound or store-room door) and switch it off after a fixed delay.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class KeyPad_School : MonoBehaviour 
{
	public string doorCode = "1234";
	public  string stringToEdit;
	public string buttonMessage = "Access Denied";
	public bool showMessage;
	public bool codeOK;
	public GUISkin menuSkin;
	public int posX = 50;
	public int posY = 35;
	
	public GameObject player;
	public GameObject mainCamera;
	public GameObject crossHair;
	public GameObject door;
	public GameObject toneBeep;
	public GameObject denySound;
	public GameObject storeRoomDoor;
	
	public HideCursor_OnOff hideCursor;
	
	void Start() 
	{
		hideCursor.GetComponent(typeof(HideCursor_OnOff));
	}
	
	/// <summary>
	/// Only waits five seconds, so it merely delays a coroutine that yields on it.
	/// </summary>
	IEnumerator Wait()
	{
		yield return new WaitForSeconds(5);
	}
	
	IEnumerator Beep()
	{
		// Enabling the object for 0.1 s and then disabling it gives a short pulse.
		toneBeep.SetActive(true);
		yield return new WaitForSeconds(.1f);
		toneBeep.SetActive(false);
	}
	
	IEnumerator DenySound()
	{
		denySound.SetActive(true);
		yield return new WaitForSeconds(1);
		denySound.SetActive(false);
	}
	
	IEnumerator SecurityDoorOpen()
	{
		// The store-room door object stays active for one second.
		storeRoomDoor.SetActive(true);
		yield return new WaitForSeconds(1);
		storeRoomDoor.SetActive(false);
	}
	
}
