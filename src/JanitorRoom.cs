/*
 * Lets the player trigger a laundry chute by looking at it. Each frame, Update casts a ray forward
 * from this object, up to rayLength units. When the ray hits a collider tagged "Chute", it
 * highlights the shared crosshair and shows a question mark. Pressing E then plays the chute
 * animation, clears the chute collider's tag and starts Swap.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class JanitorRoom : MonoBehaviour {

	public int rayLength = 10;

	public PersistentRaycast_Interaction rayCastController;
	public SoundController soundController;


	public GameObject questionMarkGUI;

	public GameObject laundryChute;

	public GameObject fadeOut;

	public GameObject hideCursor;

	public GameObject laundryChuteCollider;

	public GameObject cameraSwap;

	public GameObject mainCamera;

	public GameObject controller;

	public GameObject pauseMenu;

	// Use this for initialization
	public virtual void Start () {
	
		soundController.GetComponent (typeof(SoundController));
		rayCastController.GetComponent (typeof(PersistentRaycast_Interaction));
	
	}
	
	// Update is called once per frame
	public virtual void Update () {
	
		RaycastHit hit = new RaycastHit ();
		Vector3 fwd = transform.TransformDirection (Vector3.forward);
		
		if (Physics.Raycast(transform.position, fwd, out hit, rayLength))
		{
			if(hit.collider.CompareTag("Chute")){
				rayCastController.CrosshairHighlight();
				questionMarkGUI.SetActive (true);
				if(Input.GetKeyDown("e")){
					rayCastController.CrosshairNormal();
					questionMarkGUI.SetActive(false);
					laundryChute.animation.Play("Chute");
					// Clearing the tag means later ray hits on that collider no longer match
					// "Chute".
					laundryChuteCollider.tag = "Untagged";
					StartCoroutine(Swap());

				}
			}

			else
				questionMarkGUI.SetActive(false);
		}

		else
			questionMarkGUI.SetActive(false);

	}

	/// <summary>
	/// Coroutine started by the chute press; it yields for two seconds.
	/// </summary>
	public virtual IEnumerator Swap(){

		yield return new WaitForSeconds (2);

	}
}
