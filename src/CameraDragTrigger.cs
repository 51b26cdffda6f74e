/*
 * When the player enters, it swaps the lying figure for the standing one and hides the filter
 * prompt. It freezes the player by turning off input, the character controller, footsteps and head
 * bob. It marks the gas mask as collected on the security mission with a ray length of 25, turns
 * on the sound and deactivates itself, so it fires once.
 */
using UnityEngine;

[System.Serializable]
public class CameraDragTrigger : MonoBehaviour 
{
	public GameObject standingMan;
	public GameObject layingMan;
	public GameObject findFilterUI;
	public GameObject sound;
	public SecurityMission securityMission;
	public GameObject player;
	public GameObject mainCamera;
	void Start()
	{
		// Start replaces any inspector values for player and mainCamera with the objects found
		// under these exact names.
		player = GameObject.Find("First Person Controller");
		mainCamera = GameObject.Find("Main Camera");
		securityMission.GetComponent(typeof(SecurityMission));
	}
	
		public void OnTriggerEnter(Collider Col)
    	{
    	if(Col.CompareTag("Player"))
    	{
    	standingMan.SetActive(true);
    	layingMan.SetActive(false);
    	
    	findFilterUI.SetActive(false);
    	((FPSInputController)player.GetComponent(typeof(FPSInputController))).enabled = false;
    	((CharacterController)player.GetComponent(typeof(CharacterController))).enabled = false;
    	((PlayerFootsteps)player.GetComponent(typeof(PlayerFootsteps))).enabled = false;
    	((HeadBob)mainCamera.GetComponent(typeof(HeadBob))).enabled = false;
    	
    	securityMission.gasmaskCollected = true;
    	securityMission.rayLength = 25;
    	sound.SetActive(true);
    	
    	gameObject.SetActive(false);
    	
    	}
    	}
}
