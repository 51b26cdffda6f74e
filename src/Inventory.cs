/*
 * Stores a public battery count on a component, editable in the Inspector.
 */
using UnityEngine;

[System.Serializable]
public class Inventory : MonoBehaviour {
	
	public int batteries;
}
