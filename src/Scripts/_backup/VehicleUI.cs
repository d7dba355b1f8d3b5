/*
 * Declares two serializable enums, one naming steering positions and one listing vehicle types.
 */
#pragma warning disable 109
#pragma warning disable 114
#pragma warning disable 219
#pragma warning disable 414
using UnityEngine;
using System;

[Serializable]
public enum SteeringPosition {
	Left,
	Center,
	Right,
}

[Serializable]
public enum Vehicles {
	/// <summary>
	/// Values count up from zero in declaration order, so PoliceCar is 6.
	/// </summary>
	Jeep,
	SportsCar,
	Formula1,
	Pickup,
	SportyTruck,
	AmericanClassic,
	PoliceCar,
}
