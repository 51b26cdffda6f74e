/*
 * Serializable set of alignment choices: centers, corners, edges, single axes, or none.
 */
using System;
using UnityEngine;

[Serializable]
public enum Aligments
{
	none,
	center_center,
	center_up,
	center_down,
	left_center,
	left_up,
	left_down,
	right_center,
	right_up,
	right_down,
	center_x,
	center_y,
	left,
	right,
	up,
	down
}
