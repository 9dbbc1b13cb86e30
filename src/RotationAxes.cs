/*
 * A serializable enum with three choices: mouse X, mouse Y, or both.
 */
using System;

[Serializable]
public enum RotationAxes
{
	MouseX,
	MouseY,
	MouseXandY
}
