/*
 * Holds the same keypad settings and scene references as the school keypad, plus a coroutine that
 * just waits five seconds.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class KeyPad_School1 : MonoBehaviour 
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
	
	
	IEnumerator Wait()
	{
		yield return new WaitForSeconds(5);
	}
	
}
