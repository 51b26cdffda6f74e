using UnityEngine;

/// <summary>
/// The player's look; FadeInScriptWakeup_School switches it off and on.
/// </summary>
[System.Serializable]
public class Look : MonoBehaviour {
}
