/*
 * Masses carry explicit values 20, 25 and 30; UserPrefs defaults to med.
 */
using UnityEngine;

[System.Serializable]
public enum Mass {
	light = 20,
	med = 25,
	heavy = 30
}
