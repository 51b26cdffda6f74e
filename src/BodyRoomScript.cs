/*
 * Runs a timed scene from Start. After initialTimer seconds it starts the eating clip, and after
 * eatTimer more the janitor clip. After endTimer more it swaps the machine objects, restores the
 * ambient light and removes the blackout. It then turns the player's input, footsteps and motor
 * components back on, opens the body room door and sets hasScared on the camera's
 * LaundryRoom_Interaction.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class BodyRoomScript : MonoBehaviour
{
    public int eatTimer = 1;
    public int initialTimer = 2;
    public int endTimer = 1;
    public GameObject player;
    
    public GameObject lampLight;
    public GameObject ambientLight;
    public GameObject bodyDoor;
    public GameObject blackOut;
    
    public GameObject boxSound;
    public GameObject boxAnim;
    
    public GameObject movedMachines;
    public GameObject startedMachines;
    
    public GameObject mainCamera;
    
    public SoundController soundController;
    
    public void Start()
    {
    	soundController.GetComponent<SoundController>();
    	StartCoroutine(Wait());
    }
	
    public IEnumerator Wait()
    {
        // With the defaults 2, 1 and 1, the clips start at 2 s and 3 s and the room is released at
        // 4 s.
        yield return new WaitForSeconds (initialTimer);
        // The clip coroutines are started, not awaited, so the eatTimer wait begins as soon as the
        // eating clip starts.
        StartCoroutine(soundController.EatingClip());
        yield return new WaitForSeconds (eatTimer);
        StartCoroutine(soundController.JanitorClip());
        yield return new WaitForSeconds (endTimer);
        movedMachines.SetActive(true);
        startedMachines.SetActive(false);
       	ambientLight.SetActive(true);
       	blackOut.SetActive(false);
        ((FPSInputController)player.GetComponent(typeof(FPSInputController))).enabled = true;
        ((PlayerFootsteps)player.GetComponent(typeof(PlayerFootsteps))).enabled = true;
        ((CharacterMotor)player.GetComponent(typeof(CharacterMotor))).enabled = true;
        
        ((DoorOpen)bodyDoor.GetComponent(typeof(DoorOpen))).open = true;
        
        soundController.DoorOpen();
        
        LaundryRoom_Interaction tempMission = ((LaundryRoom_Interaction)mainCamera.GetComponent(typeof(LaundryRoom_Interaction)));
        tempMission.hasScared = true;
    }
}
