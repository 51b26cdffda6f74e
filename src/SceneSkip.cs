/// <summary>
/// Loads the scene named in newLevel as soon as Space is pressed, skipping the rest of the current
/// scene.
/// </summary>
[System.Serializable]
public class SceneSkip : UnityEngine.MonoBehaviour
{
    public string newLevel;

    public virtual void Update()
    {
        if (UnityEngine.Input.GetKeyDown(UnityEngine.KeyCode.Space))
		{
            UnityEngine.Application.LoadLevel(newLevel);
		}
    }
}
