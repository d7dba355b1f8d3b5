/*
 * Two tabs, MILES and KILLS, whose underlying values are 0 and 1.
 */
using UnityEngine;

[System.Serializable]
public enum MainTab {
	MILES,
	KILLS
}
