/*
 * Loads the scene named level once timer seconds of scaled time have passed after start; with the
 * default of 0 it loads almost at once.
 */
using System.Collections;

[System.Serializable]
public class SceneTransition : UnityEngine.MonoBehaviour
{
    public string level;

	public float timer = 0;

    public virtual System.Collections.IEnumerator Start()
    {
		yield return new UnityEngine.WaitForSeconds(timer);
		UnityEngine.Application.LoadLevel(level);
    }
}
