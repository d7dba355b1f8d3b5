// Stand-in for the Flurry analytics plug-in for Android (FlurryAndroid): each call prints one log line and does nothing else.
using UnityEngine;

public static class FlurryAndroid
{
    public static void enableAppCircle(string apiKey) { PlayerLoop.Log("Flurry enableAppCircle " + apiKey); }
    public static void logEvent(string eventName) { PlayerLoop.Log("Flurry logEvent " + eventName); }
    public static void onEndSession() { PlayerLoop.Log("Flurry onEndSession"); }
    public static void onPageView() { PlayerLoop.Log("Flurry onPageView"); }
    public static void onStartSession(string apiKey) { PlayerLoop.Log("Flurry onStartSession " + apiKey); }
    public static void setContinueSessionMillis(long milliseconds) { PlayerLoop.Log("Flurry setContinueSessionMillis " + milliseconds); }
    public static void setUserID(string userId) { PlayerLoop.Log("Flurry setUserID " + userId); }
}
