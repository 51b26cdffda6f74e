/*
 * When the player enters the trigger, hides the mesh of an object named Mine and moves the player
 * Transform to destination.
 */
using UnityEngine;


public class MineSplode : MonoBehaviour {
	
	public AudioClip Hurt;
	public AudioClip Explosion;
	
	private GameObject Mine;
	
	public Transform destination;
	public Transform player;
	
	void Start () {
	}
	
	void OnTriggerEnter(Collider other) {
		if(other.tag == "Player"){

			// Find returns the first active object named Mine, which need not be this one.
			Mine = GameObject.Find("Mine");
			Mine.GetComponent<MeshRenderer>().enabled = false;
			
			KillPlayer();
			}
		}	
	
	void KillPlayer (){
		player.transform.position = destination.position;
		}
	}
