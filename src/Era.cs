/*
 * Four time spans, from Today to Alltime, as a serializable enum.
 */
using UnityEngine;

[System.Serializable]
public enum Era {
	Today,
	Thisweek,
	Thismonth,
	Alltime,
}
