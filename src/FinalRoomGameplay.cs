/*
 * Plays the final-room timeline from Start with movement locked: fade-ins, ear ringing, voices,
 * then defibObject. It loads the scene named by level about 49 seconds after start.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class FinalRoomGameplay : MonoBehaviour
{
	public GameObject fadeInSecond;

	public GameObject fadeInMain;

	public GameObject ringingEars;

	public GameObject peopleTalking;

	public GameObject defibObject;

	public GameObject heartRateNormal;

	public GameObject heartRateUpper;

	public GameObject heartRateFlatline;

	public GameObject codeSound;

	public GameObject defibSound;

	public GameObject flatlineLoop;

	public GameObject tinnitus;

	public GameObject secondCam;

	public GameObject mainCamera;

	public GameObject player;

	public string level;

	public virtual IEnumerator Start()
	{
		// MoveController is never re-enabled here, so the player stays still until the scene
		// changes.
		player.GetComponent<MoveController>().enabled = false;
		yield return new WaitForSeconds(2);
		fadeInMain.SetActive(true);
		yield return new WaitForSeconds(3);
		fadeInSecond.SetActive(true);
		ringingEars.SetActive(true);
		yield return new WaitForSeconds(19);
		peopleTalking.SetActive(true);
		yield return new WaitForSeconds(3);
		defibObject.SetActive(true);
		// defibObject gets 22 seconds before the scene change.
		yield return new WaitForSeconds(22);
		Application.LoadLevel(level);
	}
}
