/// <summary>
/// Pauses the game on Escape by setting the time scale to zero, drawing a full-screen pause texture
/// and an Exit button; a second press restores normal time.
/// </summary>
[System.Serializable]
public class SimplePause : UnityEngine.MonoBehaviour
{
    private bool pauseGame = false;
    public UnityEngine.Texture pauseScreen;
    private bool showGUI = false;

    /// <summary>
    /// Escape pauses and resumes: time stops and the Exit button shows while paused.
    /// </summary>
    public virtual void Update()
    {
		if (UnityEngine.Input.GetKeyDown(UnityEngine.KeyCode.Escape))
		{
			pauseGame = !pauseGame;
			showGUI = pauseGame;
			// A time scale of zero also freezes scaled waits, such as the note and lift timers,
			// until the game is resumed.
			UnityEngine.Time.timeScale = pauseGame ? 0 : 1;
		}
    }

    public virtual void OnGUI()
    {
		if (pauseGame)
			UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(0, 0, UnityEngine.Screen.width, UnityEngine.Screen.height), pauseScreen);
        if (showGUI == true)
		{
			// The rectangle is in fixed pixels, so the button's place does not follow screen size;
			// Application.Quit does nothing in the editor.
			if (UnityEngine.GUI.Button(new UnityEngine.Rect(500,700,100,30),"Exit Game"))
			{ 
				UnityEngine.Application.Quit();
			}
		}
    }
}
