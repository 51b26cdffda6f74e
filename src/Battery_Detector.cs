/*
 * Draws one battery texture per GUI pass, chosen by playerState, which Battery_Images sets from
 * its timer.
 */
using UnityEngine;



public class Battery_Detector : MonoBehaviour {
	
	public float playerState;
	public Texture2D[] stateImages;
	private Vector2 pos = Vector2.zero;	
	
	// Use this for initialization
	void Start () { 
		pos = new Vector2(Screen.width - 256, 256);
}
		
		void OnGUI() {
		// The float is cast to an index, so 2.7 selects stateImages[2].
		GUI.DrawTexture(new Rect(pos.x,pos.y,198f,52f), stateImages[(int)playerState]);
	}
}
