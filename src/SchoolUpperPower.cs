/*
 * Sets up the upper-school level: Awake restores the saved battery count into the Inventory on
 * batteryManager, and Start, after a 0.1-second delay, turns the lights off, switches all power
 * off and back to basic power, and enables SecurityMission on mainCamera.
 */
using System.Collections;

[System.Serializable]
public class SchoolUpperPower : UnityEngine.MonoBehaviour
{
    public PowerController powerController;
    public LightsOffController lightController;
    public UnityEngine.GameObject mainCamera;
	public UnityEngine.GameObject batteryManager;

    public virtual void Awake()
    {
		lightController = ((LightsOffController)GetComponent(typeof(LightsOffController)));
		this.Load();
    }
	
	public virtual void Load()
	{
		Inventory batteryClass = (Inventory)batteryManager.GetComponent(typeof(Inventory));
		// ES2 reads the int saved under the "batteries" key; batteryManager must hold an Inventory
		// or this line throws.
		batteryClass.batteries = ES2.Load<int>("batteries");
	}

    public virtual IEnumerator Start()
    {
		yield return new UnityEngine.WaitForSeconds(0.1f);
		lightController.LightsOff();
		powerController = ((PowerController)GetComponent(typeof(PowerController)));
		powerController.DisableAll();
		powerController.BasicPowerOn();
		((SecurityMission)mainCamera.GetComponent(typeof(SecurityMission))).enabled = true;
    }
}
