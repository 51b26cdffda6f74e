/*
 * When the player enters this trigger, it plays a phone notification and shows the phone box and
 * its light for two seconds. It then hides them, starts the background audio and opens the
 * basement door through its DoorOpen component. UnlockDoor opens the baggage room door, sets the
 * easel scare flag on the camera's Raycast_FuelMission and turns on the scare collider and easel.
 * While canText is true, Update counts textTimer down, and each time it runs out it shows one
 * random entry from each of the four text arrays for maxTimer seconds.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class BasementScaresArray : MonoBehaviour
{

public GameObject mainCamera;
//for text stuff
public GameObject mobilePhoneBox;
public GameObject notificationSound;
public GameObject backgroundAudio;
public GameObject mobileboxLight;

public GameObject scareCollider;
public GameObject easelObject;

private bool canText = false;
public float textTimer = 0f;
public float maxTimer = 0f;
public GameObject[] texts1;
private GameObject newText1;
public GameObject[] texts2;
private GameObject newText2;
public GameObject[] texts3;
private GameObject newText3;
public GameObject[] texts4;
private GameObject newText4;
public GameObject basementDoor;
public GameObject textMessages;
public GameObject baggageroomDoor;

public GameObject phonemessageCollider;

public GameObject bgaudioTrigger;

public SoundController soundController;


	// Use this for initialization
	void Start ()
	{
	
	soundController.GetComponent<SoundController>();
		mainCamera = GameObject.Find("Main Camera");
	}
	
	/// <summary>
	/// Declared as IEnumerator so Unity runs it as a coroutine, which lets the two-second wait sit
	/// between showing and hiding the phone.
	/// </summary>
	public IEnumerator OnTriggerEnter(Collider Col)
	{
	
		if(Col.CompareTag("Player"))
	{
			notificationSound.audio.Play();
			notificationSound.SetActive(true);
			mobilePhoneBox.SetActive(true);
			mobileboxLight.SetActive(true);
			phonemessageCollider.SetActive(false);
			bgaudioTrigger.audio.Stop();
	
		yield return new WaitForSeconds (2);
					backgroundAudio.audio.Play();
			mobilePhoneBox.SetActive(false);
			mobileboxLight.SetActive(false);
			scareCollider.SetActive(false);
			
			((DoorOpen)basementDoor.GetComponent(typeof(DoorOpen))).open = true;
			
			soundController.DoorOpen();
	}
	}
	
	
	public void UnlockDoor()
	{
	((DoorOpen)baggageroomDoor.GetComponent(typeof(DoorOpen))).open = true;
	baggageroomDoor.tag = "Door";
	
	soundController.DoorOpen();
	
	// Finds the camera by name instead of using mainCamera, so an object named Main Camera that
	// carries Raycast_FuelMission must exist when this runs.
	Raycast_FuelMission tempMission = ((Raycast_FuelMission)GameObject.Find("Main Camera").GetComponent(typeof(Raycast_FuelMission)));
	tempMission.easelScare1 = true;
	
	scareCollider.SetActive(true);
	easelObject.SetActive(true);

	}
	
	void Update ()
	{
		if(canText == true)
		{
			textTimer -= Time.deltaTime;
			
			// textTimer is reset only in the fourth block, so all four blocks fire in the same
			// frame; with maxTimer 5, one pick from each array shows for 5 s and the next picks
			// come 5 s later.
			if(textTimer <= 0)
			{
				// Random.Range with ints excludes the upper bound, so every index can be picked;
				// an empty array would make index 0 fail.
				newText1 = texts1[Random.Range(0, texts1.Length)];
				StartCoroutine(HideText1());
			}
			
			if(textTimer <= 0)
			{
				newText2 = texts2[Random.Range(0, texts2.Length)];
				StartCoroutine(HideText2());
			}
			
			if(textTimer <= 0)
			{
				newText3 = texts3[Random.Range(0, texts3.Length)];
				StartCoroutine(HideText3());
			}
			
			if(textTimer <= 0)
			{
				newText4 = texts4[Random.Range(0, texts4.Length)];
				textTimer = maxTimer;
				 StartCoroutine(HideText4());
			}
		}
	}
	
	IEnumerator HideText1()
	{
		newText1.SetActive(true);
		yield return new WaitForSeconds(maxTimer);
		newText1.SetActive(false);
	}
	
	IEnumerator HideText2()
	{
		newText2.SetActive(true);
		yield return new WaitForSeconds(maxTimer);
		newText2.SetActive(false);
	}
	
	IEnumerator HideText3()
	{
		newText3.SetActive(true);
		yield return new WaitForSeconds(maxTimer);
		newText3.SetActive(false);
	}
	
	IEnumerator HideText4()
	{
		newText4.SetActive(true);
		yield return new WaitForSeconds(maxTimer);
		newText4.SetActive(false);
	}
}
