using UnityEngine;

/// <summary>
/// The player's movement; the fades switch it off and on.
/// </summary>
[System.Serializable]
public class MoveController : MonoBehaviour {
}
