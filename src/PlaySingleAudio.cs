/*
 * Holds a single GameObject reference and defines no behaviour.
 */
using System;
using UnityEngine;

[System.Serializable]
public class PlaySingleAudio : MonoBehaviour
{

	public GameObject singleAudio;
}
