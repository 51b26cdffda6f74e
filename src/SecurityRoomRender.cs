/// <summary>
/// Keeps sCamera active only while the player is inside this trigger, switching it on at entry and
/// off at exit.
/// </summary>
[System.Serializable]
public class SecurityRoomRender : UnityEngine.MonoBehaviour
{
    public UnityEngine.GameObject sCamera;

    public virtual void OnTriggerEnter(UnityEngine.Collider Col)
    {
		if (Col.tag == "Player")
			sCamera.SetActive(true);
    }

    public virtual void OnTriggerExit(UnityEngine.Collider Col)
    {
		if (Col.tag == "Player")
			sCamera.SetActive(false);
    }
}
