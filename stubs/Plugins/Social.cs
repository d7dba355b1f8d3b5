// Stand-in for the studio's social/device plug-in (RRSocialNetworkPluginKit: Apsalar, Facebook wall, ads, device id),
// for Amazon GameCircle and for PlayHaven: the calls print one log line; the device id is a stable id of this machine
// and there is no Google sign-in here.
using UnityEngine;

public static class RRSocialNetworkPluginKit
{
    public static string getGmailAccount() { return null; }
    public static string getIMEI() { return SystemInfo.deviceUniqueIdentifier; }
    public static void postToApsalar(string eventName) { PlayerLoop.Log("Apsalar " + eventName); }
    public static void postToFacebookWall(string message) { PlayerLoop.Log("Facebook wall " + message); }
    public static void ShowAddsSavy() { PlayerLoop.Log("ad shown"); }
}

public static class GameCircle
{
    public static void submitScore(string leaderboardId, long score) { PlayerLoop.Log("GameCircle submitScore " + leaderboardId + " " + score); }
    public static void updateAchievementProgress(string achievementId, float progress) { PlayerLoop.Log("GameCircle updateAchievementProgress " + achievementId + " " + progress); }
}

namespace PlayHaven
{
    public sealed class PlayHavenManager
    {
        public static PlayHavenManager instance = new PlayHavenManager();

        public void ContentRequest(string placement) { PlayerLoop.Log("PlayHaven ContentRequest " + placement); }
    }
}
