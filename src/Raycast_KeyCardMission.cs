/// <summary>
/// Picks up a key card just by looking at it: each frame a ray from this transform along its
/// forward axis, up to rayLength units, checks for the "KeyCard" tag, then hides keyCard and sets
/// hasKeyCard with no key press needed.
/// </summary>
[System.Serializable]
public class Raycast_KeyCardMission : UnityEngine.MonoBehaviour
{
    public int rayLength = 10;
	public UnityEngine.GameObject keyCard;
	public bool hasKeyCard = false;

    public virtual void Update()
    {
		UnityEngine.RaycastHit hit = default(UnityEngine.RaycastHit);
		UnityEngine.Vector3 forward = transform.TransformDirection(UnityEngine.Vector3.forward);
		if (UnityEngine.Physics.Raycast(transform.position, forward, out hit, rayLength))
		{
			if (hit.collider.CompareTag("KeyCard"))
			{
				keyCard.SetActive(false);
				hasKeyCard = true;
			}
			else if (hit.collider.CompareTag("KeyCardScanner") && hasKeyCard == true)
			{
			}
		}
    }
}
