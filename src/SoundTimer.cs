/*
 * Plays this object's AudioSource once, after a delay of timer whole seconds counted from Start.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class SoundTimer : MonoBehaviour
{
    public int timer;

    public virtual IEnumerator Start()
    {
        yield return new WaitForSeconds(timer);
        audio.Play();
    }
}
