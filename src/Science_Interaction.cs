/*
 * Drives the look-and-press interactions in one area: each frame a ray from this transform along
 * its forward axis, up to rayLength units, is checked against tags in order, and the first match
 * highlights the crosshair and acts on E. Doors toggle, notes open through NoteViewer, and the
 * "Tent" and "Shutter" screens alternate through canUse1 and canUse2 until the Shutter unlocks the
 * "InputPad", which runs the lift sequence. soundController must be found in Start before any
 * interaction fires, since each branch calls it.
 */
using System.Collections;

[System.Serializable]
public class Science_Interaction : UnityEngine.MonoBehaviour
{
    public int rayLength = 10;

	private bool showGUI = false;

	public UnityEngine.GameObject door;
	public UnityEngine.GameObject lockerDoor;
	public UnityEngine.GameObject note;
	public UnityEngine.GameObject endgameCollider;
	
	public UnityEngine.GameObject projectorLight;
	public UnityEngine.GameObject textScreen;
	public UnityEngine.GameObject blankScreen;
	public UnityEngine.GameObject firstNote;
	public UnityEngine.GameObject reportScreen;
	public UnityEngine.GameObject blank2Screen;
	public UnityEngine.GameObject secondNote;
	
	public UnityEngine.GameObject elevDoor1;
	public UnityEngine.GameObject elevDoor2;
	public UnityEngine.GameObject doorSound;
	public UnityEngine.GameObject liftLight;
	public UnityEngine.Texture redTex;
	
	public bool canUse1 = false;
	public bool canUse2 = false;
	public bool useElevator = false;
	public bool usedOnce = false;
	
	public UnityEngine.GameObject crosshairNorm;
	public UnityEngine.GameObject crosshairHigh;
	
	public SoundController soundController;
	
    public virtual void Start()
    {
		// Read from this same object; without a SoundController every interaction throws.
		soundController = ((SoundController)GetComponent(typeof(SoundController)));
    }

    public virtual void Update()
    {
		UnityEngine.RaycastHit hit = default(UnityEngine.RaycastHit);
		UnityEngine.Vector3 fwd = transform.TransformDirection(UnityEngine.Vector3.forward);
		if (UnityEngine.Physics.Raycast(transform.position, fwd, out hit, rayLength))
		{
			if (hit.collider.CompareTag("Door"))
			{
				door = hit.collider.gameObject;
				this.CrosshairHighlight();
				// The else-if means one press flips the door once: with open false, E sets it true
				// and the closing branch is not reached that frame.
				if (UnityEngine.Input.GetKeyDown("e") && ((DoorOpen)door.GetComponent(typeof(DoorOpen))).open == false)
				{
					((DoorOpen)door.GetComponent(typeof(DoorOpen))).open = true;
					soundController.DoorOpen();
				}		
				else if (UnityEngine.Input.GetKeyDown("e") && ((DoorOpen)door.GetComponent(typeof(DoorOpen))).open == true)
				{
					((DoorOpen)door.GetComponent(typeof(DoorOpen))).open = false;
					soundController.DoorClose();
				}
			}
			else if (hit.collider.CompareTag("Drink"))
			{
				note = hit.collider.gameObject;
				this.CrosshairHighlight();
				if (UnityEngine.Input.GetKeyDown("e"))
				{
					((NoteViewer)note.GetComponent(typeof(NoteViewer))).enabled = true;
					StartCoroutine(((NoteViewer)note.GetComponent(typeof(NoteViewer))).ShowNote());
					StartCoroutine(soundController.CollectNote());
					this.CrosshairNormal();
				}
			}
			else if (hit.collider.CompareTag("BlockedDoor"))
			{
				this.CrosshairHighlight();
				if (UnityEngine.Input.GetKeyDown("e"))
				{
					StartCoroutine(soundController.BlockedDoor());
					this.CrosshairNormal();
				}
			}
			else if (hit.collider.CompareTag("Tent") && canUse1)
			{
				this.CrosshairHighlight();
				if (UnityEngine.Input.GetKeyDown("e"))
				{
					// The first press also starts the projector; later presses only switch the
					// screens back.
					if (!usedOnce)
					{
						StartCoroutine(soundController.ComputerClick());
						StartCoroutine(soundController.ProjectorStart());
						textScreen.SetActive(true);
						blankScreen.SetActive(false);
						projectorLight.SetActive(true);
						endgameCollider.SetActive(true);
						firstNote.SetActive(true);
						secondNote.SetActive(false);
						// Worked cycle: the first Tent press leaves canUse1 false, canUse2 true
						// and usedOnce true; the Shutter then sets canUse1 true, canUse2 false and
						// useElevator true; a second Tent press swaps screens back without
						// restarting the projector.
						canUse1 = false;
						canUse2 = true;
						usedOnce = true;
					}
					else if (usedOnce)
					{
						StartCoroutine(soundController.ComputerClick());
						textScreen.SetActive(true);
						blankScreen.SetActive(false);
						firstNote.SetActive(true);
						secondNote.SetActive(false);
						canUse1 = false;
						canUse2 = true;
					}
				}
			}
			else if (hit.collider.CompareTag("Shutter") && canUse2)
			{
				this.CrosshairHighlight();
				if (UnityEngine.Input.GetKeyDown("e"))
				{
					StartCoroutine(soundController.ComputerClick());
					reportScreen.SetActive(true);
					blank2Screen.SetActive(false);
					firstNote.SetActive(false);
					secondNote.SetActive(true);
					canUse1 = true;
					canUse2 = false;
					endgameCollider.SetActive(true);
					useElevator = true;
				}
			}
			else if (hit.collider.CompareTag("InputPad") && useElevator)
			{
				this.CrosshairHighlight();
				if (UnityEngine.Input.GetKeyDown("e"))
				{
					// Cleared before the lift starts so further presses during its 18 seconds are
					// ignored, until the Shutter sets it again.
					useElevator = false;
					StartCoroutine(WaitForLift());
				}
			}
			// Looking away from a door drops its highlight and the door; other hits leave the crosshair as it is.
			else if (door != null)
			{
				showGUI = false;
				this.CrosshairNormal();
				door = null;
			}
		}
		else
		{
			// A miss resets the crosshair every frame, even if nothing was highlighted.
			showGUI = false;
			this.CrosshairNormal();
			door = null;
		}
    }
	
	public virtual IEnumerator WaitForLift()
	{
		// renderer.material gives this renderer its own material instance, so only this light
		// switches to the red texture.
		liftLight.renderer.material.mainTexture = redTex;
		StartCoroutine(soundController.ElevatorMove());
		// 13 seconds of travel sound, then the doors open with their sound object on for another 5
		// seconds.
		yield return new UnityEngine.WaitForSeconds(13);
		doorSound.SetActive(true);
		elevDoor1.animation.Play("LiftDoor_EndGame1");
		elevDoor2.animation.Play("LiftDoor_EndGame2");
		yield return new UnityEngine.WaitForSeconds(5);
		doorSound.SetActive(false);
	}
	
    public virtual void CrosshairNormal()
    {
		crosshairNorm.SetActive(true);
		crosshairHigh.SetActive(false);
    }
	
    public virtual void CrosshairHighlight()
    {
		crosshairNorm.SetActive(false);
		crosshairHigh.SetActive(true);
    }
}
