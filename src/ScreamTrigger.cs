/// <summary>
/// Each time the player enters this trigger, calls Scream on the ScreamSound attached to
/// screamTrigger; nothing stops it from repeating.
/// </summary>
[System.Serializable]
public class ScreamTrigger : UnityEngine.MonoBehaviour
{
    public UnityEngine.GameObject screamTrigger;

    public virtual void OnTriggerEnter(UnityEngine.Collider Col)
    {
		if (Col.tag == "Player")
			((ScreamSound)screamTrigger.GetComponent(typeof(ScreamSound))).Scream();
    }
}
