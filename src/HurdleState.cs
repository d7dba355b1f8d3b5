/*
 * Six serializable hurdle states, numbered 0 to 5 in declaration order.
 */
using UnityEngine;

[System.Serializable]
public enum HurdleState {
	Idle,
	Jump,
	OnCar,
	Missed,
	Dead,
	Hit
}
