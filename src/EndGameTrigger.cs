/*
 * Drives an end-of-game lift sequence and a separate sound event, chosen by the endGame and
 * diarrhea flags, when the player enters this trigger. OnTriggerEnter runs the timeline and opens
 * a three-second window through canShake, during which Update starts CameraShake coroutines one
 * after another.
 */
using System;
using UnityEngine;

[Serializable]
public class EndGameTrigger : MonoBehaviour
{
	public GameObject fadeWhite;

	public GameObject toiletFlush;

	public GameObject diarrheaSound;

	public GameObject fadeAudio;

	public bool endGame;

	public bool diarrhea;

	public GameObject elevDoor1;

	public GameObject elevDoor2;

	public GameObject doorSound;

	public GameObject liftHalt;

	public GameObject doorBang;

	public GameObject redLight;

	public GameObject gasFilling;

	public GameObject crossHair;

	/// <summary>
	/// Shake amplitude for the first cycle, in local units along the camera's x axis; each later
	/// cycle multiplies it by decreasePercentage.
	/// </summary>
	public float startingShakeDistance;

	public float decreasePercentage;

	public float shakeSpeed;

	public int numberOfShakes;

	public Camera cam;

	public GameObject player;

	private bool canShake;

	private bool shaking;

	public GameObject liftlightModel;

	public GameObject liftLight;

	public Science_Interaction interactionScript;

	public SoundController soundController;

	public EndGameTrigger()
	{
		startingShakeDistance = 0.8f;
		decreasePercentage = 0.5f;
		shakeSpeed = 50;
		numberOfShakes = 10;
	}

	public virtual void Start()
	{
		soundController.GetComponent(typeof(SoundController));
		interactionScript.GetComponent(typeof(Science_Interaction));
	}
	
	public virtual System.Collections.IEnumerator CameraShake()
	{
		shaking = true;
		float hitTime = Time.time;
		// Only x is shaken and restored, so changes to y and z made during the shake are kept.
		float originalPosition = cam.transform.localPosition.x;
		int shake = numberOfShakes;
		float shakeDistance = startingShakeDistance;
		while (shake != 0)
		{
			// Phase grows at shakeSpeed radians per second; with 50, one full sine cycle takes
			// about 0.126 seconds.
			float phase = (Time.time - hitTime) * shakeSpeed;
			Vector3 localPosition = cam.transform.localPosition;
			localPosition.x = originalPosition + (Mathf.Sin(phase) * shakeDistance);
			cam.transform.localPosition = localPosition;
			// Past 2π one cycle is done, so the clock restarts and the amplitude drops; the
			// defaults give 0.8, 0.4, 0.2 and so on over ten cycles.
			if (phase > 6.2831855f)
			{
				hitTime = Time.time;
				shakeDistance *= decreasePercentage;
				shake--;
			}
			yield return null;
		}
		Vector3 resetPosition = cam.transform.localPosition;
		resetPosition.x = originalPosition;
		cam.transform.localPosition = resetPosition;
		shaking = false;
	}

	/// <summary>
	/// Shakes start only while canShake is true, which the trigger sequence holds for 3 seconds;
	/// one at a time, so each starts from where the last one put the camera back.
	/// </summary>
	public virtual void Update()
	{
		if (canShake && !shaking)
		{
			StartCoroutine(CameraShake());
		}
	}

	public virtual System.Collections.IEnumerator OnTriggerEnter(Collider Col)
	{
		if (Col.CompareTag("Player"))
		{
			if (endGame)
			{
				// Freezes the player by disabling input, footsteps, head bob and the character
				// controller before the lift scene plays.
				toiletFlush.SetActive(true);
				crossHair.SetActive(false);
				((FPSInputController)player.GetComponent(typeof(FPSInputController))).enabled = false;
				((PlayerFootsteps)player.GetComponent(typeof(PlayerFootsteps))).enabled = false;
				((HeadBob)cam.GetComponent(typeof(HeadBob))).enabled = false;
				((CharacterController)player.GetComponent(typeof(CharacterController))).enabled = false;
				yield return new WaitForSeconds(9);
				elevDoor1.animation.Play("LiftDoor_EndGameClose1");
				elevDoor2.animation.Play("LiftDoor_EndGameClose2");
				doorSound.SetActive(true);
				yield return new WaitForSeconds(5);
				doorBang.SetActive(true);
				yield return new WaitForSeconds(5);
				liftHalt.SetActive(true);
				yield return new WaitForSeconds(11);
				// Update starts shakes only while this flag is set, so shaking begins about 30
				// seconds after entry (9 + 5 + 5 + 11).
				canShake = true;
				yield return new WaitForSeconds(3);
				canShake = false;
				soundController.ElevAlarm();
				liftlightModel.SetActive(false);
				liftLight.SetActive(false);
				redLight.SetActive(true);
				redLight.animation.Play();
				yield return new WaitForSeconds(3);
				gasFilling.audio.Play();
				yield return new WaitForSeconds(3);
				((FadeOut_EndGame)fadeWhite.GetComponent(typeof(FadeOut_EndGame))).enabled = true;
				yield return new WaitForSeconds(10);
				fadeAudio.SetActive(true);
			}
			// Checked after the endGame branch finishes, so with both flags set this event follows
			// the whole lift sequence.
			if (diarrhea)
			{
				diarrheaSound.SetActive(true);
				// canUse1 is set as soon as the sound starts, not after the 17-second wait.
				interactionScript.canUse1 = true;
				yield return new WaitForSeconds(17);
				diarrheaSound.SetActive(false);
				this.gameObject.SetActive(false);
			}
		}
	}
}
