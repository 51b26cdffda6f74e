using UnityEngine;
using System.Collections;

[System.Serializable]
/// <summary>
/// Script for the QTE sequence for gretal in the final escape.
///
/// </summary>
public class QTEController : MonoBehaviour
{

    public int keyPresses;
    public GameObject standingMan;

	/// <summary>
	/// A coroutine Start runs this timeline once. The man is hidden after six seconds, and one
	/// second later the view swaps back through CameraSwap on the same object.
	/// </summary>
	public  IEnumerator Start ()
    {

        yield return new WaitForSeconds(6);
        standingMan.SetActive(false);
        yield return new WaitForSeconds(1);
        DisableCamera();

    }

    public void DisableCamera ()
    {
        this.GetComponent<CameraSwap>().SwapBack();
    }


}
