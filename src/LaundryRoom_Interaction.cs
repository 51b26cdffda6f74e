using UnityEngine;
using System.Collections;

[System.Serializable]
public class LaundryRoom_Interaction : MonoBehaviour {

	public int rayLength = 10;

	public int waitTimer = 120;

	public GameObject crosshairNorm;

	public GameObject crosshairHigh;

	public GameObject questionMarkGUI;

	public GameObject note;

	public GameObject secretDoor;

	public GameObject doorSound;

	public GameObject boxSound;

	public GameObject normalDoor;

	public GameObject bodyRoom;

	public GameObject liftDoorCol;

	public GameObject buttonAudio;

	public GameObject fadeOut;

	public GameObject door1;

	public GameObject door2;

	public GameObject liftdoorAudio;

	bool hasMoved = false;

	bool hasElev = false;

	public bool hasScared;

	public SoundController soundController;

	// Use this for initialization
	public virtual void Start () {
	
		// Unlike the other scripts, SoundController is taken from this same GameObject here, so it
		// must sit beside this script.
		soundController = (SoundController)GetComponent (typeof(SoundController));

		StartCoroutine (Mission());
	}

	public virtual IEnumerator Mission(){
		//wait 2 minutes then close box and open dor, triggers body room event
		yield return new WaitForSeconds (waitTimer);

		bodyRoom.SetActive (true);
		// Untagging the door stops the ray treating it as interactive once it has been opened by
		// the event.
		normalDoor.tag = "Untagged";
		((DoorOpen)normalDoor.GetComponent(typeof(DoorOpen))).open = true;

		// sound for the box door shutting
		boxSound.SetActive (true);

		soundController.DoorOpen ();
	}
	
	// Update is called once per frame
	public virtual void Update () {
	
		RaycastHit hit = new RaycastHit ();
		
		Vector3 fwd = transform.TransformDirection (Vector3.forward);
		
		if (Physics.Raycast(transform.position, fwd, out hit, rayLength))
		{
			if(hit.collider.CompareTag("BlockedDoor")){
				
				CrosshairHighlight();
				
				if(Input.GetKeyDown("e")){
					
					// player canno enter door red light is flashed to indicate player cannot open door 
					StartCoroutine(soundController.BlockedDoor());
					CrosshairNormal();
				}
			}

			else if (hit.collider.CompareTag("Tent") && hasScared){
				
				CrosshairHighlight();
				questionMarkGUI.SetActive(true);
				
				if(Input.GetKeyDown("e")){
					StartCoroutine(ButtonPress());
				}
				
			}

			else if(hit.collider.CompareTag("Drink")){

				// The hit object is stored in note so the NoteViewer component on that specific drink is
				// used.
				note = hit.collider.gameObject; 

				CrosshairHighlight();
				
				if(Input.GetKeyDown("e")){

					((NoteViewer)note.GetComponent(typeof(NoteViewer))).enabled = true;

					StartCoroutine(((NoteViewer)note.GetComponent(typeof(NoteViewer))).ShowLaundryNote());

					StartCoroutine(soundController.CollectNote());
					CrosshairNormal();
					
				}
				
			}

			else if(hit.collider.CompareTag("Elevator")){

				CrosshairHighlight();
				
				if(Input.GetKeyDown("e")){
					StartCoroutine(ElevatorDoor());
					CrosshairNormal();
					
				}
				
			}

			else {
				CrosshairNormal ();
				questionMarkGUI.SetActive (false);
			}
		}

		else {
			CrosshairNormal ();
			questionMarkGUI.SetActive (false);
		}
	}

	//				LAUNDRY ROOM EVENTS						//
	
	public virtual IEnumerator ButtonPress () {

		// button audio plays
		buttonAudio.audio.Play();
		// hasScared is cleared first so pressing e again during the 3 second wait cannot start a
		// second press.
		hasScared = false;
		questionMarkGUI.SetActive(false);

		CrosshairNormal();

		// a wait of 3 seconds before which the door will open
		yield return new WaitForSeconds(3);
		hasMoved = true;

		//triggers the laundry rooms secret door to open
		secretDoor.animation.Play ();
		doorSound.SetActive (true);

	}


	public virtual IEnumerator ElevatorDoor(){

		//activates the lift door collider
		liftDoorCol.SetActive (true);

		liftdoorAudio.SetActive (true);

		door1.animation.Play();
		door2.animation.Play();

		//wait of 3 seconds before transision into new level
		yield return new WaitForSeconds (3);

		((FadeOutScript)fadeOut.GetComponent (typeof(FadeOutScript))).enabled = true;
	}

	public virtual void CrosshairNormal(){
		crosshairNorm.SetActive (true);
		crosshairHigh.SetActive (false);
	}
	
	public virtual void CrosshairHighlight(){
		crosshairNorm.SetActive (false);
		crosshairHigh.SetActive (true);
	}

}
