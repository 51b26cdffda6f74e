/*
 * Persists the forest scene's progress. Save runs from an on-screen button and writes the loaded
 * scene name, the player's position, a set of flags from the Interaction component on
 * interactionScript and the savedFade flag from the fade component, each through ES2 under its own
 * string key. Start reads the same keys back on every scene start and writes them onto the same
 * components. Each key Start reads must have been written by Save with the same type.
 */
using UnityEngine;

[System.Serializable]
public class SaveController_Forest_JS : MonoBehaviour 
{
	public GameObject interactionScript;
	public GameObject fadeInSaved;
	public GameObject player;
	private string levelToLoad;
	public int level;

	public virtual void Save()
	{
		// savedScene is also written by the light-scene controller and the scene trigger, so it
		// holds whichever scene saved last.
		ES2.Save(Application.loadedLevelName,"savedScene");
		ES2.Save(player.transform.position,"playerPosition");
		// GetComponent with a Type returns Component, so the cast is needed to reach the
		// Interaction fields. interactionScript must carry an Interaction component.
		Interaction interactionClass = (Interaction)interactionScript.GetComponent(typeof(Interaction));
		ES2.Save(interactionClass.isOff,"isOff");
		ES2.Save(interactionClass.keyCollected,"keyCollected");
		ES2.Save(interactionClass.isOpen,"isOpen");
		// hasPlanks and hasSwitches are the two counts here, so Start must read them back as int
		// and the rest as bool.
		ES2.Save(interactionClass.hasPlanks,"hasPlanks");
		ES2.Save(interactionClass.gateOpen,"gateOpen");
		ES2.Save(interactionClass.powerKey,"powerKey");
		ES2.Save(interactionClass.canUse,"canUse");
		ES2.Save(interactionClass.generatorOn,"generatorOn");
		ES2.Save(interactionClass.powerOn,"powerOn");
		ES2.Save(interactionClass.firstMapCollected, "firstMapCollected");
		ES2.Save(interactionClass.canPull, "canPull");
		ES2.Save(interactionClass.hasSwitches, "hasSwitches");
		FadeInScriptWakeup_School fadeClass = (FadeInScriptWakeup_School)fadeInSaved.GetComponent(typeof(FadeInScriptWakeup_School));
		ES2.Save(fadeClass.savedFade, "savedFade");
	}

	public virtual void Start()
	{
		// Loads unconditionally on scene start, so the keys must already exist in the save file. The
		// position is loaded only when this scene was the one saved, as the other scene saves it too.
		if (ES2.Load<string>("savedScene") == Application.loadedLevelName)
			player.transform.position  = ES2.Load<Vector3>("playerPosition");
		Interaction interactionClass = (Interaction)interactionScript.GetComponent(typeof(Interaction));
		interactionClass.isOff  = ES2.Load<bool>("isOff");
		interactionClass.keyCollected  = ES2.Load<bool>("keyCollected");
		interactionClass.isOpen  = ES2.Load<bool>("isOpen");
		// Read as int to match what Save stored under this key.
		interactionClass.hasPlanks  = ES2.Load<int>("hasPlanks");
		interactionClass.gateOpen  = ES2.Load<bool>("gateOpen");
		interactionClass.powerKey  = ES2.Load<bool>("powerKey");
		interactionClass.canUse  = ES2.Load<bool>("canUse");
		interactionClass.generatorOn  = ES2.Load<bool>("generatorOn");
		interactionClass.powerOn  = ES2.Load<bool>("powerOn");
		interactionClass.firstMapCollected  = ES2.Load<bool>("firstMapCollected");
		interactionClass.canPull = ES2.Load<bool>("canPull");
		interactionClass.hasSwitches = ES2.Load<int>("hasSwitches");
		FadeInScriptWakeup_School fadeClass = (FadeInScriptWakeup_School)fadeInSaved.GetComponent(typeof(FadeInScriptWakeup_School));
		fadeClass.savedFade  = ES2.Load<bool>("savedFade");

	}

	public virtual void OnGUI()
	{
		// OnGUI can run several times a frame, but GUI.Button returns true only for the click
		// event, so one click saves once. The button is 100 by 30 pixels at x 10, y 150.
		if(GUI.Button(new Rect(10,150,100,30), "Save"))
		{
			Save();
		}
	}
}
