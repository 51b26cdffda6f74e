/// <summary>
/// On the player's first entry, plays the door's close animation and sound, then disables this
/// collider so it cannot fire again.
/// </summary>
[System.Serializable]
public class ShackDoorClose : UnityEngine.MonoBehaviour
{   
	public UnityEngine.GameObject door;	
	public UnityEngine.GameObject doorCloseSound;
	
    public virtual void OnTriggerEnter(UnityEngine.Collider Col)
    {
		if (Col.tag == "Player")
			{
				door.animation.Play("DoorClose");
				doorCloseSound.audio.Play();
				collider.enabled = false;
			}
    }
}
