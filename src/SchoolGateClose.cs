/// <summary>
/// On the player's entry, plays both gate-closing animations and this object's sound, then turns
/// off its own collider so it fires only once.
/// </summary>
[System.Serializable]
public class SchoolGateClose : UnityEngine.MonoBehaviour
{
	public UnityEngine.GameObject gateLeft;
	public UnityEngine.GameObject gateRight;

    public virtual void OnTriggerEnter(UnityEngine.Collider Col)
    {
		if(Col.tag == "Player")
		{
			gateLeft.animation.Play("GateLeftClose");
			gateRight.animation.Play("GateRightClose");
			this.audio.Play();
			collider.enabled = false;
		}
    }
}
