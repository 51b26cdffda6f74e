using UnityEngine;

/// <summary>
/// The player's movement in the classroom; FadeInScriptWakeup switches it off and on.
/// </summary>
[System.Serializable]
public class MoveControllerClassroom : MonoBehaviour {
}
