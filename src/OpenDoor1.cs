using System;
using UnityEngine;

[Serializable]
public class OpenDoor1 : MonoBehaviour
{
    public GameObject target;

    public virtual void OnTriggerEnter(Collider Col)
    {
        // Only colliders tagged Player move the door; anything else entering or leaving is
        // ignored.
        if (Col.tag == "Player")
        {
            // Looks the door up by name on each entry, replacing any target set in the Inspector.
            target = GameObject.Find("Door1");
            target.animation.Play("Door1Anim");
            Debug.Log("Inside collider");
        }
    }

    public virtual void OnTriggerExit(Collider Col)
    {
        if (Col.tag == "Player")
        {
            target = GameObject.Find("Door1");
            target.animation.Play("Door1AnimClose");
        }
    }
}
