/*
 * Five levels whose underlying ints match their names, zero through four.
 */
using UnityEngine;

[System.Serializable]
public enum Response {
	zero,
	one,
	two,
	three,
	four
}
