using System;
using System.Linq;
using UnityEngine;

/// <summary>
/// Draws the 3, 2, 1, GO countdown while the game is Ready, then picks the next game state once the
/// count passes 4.
/// </summary>
[Serializable]
public class CountDown : MonoBehaviour
{
    public PlayerPreferences playerPreferencesScript;

    public GUIStyle beginGameBtn;

    public GUIStyle noteStyle; //This is the text style where notes appears after collecting fuels.

    public GUIStyle countdownStyle; //This is the text style of the count down display at the beginning of game play.

    public GUIStyle bkgImage; //This is the bkgImage style that allows to grab a texture and use as background gui style 
    [System.NonSerialized]
    public static bool isResumed; //becomes true when spring from pause menu

    [System.NonSerialized]
    public static bool isSWeapon;

    public string str;

    public string note;

    [System.NonSerialized]
    public static float counter; //initial counter to display for count down it defaults to 1.

    [System.NonSerialized]
    public static float msgCount; //This is the initial counter for displaying the fuel more or less messages. it defaults to 1.

    [System.NonSerialized]
    public static object state; //This is the initial state for the count down at the beginning of game play. It defaults to 1.

    public GameObject soundMangerObject;

    public GameObject fuelCollectSound;

    // Use this for initialization

    public void Start()
    {

        // These statics outlive scene loads, so each new CountDown has to restart the count from 1
        // here.
        note = " ";
        counter = 1;
        msgCount = 1;
        state = 1;

        soundMangerObject = GameObject.Find("SoundManager");

        fuelCollectSound = GameObject.Find("FuelCollectSound");


    }

    /// <summary>
    /// OnGUI can run several times a frame, and counter grows by Time.deltaTime / 2 on each call.
    /// </summary>
    public void OnGUI()
    {
        if (GameState.gameState == GameStatus.Ready )
        {
            if (!(isSWeapon ))
            {
                // Counter values rounding to 1 to 4 show 3, 2, 1, GO. Values rounding to 0 or
                // above 4 set nothing, so str keeps its last text.
                if (Mathf.RoundToInt(counter) == 1) str = "3";

                else if (Mathf.RoundToInt(counter) == 2) str = "2";

                else if (Mathf.RoundToInt(counter) == 3) str = "1";

                else if (Mathf.RoundToInt(counter) == 4) str = "GO";

                // This is a centred box, for example Rect(480, 360, 960, 360) on a 1920 by 1080
                // screen.
                GUILayout.BeginArea(new Rect(Screen.width / 4f, Screen.height / 3f, Screen.width / 2f, Screen.height / 3f));

                GUILayout.Label(str, countdownStyle);

                GUILayout.EndArea();
            }
            else if (isSWeapon == true)
            {
                // 5 is already past the limit of 4, so the branch below ends the countdown in this
                // same call, with no digits shown.
                counter = 5;
                isSWeapon = false;
            }

            //now checking and initializing the counter of the count down.
            if (counter <= 4) counter += Time.deltaTime / 2;

            else
            {

                counter = 0;

                str = " ";

                // Only the Normal and Resume paths unmute the fuel sound. If GameObject.Find in
                // Start found nothing, those two paths throw.
                if (isResumed == false && PlayerPreferences.isTutorial == false)
                {
                    GameState.gameState = GameStatus.Tutorial;
                }
                else if (isResumed == false && PlayerPreferences.isTutorial )
                {
                    GameState.gameState = GameStatus.Normal;
                    ((FuelCollectSound)fuelCollectSound.GetComponent (typeof(FuelCollectSound))).unMuteSound();
                }
                else
                {
                    GameState.gameState = GameStatus.Resume;
                    ((FuelCollectSound)fuelCollectSound.GetComponent(typeof(FuelCollectSound))).unMuteSound();
                }

                //Should bring the resume status back to false at the end of the count .
                // otherwise the game will spring off at resume status, if user pause the game again 
                // and spring again.as they see the resume status as true, but its not.

                isResumed = false;

                //kind of reset it back.
                FlatStadiumGame.LevelPerfect = false;

            }
        }
    }


}//this is the end of the class CountDown script.
