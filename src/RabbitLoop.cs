/*
 * Each frame, sets the run animation to loop at triple speed.
 */
using UnityEngine;

[System.Serializable]
public class RabbitLoop : MonoBehaviour
{
	void Update()
	{
        animation["run"].wrapMode = WrapMode.Loop;
        animation["run"].speed = 3;
	}
}
