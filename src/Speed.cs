/*
 * Speeds carry explicit values from 65 to 80 in steps of five.
 */
using UnityEngine;

[System.Serializable]
public enum Speed {
	slower = 65,
	slow = 70,
	med = 75,
	fast = 80
}
