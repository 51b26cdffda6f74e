/*
 * On player entry, switches off lightOff and then this trigger, so it fires once.
 */
using UnityEngine;

[System.Serializable]
public class LightOff_School : MonoBehaviour {

	public GameObject lightOff;

	public virtual void OnTriggerEnter (Collider Col) {
		
		if(Col.CompareTag("Player")){
						
			lightOff.SetActive(false);
			gameObject.SetActive(false);

			
		}
	}

}
