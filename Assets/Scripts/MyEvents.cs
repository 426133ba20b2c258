/*
 * Two event kinds; LENGTH's value 2 equals their count.
 */
using System;
using UnityEngine;

[System.Serializable]
public enum MyEvents {
	CHANGE_COLOR,
	JUMP,
	LENGTH
}
