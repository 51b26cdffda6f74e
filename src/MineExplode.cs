using UnityEngine;

public class MineExplode : MonoBehaviour {
	
	public AudioClip Hurt;
	public AudioClip Explosion;
	
	private GameObject Mine;
	
	// Use this for initialization
	void Start () {
		// Kept stopped until the player enters the trigger.
		particleSystem.Stop();
	}
	
	void OnTriggerEnter(Collider other) {
		if(other.tag == "Player"){
			particleSystem.Play();
			audio.PlayOneShot(Hurt);
			audio.PlayOneShot(Explosion);
			// Removed once it has played its duration, so the explosion is seen.
			Destroy(particleSystem, particleSystem.duration);
			// Found by its scene name, not taken from this object.
			Mine = GameObject.Find("Mine");
			Mine.GetComponent<MeshRenderer>().enabled = false;
			}
		}	
	}
