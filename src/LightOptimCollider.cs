using UnityEngine;

[System.Serializable]
public class LightOptimCollider : MonoBehaviour {

	//lights

	public GameObject lights1;

	public GameObject lights2;

	public GameObject lights3;

	public GameObject lights4;

	public GameObject upstairsLights;


	public GameObject lightCollider1;

	public GameObject lightCollider2;


	public bool light1On;

	public bool light2On;

	//bool for just the single light collider
	public bool single;
	//bool where the parking zone is turned on 
	public bool zone1;

	//just turns sectino off not on
	public bool turnSectionOff1;




	public virtual void OnTriggerEnter (Collider Col) {
		
		// light1On is checked first, so with both flags set only the light1On branch runs.
		if(Col.CompareTag("Player") && light1On){

			//turns a specific light off
			if (single){
				lights1.SetActive(false);
				lights2.SetActive(true);

				// Each branch swaps which collider is active, so walking back through the other
				// collider reverses the change.
				lightCollider1.SetActive(false);
				lightCollider2.SetActive(true);
			}
	
			//turns lights off in the parking zone from clinic path
			if ( zone1 ){

				lights2.SetActive(false);
				lights3.SetActive(false);

				upstairsLights.SetActive(true);

				lightCollider1.SetActive(false);
				lightCollider2.SetActive(true);

				

			}

			if ( turnSectionOff1){
				lights1.SetActive(true);
				lights2.SetActive(true);

				lightCollider1.SetActive(false);
				lightCollider2.SetActive(true);
			}

		}

		else if (Col.CompareTag("Player") && light2On){

			if (single){
				lights1.SetActive(true);
				lights2.SetActive(false);

				lightCollider1.SetActive(true);
				lightCollider2.SetActive(false);
			}

			if ( zone1){

				lights2.SetActive(true);
				lights3.SetActive(true);

				upstairsLights.SetActive(false);

				lightCollider1.SetActive(true);
				lightCollider2.SetActive(false);

			}

			if ( turnSectionOff1){
				lights1.SetActive(false);
				lights2.SetActive(false);

				lightCollider1.SetActive(true);
				lightCollider2.SetActive(false);
			}
		}
	}

}
