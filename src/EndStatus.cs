/*
 * Four serializable ways a run can end, numbered 0 to 3.
 */
using UnityEngine;

[System.Serializable]
public enum EndStatus {
	ByZombies,
	CarCrash,
	RunOutOfGas,
	OutOfRange
}
