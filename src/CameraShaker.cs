using System.Collections;
using UnityEngine;

/// <summary>
/// Sits on the Main Camera. ShakeTrigger starts CameraShake, which sways this transform and puts it back.
/// </summary>
[System.Serializable]
public class CameraShaker : MonoBehaviour
{
	public float startingShakeDistance = 0.8f;

	public float decreasePercentage = 0.5f;

	public float shakeSpeed = 50;

	public int numberOfShakes = 10;

	/// <summary>
	/// The same sway as EndGameTrigger.CameraShake, on this object's own transform: a sine along local x whose
	/// amplitude is scaled by decreasePercentage after each full cycle, then the x it started from.
	/// </summary>
	public virtual IEnumerator CameraShake()
	{
		float hitTime = Time.time;
		float originalPosition = transform.localPosition.x;
		int shake = numberOfShakes;
		float shakeDistance = startingShakeDistance;
		while (shake != 0)
		{
			float phase = (Time.time - hitTime) * shakeSpeed;
			Vector3 localPosition = transform.localPosition;
			localPosition.x = originalPosition + (Mathf.Sin(phase) * shakeDistance);
			transform.localPosition = localPosition;
			if (phase > 6.2831855f)
			{
				hitTime = Time.time;
				shakeDistance *= decreasePercentage;
				shake--;
			}
			yield return null;
		}
		Vector3 resetPosition = transform.localPosition;
		resetPosition.x = originalPosition;
		transform.localPosition = resetPosition;
	}
}
