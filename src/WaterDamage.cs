/*
 * Drains playerHealth while canBreath is false and loops a choking clip. Health is restored to 10
 * only once breathing is back and a full Wait cycle has run.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class WaterDamage : MonoBehaviour 
{
	public GameObject player;
	public bool canBreath = true;
	private bool playOnce;
	private bool hasWait = true;
	private string levelToLoad;
	public GameObject mainCamera;
	public GameObject cameraDeath;
	public float playerHealth = 10f;
	public float healthFall = 2;
	public AudioClip choking;

	public virtual void Start () 
	{
		// Looks both objects up by name at start, replacing whatever the inspector held.
		player = GameObject.Find("First Person Controller");
		mainCamera = GameObject.Find("Main Camera");
	}

	public virtual IEnumerator Death()
	{
		yield return null;
	}

	public virtual void Update()
	{
		if(canBreath == false)
		{
			// Example: at the default 2 per second, health falls from 10 to 0 in 5 seconds.
			playerHealth -= healthFall * Time.deltaTime;
			
			if(!audio.isPlaying && hasWait)
			{
				audio.clip = choking;
				audio.Play();
				StartCoroutine(Wait());
			}
			
		}
		else if(canBreath == true && playOnce == true)
		{
			playerHealth = 10;
			audio.Stop();
			playOnce = false;
		}

		if(canBreath == false && playerHealth <= 0)
		{
			StartCoroutine(Death());
		}
	}

	/// <summary>
	/// hasWait blocks restarting the clip for about a second. playOnce is set only here, so the
	/// recovery branch in Update waits for this coroutine to finish.
	/// </summary>
	public virtual IEnumerator Wait()
	{
		yield return new WaitForSeconds (0.1f);
		hasWait = false;
		yield return new WaitForSeconds (1f);
		hasWait = true;
		playOnce = true;
	}
}
