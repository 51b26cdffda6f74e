/*
 * Serializable set of slide-in start animations by direction, or none.
 */
using System;

[Serializable]
public enum StartAnimation
{
	none,
	move_from_right,
	move_from_left,
	move_from_top,
	move_from_bottom
}
