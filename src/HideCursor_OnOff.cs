using UnityEngine;

/// <summary>
/// Cursor and full-screen GUI state: NoteViewer shows the full GUI while a note is read, then sets CursorMode back to 0.
/// </summary>
[System.Serializable]
public class HideCursor_OnOff : MonoBehaviour {

	public bool showFullGUI;

	public int CursorMode;
}
