/*
 * Saves and restores the campfire scene's state. Save writes the scene name, the player position
 * and seven flags read from the FireRaycast_Collection component on interactionScript. Start reads
 * the same keys back onto that component when the scene starts. Save runs only from the on-screen
 * button in OnGUI.
 */
using UnityEngine;

[System.Serializable]
public class SaveController_LightScene_JS : MonoBehaviour 
{
	public GameObject interactionScript;
	public GameObject player;
	private string levelToLoad;
	public int level;

	public virtual void Awake()
	{
	}
	
	public virtual void Save()
	{
		ES2.Save(Application.loadedLevelName,"savedScene");
		ES2.Save(player.transform.position,"playerPosition");
		// The field name matches the forest controller's, but here interactionScript must carry a
		// FireRaycast_Collection rather than an Interaction.
		FireRaycast_Collection interactionClass = (FireRaycast_Collection)interactionScript.GetComponent(typeof(FireRaycast_Collection));
		ES2.Save(interactionClass.canBuild,"canBuild");
		ES2.Save(interactionClass.hasBuilt,"hasBuilt");
		ES2.Save(interactionClass.hasLighter,"hasLighter");
		ES2.Save(interactionClass.fireLit,"fireLit");
		ES2.Save(interactionClass.useOnce,"useOnce");
		ES2.Save(interactionClass.tentBuilt,"tentBuilt");
		ES2.Save(interactionClass.canBuild2,"canBuild2");
	}



	public virtual void Start()
	{
		// Runs on every scene start and overwrites the scene's initial values with the saved ones;
		// the position only when this scene was the one saved, as the other scene saves it too.
		if (ES2.Load<string>("savedScene") == Application.loadedLevelName)
			player.transform.position  = ES2.Load<Vector3>("playerPosition");
		FireRaycast_Collection interactionClass = (FireRaycast_Collection)interactionScript.GetComponent(typeof(FireRaycast_Collection));
		// All seven loads are bool, matching what Save stored under the same keys.
		interactionClass.canBuild  = ES2.Load<bool>("canBuild");
		interactionClass.hasBuilt  = ES2.Load<bool>("hasBuilt");
		interactionClass.hasLighter  = ES2.Load<bool>("hasLighter");
		interactionClass.fireLit  = ES2.Load<bool>("fireLit");
		interactionClass.useOnce  = ES2.Load<bool>("useOnce");
		interactionClass.tentBuilt  = ES2.Load<bool>("tentBuilt");
		interactionClass.canBuild2  = ES2.Load<bool>("canBuild2");
	}

	public virtual void OnGUI()
	{
		if(GUI.Button(new Rect(10,150,100,30), "Save"))
		{
			Save();
		}
	}
}
