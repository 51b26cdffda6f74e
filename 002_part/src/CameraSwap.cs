using UnityEngine;

/// <summary>
/// Holds inspector references only and has no behaviour of its own.
/// </summary>
[System.Serializable]
public class CameraSwap : MonoBehaviour 
{
	public GameObject cameraSwap;
	public GameObject mainCamera;
	public GameObject controller;
	
	public GameObject pauseMenu;
	
	public SecurityMission securityMission;
 


}
