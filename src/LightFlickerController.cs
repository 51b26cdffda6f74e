using UnityEngine;

[System.Serializable]
public class LightFlickerController : MonoBehaviour {

	public float timer;

	public bool countDown = true;

	/// <summary>
	/// Every entry in choices must be 1 or 2; any other value makes Update do nothing, keeping the
	/// light as it is.
	/// </summary>
	public int[] choices = new int[]{1,2};

	public int result;

	public bool hasChosen;

	public bool hasCaught;

	public GameObject mainLight;

	public GameObject lightFixture;


	public float initialValue;
	
	// Update is called once per frame
	public virtual void Update () {
		
		// counts down the time left till the event will flicker
		if(countDown)
			timer -= Time.deltaTime;
		
		// when it gets to zero it will del all info and choose nunbers agin
		if (timer <= 0) {
			ChooseNumber();
			// Resets to initialValue; if that is zero or less a new number is chosen every frame.
			timer = initialValue;
		}

		if(result == 1 && hasCaught == false)
			Flicker();
		else if(result == 2 && hasCaught == false)
			DontFlicker();

	}

	public virtual void Flicker()
	{
		mainLight.SetActive (false);

		lightFixture.SetActive (false);

		hasCaught = false;
	}

	public virtual void DontFlicker()
	{
		mainLight.SetActive (true);

		lightFixture.SetActive (true);

		hasCaught = false;
		
	}



	public virtual void ChooseNumber(){
		// defines length of array
		int n = choices.Length;
		int i;
		
		// chooses a random index between 0 and n, giving a result of 1 or 2
		i = Random.Range(0, n);	
		result = choices[i];
		
		}

}
