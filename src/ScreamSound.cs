/// <summary>
/// Plays screamSound once on this object's AudioSource whenever Scream is called, logging a console
/// line each time.
/// </summary>
[System.Serializable]
public class ScreamSound : UnityEngine.MonoBehaviour
{
	public UnityEngine.AudioClip screamSound;

    public virtual void Scream()
    {
		UnityEngine.Debug.Log("DOES IT WORK!?");
		this.audio.PlayOneShot(screamSound);
    }
}
