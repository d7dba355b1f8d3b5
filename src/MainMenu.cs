/*
 * Draws the main menu on each OnGUI pass as a full-screen area holding the logo and seven buttons.
 * A button that is clicked on that pass loads its scene by name. The styles are public fields that
 * the code here never sets, and GUILayout takes them as they are.
 */
using UnityEngine;

[System.Serializable]

public class MainMenu : MonoBehaviour
{
    public GUIStyle bkgImageSize;
    public GUIStyle logoStyle;
    public GUIStyle playbtn;
    public GUIStyle arsenalbtn;
    public GUIStyle coinsbtn;
    public GUIStyle leaderboardbtn;
    public GUIStyle achievementsbtn;
    public GUIStyle settingsbtn;
    public GUIStyle infobtn;

    public virtual void OnGUI()
    {
        GUILayout.BeginArea(new Rect(0, 0, Screen.width, Screen.height), bkgImageSize);
        GUILayout.Label(string.Empty, logoStyle);
        // These names are the ones Scenes registers; Play opens GarageMenu, not the run.
        if (GUILayout.Button("Play", playbtn))
            Application.LoadLevel("GarageMenu");
        if (GUILayout.Button("Arsenal", arsenalbtn))
            Application.LoadLevel("ArsenalMenu");
        if (GUILayout.Button("Coins", coinsbtn))
            Application.LoadLevel("CoinMenu");
        if (GUILayout.Button("Leaderboard", leaderboardbtn))
            Application.LoadLevel("Leaderboard");
        if (GUILayout.Button("Achievements", achievementsbtn))
            Application.LoadLevel("AchievementMenu");
        if (GUILayout.Button("Settings", settingsbtn))
            Application.LoadLevel("SettingsMenu");
        if (GUILayout.Button("Info", infobtn))
            Application.LoadLevel("InfoMenu");
        // No button returns early, so the remaining buttons are still drawn and EndArea still runs
        // after a click.
        GUILayout.EndArea();
    }
}
