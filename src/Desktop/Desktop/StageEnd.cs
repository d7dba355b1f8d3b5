/*
 * Draws a full-screen stage-cleared page that greets the player by name, with a Next button that
 * sets the game state to Ready and loads the main menu.
 */
using System;

[System.Serializable]
public class StageEnd : UnityEngine.MonoBehaviour
{
    public UnityEngine.GUIStyle bgImage;

    public UnityEngine.GUIStyle noteStyle;
    public int counter;
    public string str;
    public PlayerPreferences playerPreferencesScript;
    public UnityEngine.GUIStyle nextbtn;

    public StageEnd()
    {
        this.counter = 1;
    }

    public virtual void OnGUI()
    {
        UnityEngine.GUILayout.BeginArea(new UnityEngine.Rect(0, 0, UnityEngine.Screen.width, UnityEngine.Screen.height), this.bgImage);
        // The tab after the line break indents the second line under the greeting.
        UnityEngine.GUILayout.Label(Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition("Congratulations ", PlayerPreferences.userName), "\n\tStage Cleared"), this.noteStyle, new UnityEngine.GUILayoutOption[]{});
        // This nested area holds the button, two-thirds of the way across and a quarter of the
        // height up from the bottom; Screen.height / 4 is integer division, so on a screen 1080
        // high its top is at 810.
        UnityEngine.GUILayout.BeginArea(new UnityEngine.Rect(UnityEngine.Screen.width / 1.5f, UnityEngine.Screen.height - UnityEngine.Screen.height / 4, UnityEngine.Screen.width / 8f, UnityEngine.Screen.height / 12.5f));
        if (UnityEngine.GUILayout.Button(string.Empty, this.nextbtn, new UnityEngine.GUILayoutOption[]{UnityEngine.GUILayout.Width(UnityEngine.Screen.width / 8f), UnityEngine.GUILayout.Height(UnityEngine.Screen.height / 12.5f)}))
        {
            GameState.gameState = GameStatus.Ready;
            UnityEngine.Application.LoadLevel("MainMenu");
        }
        UnityEngine.GUILayout.EndArea();
        UnityEngine.GUILayout.EndArea();
    }

    public virtual void Main()
    {
    }
}
