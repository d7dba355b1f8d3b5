/*
 * Logs an event to FlurryAndroid as the single string "name (key: value)".
 */
using UnityEngine;

public class FlurryCalling {

	public static void flurryLogEvent(string eventName, string key, string value) {
		FlurryAndroid.logEvent(eventName + " (" + key + ": " + value + ")");
	}
}
