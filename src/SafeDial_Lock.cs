/// <summary>
/// Turns the dial in 10-degree steps about its own vertical axis, opposite ways for right and left,
/// so 36 calls make a full turn.
/// </summary>
[System.Serializable]
public class SafeDial_Lock : UnityEngine.MonoBehaviour
{
    public virtual void RotateRight()
    {
		transform.Rotate(UnityEngine.Vector3.down, 10, UnityEngine.Space.Self);
	}
	
    public virtual void RotateLeft()
    {
		transform.Rotate(UnityEngine.Vector3.up, 10, UnityEngine.Space.Self);
	}
}
