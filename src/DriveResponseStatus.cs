/*
 * Four responsiveness levels; UserPrefs defaults its isResponsive setting to veryLess.
 */
using UnityEngine;

[System.Serializable]
public enum DriveResponseStatus {
	veryLess,
	less,
	normal,
	more
}
