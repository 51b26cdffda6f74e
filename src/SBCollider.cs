/*
 * When the player enters the trigger, plays the scare clip once and destroys this object 1.7
 * seconds later, which also cuts the clip off if it is longer.
 */
using System.Collections;

[System.Serializable]
public class SBCollider : UnityEngine.MonoBehaviour
{
	public UnityEngine.AudioClip audioScared;

    public virtual System.Collections.IEnumerator OnTriggerEnter(UnityEngine.Collider Col)
    {
		if (Col.tag == "Player")
		{
			audio.PlayOneShot(audioScared);
			yield return new UnityEngine.WaitForSeconds(1.7f);
			UnityEngine.Object.Destroy(gameObject);
		}
    }
}
