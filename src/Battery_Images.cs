using UnityEngine;

public class Battery_Images : MonoBehaviour {
	
	public Light Flashlight;
	
	
	public float myTimer = 120.0f;
	
	// Use this for initialization
	 void Start () {
		Flashlight.light.intensity = 3.0f;
			
}
	// Update is called once per frame
	void Update () {
			
			Battery_Detector Battery = gameObject.GetComponent<Battery_Detector>();			
			// Reset every frame, so state and light stay full while myTimer is above 100.
			Battery.playerState = 0;
			Flashlight.light.intensity = 3.0f;
			
			if(myTimer>0&&Flashlight.light.enabled){
				myTimer -= Time.deltaTime;
			}
			// Later checks override earlier ones, so myTimer 50 ends at state 3, intensity 1.5.
			if(myTimer <= 100.0f){
					Battery.playerState = 1;
					Flashlight.light.intensity = 2.0f;
			}
			if(myTimer <= 80.0f){
					Battery.playerState = 2;
					Flashlight.light.intensity = 1.8f;
			}
			if(myTimer <= 60.0f){
					Battery.playerState = 3;
					Flashlight.light.intensity = 1.5f;
			}
			if(myTimer <= 40.0f){
					Battery.playerState = 4;
					Flashlight.light.intensity = 1.0f;
			}
			if(Input.GetKeyDown(KeyCode.T)){
					myTimer += 60.0f;
			}
	}
}
