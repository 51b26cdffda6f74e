/*
 * Serializable set of named choices for closing or moving between windows, plus none.
 */
using System;
using UnityEngine;

[Serializable]
public enum Action
{
	none,
	close,
	close_GoToNextWindow,
	close_GoToPreviousWindow,
	GoToNextWindow,
	GoToPreviousWindow,
	GoToWindow,
	close_GoToWindow,
	close_MenuManager
}
