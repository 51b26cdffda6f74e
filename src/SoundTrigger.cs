/*
 * Destroys the audioObj GameObject when this object's trigger is entered by a collider tagged
 * SoundTrigger; any other tag is ignored.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class SoundTrigger : MonoBehaviour
{
    public GameObject scareBathroomDoor;
    public GameObject audioObj;
    public GameObject torchLight;
    public GameObject backgroundAudio;
    public SoundController soundController;

    public virtual void Start()
    {
        soundController.GetComponent(typeof(SoundController));
    }

    public virtual IEnumerator OnTriggerEnter(Collider Col)
    {
        if (Col.gameObject.tag == "SoundTrigger")
        {
            Destroy(audioObj);
        }
        yield break;
    }
}
