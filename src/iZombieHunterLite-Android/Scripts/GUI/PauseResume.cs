/*
 * Draws a 50-pixel pause/resume button near the bottom left while the game is playing, paused or
 * asking to quit, using the pause flag to choose the button style.
 */
using System;
using UnityEngine;

[Serializable]
public class PauseResume : MonoBehaviour
{
	public GUIStyle pausebtn;

	public GUIStyle resumebtn;

	public bool pause;

	public virtual void OnGUI()
	{
		if (GameState.gameState == GameStatus.Normal || GameState.gameState == GameStatus.Tutorial || GameState.gameState == GameStatus.Ready || GameState.gameState == GameStatus.Pause || GameState.gameState == GameStatus.Resume || GameState.gameState == GameStatus.AskQuit) {
			// Screen.height / 7 uses integer division, so on a 700-pixel screen the area starts at
			// y 600.
			GUILayout.BeginArea(new Rect(30f, Screen.height - Screen.height / 7, 50, 50));
			if (pause) {
				if (GUILayout.Button(string.Empty, resumebtn, new GUILayoutOption[]
				{
					GUILayout.Width(50),
					GUILayout.Height(50)
				})) {
					// Resuming sets the state to Ready, not Normal, so HUD.Update enables the
					// countdown again.
					Time.timeScale = 1;
					pause = false;
					GameState.gameState = GameStatus.Ready;
				}
			} else {
				if (GUILayout.Button(string.Empty, pausebtn, new GUILayoutOption[]
				{
					GUILayout.Width(50),
					GUILayout.Height(50)
				})) {
					if (GameState.gameState != GameStatus.GameOver) {
						Time.timeScale = 0;
						pause = true;
						GameState.gameState = GameStatus.Pause;
					}
				}
			}
			GUILayout.EndArea();
		}
	}

	public virtual void Main()
	{
	}
}
