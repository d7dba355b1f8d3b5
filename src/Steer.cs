/*
 * Steer values run from 225 to 300; UserPrefs.steer defaults to hpower, 275.
 */
using UnityEngine;

[System.Serializable]
public enum Steer {
	manual0 = 225,
	manual = 250,
	manual2 = 267,
	hpower = 275,
	epower = 300
}
