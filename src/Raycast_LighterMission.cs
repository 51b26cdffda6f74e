/*
 * Runs a timed lighter-and-oil puzzle from a forward ray cast each frame. Looking at the "Lighter"
 * shows a prompt, and E hides the lighter and sets hasLighterFuel. The first look at the
 * "OilSpill" starts a 30-second countdown, after which the lighter no longer responds. Touching an
 * "EnemyDis" trigger starts SchoolPower, which hands over to Raycast_FuelMission.
 */
using System.Collections;

[System.Serializable]
public class Raycast_LighterMission : UnityEngine.MonoBehaviour
{
    public int rayLength = 10;
	public UnityEngine.GameObject lightFuelGUI;
	public UnityEngine.GameObject objective2;
	public UnityEngine.GameObject lighterFuel;
	public UnityEngine.GameObject fireParticles;
	public UnityEngine.GameObject enemyObject;
	public UnityEngine.GameObject lookBehindText;
	public UnityEngine.GameObject oilSpill;
	public UnityEngine.GameObject player;
	public UnityEngine.GameObject mCamera;
	public UnityEngine.GameObject schoolLight;
	public UnityEngine.GameObject enemyCollider;
	public bool hasLighterFuel = false;
	public float timer = 30.00f;
	public bool hasLooked = false;

    public virtual void Update()
    {
		UnityEngine.RaycastHit hit = default(UnityEngine.RaycastHit);
		UnityEngine.Vector3 forward = transform.TransformDirection(UnityEngine.Vector3.forward);
		if (UnityEngine.Physics.Raycast(transform.position, forward, out hit, rayLength))
		{
			if (hit.collider.CompareTag("OilSpill"))
			{
				hasLooked = true;
				if (timer > 0)
				{
					if (hasLighterFuel == true && UnityEngine.Input.GetKeyDown("e"))
					{
						StartCoroutine(this.SetFire());
					}
				}
			}
			// The countdown only advances on frames where the ray hits some collider; for example,
			// 30 s of looking at walls after the first glance at the spill brings timer to 0.
			if (hasLooked == true)
				timer -= UnityEngine.Time.deltaTime;
			// Clamping at zero also ends the else chain, so once time runs out the Lighter branch
			// and its prompt are skipped.
			if (!(timer > 0))
				timer = 0;
			else if (hit.collider.CompareTag("Lighter"))
			{
				lightFuelGUI.SetActive(true);
				if (UnityEngine.Input.GetKeyDown("e"))
				{
					lightFuelGUI.SetActive(false);
					lighterFuel.SetActive(false);
					hasLighterFuel = true;
				}
			}
			else
				lightFuelGUI.SetActive(false);
		}
    }
	
	public virtual void OnTriggerEnter(UnityEngine.Collider Col)
	{
		if (Col.CompareTag("EnemyDis"))
		{
			StartCoroutine(SchoolPower());
		}
	}
	
	public virtual IEnumerator SetFire()
	{
		yield return new UnityEngine.WaitForSeconds(20);
	}
	
		public virtual IEnumerator SchoolPower()
	{
		schoolLight.SetActive(false);
		enemyObject.SetActive(false);
		objective2.SetActive(true);
		// objective2 stays visible for 20 s of scaled time before the fuel mission is enabled on
		// mCamera.
		yield return new UnityEngine.WaitForSeconds(20);
		objective2.SetActive(false);
		((Raycast_FuelMission)mCamera.GetComponent(typeof(Raycast_FuelMission))).enabled = true;
		// Disabling this component stops Update, so the ray checks above end here.
		this.enabled = false;
	}
}
