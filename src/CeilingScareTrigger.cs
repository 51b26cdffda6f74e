/*
 * When the player enters, it shows the monster, turns on its audio and pushes three rigidbodies
 * up, backward and down relative to this trigger. Fifteen seconds later it deactivates the
 * trigger.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class CeilingScareTrigger : MonoBehaviour 
{
public GameObject monster;
public GameObject audioMon;
public float thrust;

public Rigidbody rb;
public Rigidbody rb1;
public Rigidbody rb2;

void Start () 
{
	rb.GetComponent<Rigidbody>();
	rb1.GetComponent<Rigidbody>();
	rb2.GetComponent<Rigidbody>();
}

public IEnumerator OnTriggerEnter(Collider Col)
	{
	
	if(Col.CompareTag("Player"))
	{
	monster.SetActive(true);
	audioMon.SetActive(true);
	
	// Each push is 10 * 20 = 200 in AddForce's default force mode, applied once.
	rb.AddForce(transform.up * 10 * 20);
	rb1.AddForce(-transform.forward * 10 * 20);
	rb2.AddForce(-transform.up * 10 * 20);
	
	yield return new WaitForSeconds (15);
	
	gameObject.SetActive(false);
	
	}
	
	}
}
