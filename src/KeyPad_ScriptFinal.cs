/*
 * Holds keypad settings and scene references. Its Wait coroutine sets canUse on the main camera's
 * Interaction component to true after two seconds.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class KeyPad_ScriptFinal : MonoBehaviour 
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
		// If mainCamera has no Interaction component, the next line fails with a null reference.
		yield return new WaitForSeconds(2);
		((Interaction)mainCamera.GetComponent(typeof(Interaction))).canUse = true;
	}
	
}
