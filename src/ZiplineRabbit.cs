using UnityEngine;
using System.Collections;

[System.Serializable]
public class ZiplineRabbit : MonoBehaviour
{
	public Transform endPos;
	public float time = 4.0f;

	/// <summary>
	/// Started by RabbitTrigger: like BirdsMoveDistance, moves the rabbit from where it stands to endPos over time
	/// seconds, one step per frame.
	/// </summary>
	public IEnumerator Flap()
	{
		float elapsedTime = 0;
		Vector3 startingPos = transform.position;

		while (elapsedTime < time)
		{
			transform.position = Vector3.Lerp(startingPos, endPos.position, (elapsedTime / time));
			elapsedTime += Time.deltaTime;
			yield return null;
		}
		transform.position = endPos.position;
	}
}
