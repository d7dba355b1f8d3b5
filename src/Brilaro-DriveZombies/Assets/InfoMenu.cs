/*
 * Draws an information screen each frame with Unity's immediate-mode GUI: a left panel of thanks
 * text, a logo button that returns to the main menu, a right panel with Facebook and Twitter
 * buttons, and a footer note. Start picks label fonts by screen width, and OnApplicationFocus
 * starts or ends an analytics session and updates PlayerPreferences.isHomePressed. Settings and
 * flags are read and written through static PlayerPreferences members, which are saved before any
 * return to the main menu.
 */
using UnityEngine;

[System.Serializable]

public class InfoMenu : MonoBehaviour
{
    public Texture bgrnd2;
    public GUIStyle leftSidelabel;
    public GUIStyle rightSidelabel;
    public GUIStyle notelabel;
    public GUIStyle logoStyle;
    public GUIStyle bkgImageSize;
    public GUIStyle Background;

    public GUIStyle backbtn;
    public GUIStyle facebookbtn;
    public GUIStyle twitterbtn;
    public PlayerPreferences playerPreferencesScript;
    public Font font1small;
    public Font font1large;
    public Font font2small;
    public Font font2large;
    /// <summary>
    /// Any inspector value here is overwritten at the start of each OnGUI call.
    /// </summary>
    public int buttonSSWidth;
    public int buttonSSHeight;

    // Use this for initialization
    public virtual void Start () {
		FlurryAndroid.onPageView();
        // Keeps the display from dimming while this screen is open.
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        
        // Only a width of exactly 480 gets the small fonts; every other width, smaller ones
        // included, gets the large fonts.
        if (Screen.width == 480)
        {
            leftSidelabel.font = font1small;
            rightSidelabel.font = font1small;
            notelabel.font = font2small;
        }
        else
        {
            leftSidelabel.font = font1large;
            rightSidelabel.font = font1large;
            notelabel.font = font2large;
        }
	}
	
