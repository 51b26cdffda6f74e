using UnityEngine;

/// <summary>
/// The gas mask the player wears; SecurityMission enables it once the filter is picked up.
/// </summary>
[System.Serializable]
public class GasMaskController : MonoBehaviour {

	public bool gasmaskOn;

	public SoundController soundController;

	//puts the mask on and starts its breathing loop; it starts disabled and the filter enables it
	public virtual void Start() {
		gasmaskOn = true;
		soundController.GasMaskBreath();
	}

	//stops the mask's breathing loop
	public virtual void MaskOff() {
		soundController.GasMaskOff();
	}
}
