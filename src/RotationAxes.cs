/*
 * Declares three rotation modes, serialized as the ints 0 to 2.
 */
using System;
using UnityEngine;

[System.Serializable]
public enum RotationAxes : int {
	MouseXAndY = 0,
	MouseX = 1,
	MouseY = 2,
}
