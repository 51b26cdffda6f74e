/*
 * Saves the current scene name when the player enters this trigger. In the school scene it also
 * carries the Inventory battery count across scenes through the batteries key, which Start reads
 * back when the school flag is set.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class SaveController_SaveScene : MonoBehaviour 
{
	private string levelToLoad;
	public GameObject saveIcon;
	public GameObject interactionScript;
	public bool school;

	public virtual void Start()
	{
		if(school == true)
		{
			Inventory batteryClass = (Inventory)interactionScript.GetComponent(typeof(Inventory));
			batteryClass.batteries  = ES2.Load<int>("batteries");
		}
	}

	public virtual IEnumerator Save()
	{
		ES2.Save(Application.loadedLevelName,"savedScene");

		if(school == true)
		{
			Inventory batteryClass = (Inventory)interactionScript.GetComponent(typeof(Inventory));
			ES2.Save(batteryClass.batteries,"batteries");
		}
		Debug.LogWarning("Scene: " + Application.loadedLevelName + " has been saved!");
		yield return new WaitForSeconds (3f);
	}

	public virtual void OnTriggerEnter(Collider Col)
	{
		if(Col.CompareTag("Player"))
		{
			// Every entry by a Player-tagged collider saves again.
			StartCoroutine(Save());
		}
	}
}
