/*
 * Draws an icon box and a masked password field on each GUI pass, and slides the object left while
 * keypad Enter is held and the input equals setPassword.
 */
using UnityEngine;

[System.Serializable]
public class KeyPad : MonoBehaviour 
{
	public Texture2D icon;
	public string setPassword = "12345";
	public string playerPassword = "";

	void  OnGUI () 
	{
		GUI.Box (new Rect(10,10,300,300), new GUIContent( icon));
		
		// Input is capped at 35 characters and shown as asterisks.
		playerPassword = GUI.PasswordField (new Rect (Screen.width/2, Screen.height/2, 200, 35 ), playerPassword, '*', 35);
		
		if(Input.GetKey(KeyCode.KeypadEnter) && playerPassword == setPassword)
		{
			transform.Translate(Vector3.left * 2 * Time.deltaTime);
		}
	}

}
