[System.Serializable]
public class SimplePause : UnityEngine.MonoBehaviour
{
    private bool pauseGame = false;
    public UnityEngine.Texture pauseScreen;
    private bool showGUI = false;

    /// <summary>
    /// The Exit button appears only while showGUI is true, at a fixed screen position.
    /// </summary>
    public virtual void OnGUI()
    {
		bool condition = true;
        if (showGUI == condition)
		{
			if (UnityEngine.GUI.Button(new UnityEngine.Rect(500,700,100,30),"Exit Game"))
			{ 
				UnityEngine.Application.Quit();
			}
		}
    }
}
