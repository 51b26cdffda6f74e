using UnityEngine;

/// <summary>
/// The objects the school's power feeds. Basic power brings back only the basic-power ones.
/// </summary>
[System.Serializable]
public class PowerController : MonoBehaviour {

	public GameObject[] basicPowerObjects = new GameObject[0];

	public GameObject[] poweredObjects = new GameObject[0];

	//switches every powered object off, the basic-power ones too
	public virtual void DisableAll() {
		SetPower(basicPowerObjects, false);
		SetPower(poweredObjects, false);
	}

	public virtual void BasicPowerOn() {
		SetPower(basicPowerObjects, true);
	}

	void SetPower(GameObject[] objects, bool on) {
		foreach (GameObject poweredObject in objects)
			poweredObject.SetActive(on);
	}
}
