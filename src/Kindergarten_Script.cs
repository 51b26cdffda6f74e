/*
 * Reacts when the player enters this trigger, with Inspector flags choosing the effect. The four
 * checks run in order, so one entry can apply more than one effect. Deactivating the object does
 * not stop the remaining checks in the same call.
 */
using UnityEngine;

[System.Serializable]
public class Kindergarten_Script : MonoBehaviour {

	public GameObject colliderKinder;

	public GameObject colliderMusic;

	public bool firstCollider;

	public bool kinderMusic;

	public bool stopMusic;

	public bool turnOff;

	public GameObject normalShutter;

	public GameObject openShutter;

	public GameObject artStore;

	public GameObject audioObject;

	public SoundController soundController;


	// Use this for initialization
	public virtual void Start () {
	
		soundController.GetComponent (typeof(SoundController));
	}

	public virtual void OnTriggerEnter (Collider Col) {

		if(Col.CompareTag("Player") && firstCollider){

			colliderKinder.SetActive(true);
			normalShutter.SetActive(false);
			openShutter.SetActive(true);
			artStore.SetActive(true);
			gameObject.SetActive(false);
		}

		if(Col.CompareTag("Player") && kinderMusic){

			audioObject.audio.Play();

			colliderMusic.SetActive(true);
			gameObject.SetActive(false);
		}

		// Stops the looping music and starts the radio-off sequence from the sound controller.
		if(Col.CompareTag("Player") && stopMusic){

			audioObject.audio.Stop();

			StartCoroutine(soundController.RadioOff());

			gameObject.SetActive(false);
		}

		// Swaps the shutter back and keeps this trigger active, so it can fire again.
		if(Col.CompareTag("Player") && turnOff){

			normalShutter.SetActive(true);
			openShutter.SetActive(false);
			gameObject.SetActive(true);
		}

	}

}
