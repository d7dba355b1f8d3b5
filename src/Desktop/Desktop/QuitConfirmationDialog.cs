/*
 * Shows a quit confirmation box while the shared game state is AskQuit. Its margins are sized from
 * the screen once, at start. Confirming reports a quit event, resets the revive and spawn flags,
 * then loads the main menu. Cancelling sets the state back to Ready, so the box stops drawing.
 */
using System;
using UnityEngine;
[System.Serializable]
public class QuitConfirmationDialog : MonoBehaviour
{
    public GUIStyle bkgImage;

    public GUIStyle noteStyle;
    public GUIStyle okbtn;
    public GUIStyle cancelbtn;
    public void Start()
    {
     // Margins are set only here, so they follow the screen size at startup; on a screen 1080
     // pixels high the note's top margin becomes 112.
     noteStyle.margin.top = (int)(Screen.height / 9.6);
     
     okbtn.margin.left = (int)(Screen.width / 8.42);
     okbtn.margin.right = (int)(Screen.width / 53.33);
     okbtn.margin.top = Screen.height / 32;
        cancelbtn.margin.left = (int)(Screen.width / 53.33);
        cancelbtn.margin.top = Screen.height / 32;
}
    public void OnGUI()
    {
        if (GameState.gameState == GameStatus.AskQuit)
        {
            // The box starts a quarter of the way in from the left and top, and is half the screen
            // wide and a third of it high.
            GUILayout.BeginArea(new Rect(Screen.width / 4f, Screen.height / 4f, Screen.width / 2f, Screen.height / 3f),bkgImage);


            GUILayout.Label("Are you sure you want to quit?", noteStyle);
            GUILayout.BeginHorizontal();
            if (GUILayout.Button(string.Empty, okbtn, GUILayout.Width(Screen.width/8f), GUILayout.Height(Screen.height/12f)))
            {
                FlurryAndroid.logEvent("Game Play, Quit Game");
                RRSocialNetworkPluginKit.postToApsalar("Game Play, Quit Game");
                PlayerPreferences.isRevived = false;
                PlayerPreferences.reviveFromTutorial = false;
                Spawning.firstTime = true;
                Application.LoadLevel("MainMenu");
            }
            if (GUILayout.Button(string.Empty, cancelbtn, GUILayout.Width(Screen.width/8f), GUILayout.Height(Screen.height/12f)))
                GameState.gameState = GameStatus.Ready;
            GUILayout.EndHorizontal();
            GUILayout.EndArea();
        }
    }
}
