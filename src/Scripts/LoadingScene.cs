/*
 * Shows a "Please wait, loading" screen with animated dots while Start begins an asynchronous load
 * of the next scene.
 */
using UnityEngine;
using Boo.Lang.Runtime;

[System.Serializable]
public class LoadingScene : MonoBehaviour {
	
	public GUIStyle bgImage;
	public GUIStyle noteStyle;
	
	public float counter = 1;
	public string str;
	
	public Font font1small;
	public Font font1large;
	
	public PlayerPreferences playerPreferencesScript;
	
	/// <summary>
	/// For Ready, copies the speed and steer settings into TravelFactor and SteerLimit, then loads
	/// the main scene. StageEnd loads the stage-end scene, and other states load nothing. The
	/// note's left margin is width/1.92, e.g. 500 on a 960-pixel screen.
	/// </summary>
	public virtual void Start()
	{
		//  setting up font following te size of the device screen
		if(Screen.width == 480)
			noteStyle.font = font1small;
		else
			noteStyle.font = font1large;
		
		noteStyle.margin.left = (int)(Screen.width/1.92f);
		if(GameState.gameState == GameStatus.Ready)
		{
			UserPrefs.TravelFactor = RuntimeServices.UnboxInt32(UserPrefs.speed);
			UserPrefs.SteerLimit = RuntimeServices.UnboxInt32(UserPrefs.steer);
			Application.LoadLevelAsync("Main Scene");
		}
		else if(GameState.gameState == GameStatus.StageEnd)
		{
			Application.LoadLevelAsync("StageEnd");
		}
	}
	
	public virtual void OnGUI()
	{
		GUILayout.BeginArea(new Rect(0,0,Screen.width,Screen.height), bgImage);
		
		// counter rises one unit per second and is rounded to pick one to four dots, e.g. 2.6
		// rounds to 3 and shows three dots; past 4 it resets to 1.
		if(Mathf.RoundToInt(counter) == 1)
			str = ".";
		else if(Mathf.RoundToInt(counter) == 2)
			str = "..";
		else if(Mathf.RoundToInt(counter) == 3)
			str = "...";
		else if(Mathf.RoundToInt(counter) == 4)
			str = "....";
		GUILayout.Label("Please wait, loading" + str, noteStyle);
		
		if(counter <= 4)
			counter += Time.deltaTime;
		else
			counter = 1;
		GUILayout.EndArea();
	}
}