    /// <summary>
    /// Unity calls this when the application gains or loses focus.
    /// </summary>
    public virtual void OnApplicationFocus(bool focus)
    {
        if (focus)
        {
			// The continue-session timeout is set before the session is started.
			FlurryAndroid.setContinueSessionMillis(PlayerPreferences.flurryTimeOut);
			// The test flag takes precedence over both the store flag and the paid flag.
			if(PlayerPreferences.isFlurryTest == true){
				FlurryAndroid.onStartSession("FLURRY_TEST_API_KEY");					
			}
			else{
				// Only the non-Amazon branch enables the app-circle key before starting the
				// session.
				if(!PlayerPreferences.isAmazon){
					if(PlayerPreferences.paidVersion1 == true){
						FlurryAndroid.enableAppCircle("FLURRY_APPCIRCLE_PAID_KEY");
						FlurryAndroid.onStartSession("FLURRY_PAID_API_KEY");					
					}
					else{
						FlurryAndroid.enableAppCircle("FLURRY_APPCIRCLE_FREE_KEY");
						FlurryAndroid.onStartSession("FLURRY_FREE_API_KEY");
					}
				}
				else{
					if(PlayerPreferences.paidVersion1 == true){
						FlurryAndroid.onStartSession("FLURRY_AMAZON_PAID_API_KEY");					
					}
					else {
						FlurryAndroid.onStartSession("FLURRY_AMAZON_FREE_API_KEY");
					}
				}
			}
						
			// The user ID is set only after one of the session-start calls has run.
			FlurryAndroid.setUserID(PlayerPreferences.deviceUniqueIdentifier);
			
            PlayerPreferences.isHomePressed = true;            
		}
		else{
			// Losing focus ends the session and clears the flag that the focus branch sets.
			FlurryAndroid.onEndSession();
            PlayerPreferences.isHomePressed = false;
		}
    }
	public virtual void OnGUI(){
        // On an 800x480 screen, 800/18 gives 44.4, which truncates to 44, and 480/10.5 gives 45.7,
        // which truncates to 45.
        buttonSSWidth = (int)(Screen.width / 18f);
        buttonSSHeight = (int)(Screen.height / 10.5f);

        if (Input.GetKeyDown(KeyCode.Escape))
		{
            // Saves preferences before loading the scene so they are stored before the scene
            // changes.
            PlayerPreferences.Save();
			Application.LoadLevel("MainMenu");
		}
		
        // Each Begin call needs its matching End call in reverse order, or GUILayout reports
        // mismatched groups.
        GUILayout.BeginArea(new Rect(0, 0, Screen.width, Screen.height), bkgImageSize);
        GUILayout.BeginHorizontal(GUIStyle.none, GUILayout.Width(Screen.width - Screen.width / 8f), GUILayout.Height(Screen.height - Screen.height / 12.5f));
                
        // On an 800x480 screen, this area is at x=32 and y=160, with a width of about 355 and a
        // height of about 252.
        GUILayout.BeginArea(new Rect(Screen.width / 25, Screen.height / 3f, Screen.width / 2.25f, Screen.height / 1.9f), Background);
        GUILayout.Label("\n\n Thanks for playing Drive with Zombies. \n\n Remember to check back often as we release \n updates to the game every few weeks. \n\n If you have suggestions for new features, \n improvements or bugs to point out, please \n email us at: \n\n info@studio.example\n\n ", leftSidelabel);
        GUILayout.EndArea();

        GUILayout.BeginVertical(GUIStyle.none, GUILayout.Width(Screen.width / 3.25f), GUILayout.Height(Screen.height - Screen.height / 3.25f));
        // Anchored from the right edge: on an 800-wide screen, 800-(123+160) places it at x of
        // about 517.
        GUILayout.BeginArea(new Rect(Screen.width - (Screen.width / 6.5f + Screen.width / 5), Screen.height / 30, Screen.width / 3, Screen.height / 3.5f));
        // The button has no text, so logoStyle supplies all of its look.
        if (GUILayout.Button(string.Empty, logoStyle, GUILayout.Width(Screen.width / 3), GUILayout.Height(Screen.height / 3.5f)))
        {
            PlayerPreferences.Save();
            Application.LoadLevel("MainMenu");
        }
        GUILayout.EndArea();
        
        // The right panel starts at mid-screen and uses the same top and size as the left panel.
        GUILayout.BeginArea(new Rect(Screen.width - Screen.width / 2, Screen.height / 3f, Screen.width / 2.25f, Screen.height / 1.9f), Background);
        GUILayout.Label("\n\n\nRemember to like us on Facebook and \n follow us on Twitter for exclusive updates\n(some information is posted only for our fans)", rightSidelabel);
        GUILayout.BeginHorizontal();
        // Flexible spaces on both sides center the two buttons.
        GUILayout.FlexibleSpace();
        if (GUILayout.Button(string.Empty, facebookbtn, GUILayout.Width(buttonSSWidth), GUILayout.Height(buttonSSHeight)))
        {
            // Sets the flag before opening the page.
            PlayerPreferences.fbLike = true;
            Application.OpenURL("http://www.facebook.com/examplegamepage");            
        }
        
        if (GUILayout.Button(string.Empty, twitterbtn, GUILayout.Width(buttonSSWidth), GUILayout.Height(buttonSSHeight)))
        {
            PlayerPreferences.twLike = true;
            Application.OpenURL("https://twitter.com/example_game");
        }
        GUILayout.FlexibleSpace();
        GUILayout.EndHorizontal();
        GUILayout.EndArea();
        
        // The footer note occupies the bottom tenth of the screen.
        GUILayout.BeginArea(new Rect(Screen.width / 2.75f, Screen.height - Screen.height / 10f, Screen.width / 1.75f, Screen.height / 10f));
        GUILayout.Label("*The rights to all logos,trademarks and assets are reserved by us.", notelabel);
        GUILayout.EndArea();
        GUILayout.EndVertical();
        GUILayout.EndHorizontal(); 
        GUILayout.EndArea();		
    }

    public virtual void Main()
    {
    }
}
