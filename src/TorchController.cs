using UnityEngine;

/// <summary>
/// Holds the torch's light; BatteryPickup adds to its intensity.
/// </summary>
[System.Serializable]
public class TorchController : MonoBehaviour {

	public Light flashLight;
}
