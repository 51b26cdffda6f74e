using UnityEngine;

/// <summary>
/// The camera's phone zoom; NoteViewer switches it off while a note is read.
/// </summary>
[System.Serializable]
public class ZoomPhone : MonoBehaviour {
}
