/*
 * Starts the Swing animation on load and sets it to loop at 1.15 times normal speed.
 */
using System;
using UnityEngine;

[Serializable]
public class SwingLoop : MonoBehaviour
{
    public virtual void Start()
    {
        animation.Play("Swing");
        animation["Swing"].wrapMode = WrapMode.Loop;
        animation["Swing"].speed = 1.15f;
    }
}
