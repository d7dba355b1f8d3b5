/*
 * Parses a date string into a DateTime using the current culture.
 */
using System;
using UnityEngine;

[Serializable]
public class Converter : MonoBehaviour {

	public static DateTime ConverterFunction(string data) {
		return DateTime.Parse(data);
	}
}
