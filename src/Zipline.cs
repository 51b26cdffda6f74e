using UnityEngine;

/// <summary>
/// Marks a bird on the zipline; BirdTrigger looks it up on each bird.
/// </summary>
[System.Serializable]
public class Zipline : MonoBehaviour {
}
