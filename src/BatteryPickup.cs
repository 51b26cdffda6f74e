using UnityEngine;

[System.Serializable]
public class BatteryPickup : MonoBehaviour {
	

	
	private TorchController torchScript;
	private bool guiShow = false;
	
	
	// Use this for initialization
	void Start () 
	{
	torchScript = ((TorchController)GameObject.Find("Torch").GetComponent(typeof(TorchController)));
	}
	
	void OnMouseDown()
	{
	// Each click adds 0.5 to the torch intensity, for example 1.0 to 1.5. The pickup is then
	// destroyed, so it counts once.
	torchScript.flashLight.light.intensity = torchScript.flashLight.light.intensity + .5f;
	Destroy(this.gameObject);
	}
	
	void OnMouseOver()
	{

		guiShow = true;


	}
	
	void OnMouseExit()
	{

		guiShow = false;

	}
	
	//THIS FUNCTION GIVES YOU A TOOLTIP, IF THE MOUSE IS OVER THE BATTERY, IT SHOWS THE TOOLTIP.
	
	void OnGUI()
	{
		// While the mouse is over the battery, the tooltip box fills the whole screen.
		if(guiShow == true)
			GUI.Box(new Rect(0, 0, Screen.width, Screen.height), "Pick up batteries!");
 	}
}
