using UnityEngine;
using System.Collections;

[System.Serializable]
public class Kindergarten_Ray : MonoBehaviour {

	public int rayLength = 7;

	bool kinderEaselBool = true;

	public GameObject wallBlocker;

	public GameObject raycast1;

	public GameObject door;

	public GameObject kinderEasel;

	public GameObject easelCollider;

	public GameObject removeObjects;

	public GameObject jackBox;

	public GameObject radio;

	public GameObject jackinBox;

	public GameObject handle;

	public GameObject blackPlane;

	public GameObject normEasel;

	public GameObject changeEasel;

	public GameObject endCollider;

	public SoundController soundController;

	bool canPlay = true;

	// Use this for initialization
	public virtual void Start () {

		wallBlocker.SetActive (true);

		((DoorOpen)door.GetComponent(typeof(DoorOpen))).open = false; // find door script from door component in hierarchy
		door.tag = "Untagged"; // door is untagged so it cannot be used yet
		soundController.GetComponent (typeof(SoundController));
	}
	
	// Update is called once per frame
	public virtual void Update () {
		
		RaycastHit hit = new RaycastHit ();
	
		Vector3 fwd = transform.TransformDirection (Vector3.forward);
		
		if (Physics.Raycast(transform.position, fwd, out hit, rayLength)){

			// if raycast hits object tagged plank open door and remove barrier
			if(hit.collider.CompareTag("Plank") && canPlay){

				//remove radio once unlocked door
				removeObjects.SetActive(false);
				jackBox.SetActive(true);
				radio.SetActive(false);

				// Untagging the plank and clearing canPlay makes the sequence run once.
				raycast1.tag = "Untagged";

				//start wait for 20 seconds
				canPlay = false;
				StartCoroutine(BoxAnimate());
			}

			// if object is tagged easel scare then play audio, easel scare animation, change tag
			else if(hit.collider.CompareTag("EaselScare") && kinderEaselBool){

				StartCoroutine (soundController.PaintingScare());

				easelCollider.SetActive(false);

				endCollider.SetActive(true);

				//main ray is disabled
				this.enabled = false;
			}
		}
	}


	public virtual IEnumerator BoxAnimate(){

		yield return new WaitForSeconds (20);

		jackinBox.animation.Play();

		((AnimSpeed)jackinBox.GetComponent(typeof(AnimSpeed))).enabled = true;

		handle.animation.Stop();

		yield return new WaitForSeconds (10);
		// The black plane hides the swaps of easel, radio and objects while they happen, then is
		// removed 0.25 s later.
		blackPlane.SetActive(true);
		wallBlocker.SetActive(false);
		door.tag = "Door";
		removeObjects.SetActive(true);
		normEasel.SetActive(false);
		changeEasel.SetActive(true);
		jackBox.SetActive(false);
		radio.SetActive(true);

		yield return new WaitForSeconds(0.25f);
		blackPlane.SetActive(false);
		kinderEasel.SetActive(true);
		easelCollider.SetActive(true);

	}
}
