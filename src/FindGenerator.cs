/*
 * On the player's entry, shows findGeneratorGUI for ten seconds, then hides it and findGenGUI and
 * deactivates this trigger so it runs once.
 */
using System;
using UnityEngine;

[Serializable]
public class FindGenerator : MonoBehaviour
{
	public GameObject findGeneratorGUI;

	public GameObject findGenGUI;

	public virtual System.Collections.IEnumerator OnTriggerEnter(Collider Col)
	{
		if (Col.CompareTag("Player"))
		{
			findGeneratorGUI.SetActive(true);
			yield return new WaitForSeconds(10);
			findGeneratorGUI.SetActive(false);
			findGenGUI.SetActive(false);
			this.gameObject.SetActive(false);
		}
	}
}
