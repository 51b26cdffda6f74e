using UnityEngine;

[System.Serializable]
public partial class SaveController_SaveBattery : MonoBehaviour 
{
	public GameObject batteryManager;
	public bool inSchool;

	/// <summary>
	/// Awake runs before the other scripts' Start, so the battery count is in place before they use
	/// it.
	/// </summary>
	public virtual void Awake()
	{
		if(inSchool == true)
		Load();
	}

	//Loads the batteries from previous scene into school scene
	public virtual void Load()
	{
		Inventory batteryClass = (Inventory)batteryManager.GetComponent(typeof(Inventory));
		batteryClass.batteries  = ES2.Load<int>("batteries");
	}

	//Saves the batteries for the next scene to load
	public virtual void Save()
	{
		Inventory batteryClass = (Inventory)batteryManager.GetComponent(typeof(Inventory));
		ES2.Save(batteryClass.batteries, "batteries");
	}

	public virtual void OnTriggerEnter(Collider Col)
	{
		// Saving is triggered when the player walks into this trigger.
		if(Col.CompareTag("Player"))
		{
			Save();
		}
	}
}
