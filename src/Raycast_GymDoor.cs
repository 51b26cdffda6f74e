/*
 * Holds scene references for the gym and computer-room puzzle and, in the code here, unlocks the
 * computer-room door. ComputerRoomTag plays the unlock sound, then after one second retags
 * computerDoor as "Door", the tag that Science_Interaction's raycast treats as an openable door.
 * Start must run first, since the coroutine reads soundController.
 */
using System.Collections;

[System.Serializable]
public class Raycast_GymDoor : UnityEngine.MonoBehaviour
{
    public int rayLength = 10;
    public UnityEngine.GameObject mainCamera;
	
    public UnityEngine.GameObject gymdoorlockedGUI;
	public UnityEngine.GameObject gymdoorunlockGUI;
	public UnityEngine.GameObject boltcutterGUI;
	public UnityEngine.GameObject janitorkeyGUI;
	public UnityEngine.GameObject memorystickGUI;
	public UnityEngine.GameObject usecomputerGUI;
	public UnityEngine.GameObject computerRoomKeyGUI;
	public UnityEngine.GameObject computerRoomDoorOpenGUI;
	public UnityEngine.GameObject computerRoomDoorClosedGUI;
	public UnityEngine.GameObject unuseablecomputerGUI;
	public UnityEngine.GameObject bulbGUI;
    public UnityEngine.GameObject computerquestionmarkGUI;

	public bool isLocked = true;	
    public UnityEngine.GameObject bulbBox;
	public UnityEngine.GameObject computerDoor;
	public UnityEngine.GameObject keyPadSecurity;
	public UnityEngine.GameObject securityroomGUI;
	public UnityEngine.GameObject computers;
	public bool hasmemoryStick = true;	
	public UnityEngine.GameObject gymDoor1;
	public UnityEngine.GameObject gymDoor2;
	public UnityEngine.GameObject gymLights;	
	public UnityEngine.GameObject chain;
	public UnityEngine.GameObject chainObject;
	public UnityEngine.AudioClip chainSound;
	public UnityEngine.GameObject memoryEasel;
	public UnityEngine.GameObject boltCutter;
	public UnityEngine.GameObject keyPad;
	public UnityEngine.GameObject memoryStrick;
	public UnityEngine.GameObject projectorCode;
	public UnityEngine.GameObject projectorLight;
	public UnityEngine.GameObject projectorWhiteLight;
	public bool hasCRoomKey = false;	
	public UnityEngine.GameObject cRoomKey;
	public UnityEngine.GameObject keyObject;
	public UnityEngine.AudioClip keySound;
	public UnityEngine.GameObject computer;
	public UnityEngine.GameObject classComputerCollider;	
	public SoundController soundController;
	public PersistentRaycast_Interaction rayCastController;
	
    public virtual void Start()
    {
		// Both lookups read components on this same object; a missing SoundController leaves the
		// field null and ComputerRoomTag then throws.
		soundController = ((SoundController)GetComponent(typeof(SoundController)));
		rayCastController = ((PersistentRaycast_Interaction)GetComponent(typeof(PersistentRaycast_Interaction)));
    }
	
	public virtual IEnumerator ComputerRoomTag()
	{
		// The sound coroutine runs alongside this one rather than being awaited, so the one-second
		// wait starts together with the sound.
		StartCoroutine(soundController.DoorUnlock());
		yield return new UnityEngine.WaitForSeconds(1);
		computerDoor.tag = "Door";
	}
}
