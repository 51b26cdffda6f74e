using UnityEngine;

[System.Serializable]
public class CameraSwap : MonoBehaviour 
{
	public GameObject cameraSwap;
	public GameObject mainCamera;
	public GameObject controller;
	
	public GameObject pauseMenu;
	
	public SecurityMission securityMission;
 
	/// <summary>
	/// Ends the swapped view: the swap camera goes off and the main camera, the player's controller and the pause
	/// menu come back.
	/// </summary>
	public void SwapBack()
	{
		cameraSwap.SetActive(false);
		mainCamera.SetActive(true);
		controller.SetActive(true);
		pauseMenu.SetActive(true);
	}


}
