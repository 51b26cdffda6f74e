/// <summary>
/// Plays the object's "Turn" animation on an endless loop at normal speed as soon as it starts.
/// </summary>
[System.Serializable]
public class RoundaboutLoop : UnityEngine.MonoBehaviour
{
    public virtual void Start()
    {
		animation.Play("Turn");
		animation["Turn"].wrapMode = UnityEngine.WrapMode.Loop;
		animation["Turn"].speed = 1;
    }
}
