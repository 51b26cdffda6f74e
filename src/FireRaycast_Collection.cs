using UnityEngine;

/// <summary>
/// The campfire and tent progress in the light scene, which SaveController_LightScene_JS saves and loads.
/// </summary>
[System.Serializable]
public class FireRaycast_Collection : MonoBehaviour {

	public bool canBuild;

	public bool hasBuilt;

	public bool hasLighter;

	public bool fireLit;

	public bool useOnce;

	public bool tentBuilt;

	public bool canBuild2;
}
