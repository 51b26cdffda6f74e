/*
 * On player entry, activates the next collider and deactivates itself, handing the trigger on
 * once.
 */
using UnityEngine;

[System.Serializable]
public class ColliderAppear : MonoBehaviour 
{
	public GameObject appearCollider;
	public void OnTriggerEnter(Collider Col)
    	{
    	if(Col.tag == "Player")
    	{
    	
    	appearCollider.SetActive(true);
    	gameObject.SetActive(false);
    	
    	}
    	}
}
