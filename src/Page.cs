/*
 * Serializable set of named menu pages, with None as first value.
 */
using System;
using UnityEngine;

[Serializable]
public enum Page
{
	None,
	Main,
	Options,
	Credits,
	Help
}
