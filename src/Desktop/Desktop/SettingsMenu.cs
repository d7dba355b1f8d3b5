/*
 * Draws the settings screen with Unity's immediate-mode GUILayout, writing each change straight
 * into static fields of PlayerPreferences and UserPrefs. Start runs once: it sizes check boxes and
 * slider thumbs from the screen, and picks small fonts and margins for screens exactly 480 pixels
 * wide or large ones otherwise. It also copies the stored drive response into three local flags.
 * OnGUI then redraws the screen on every GUI pass, reading and writing those flags and static
 * fields. Escape or the logo button saves PlayerPreferences and loads the MainMenu scene, while
 * OnApplicationFocus starts or ends an analytics session as focus changes.
 */
using UnityEngine;
using System;

[System.Serializable]
public class SettingsMenu : MonoBehaviour
{
    public PlayerPreferences playerPreferencesScript;
    public GUIStyle instructionLabelstyle;
    public GUIStyle labelstyle1;
    public GUIStyle labelstyle2;
    public GUIStyle soundlabelstyle;
    public GUIStyle bloodlabelstyle;
    public GUIStyle drivelabelstyle;

    public GUIStyle logoStyle;
    public GUIStyle nameStyle;
    public GUIStyle bkgImageSize;
    public GUIStyle Background;
    public GUIStyle backbtn;
    public GUIStyle editAreaStyle;
    /// <summary>
    /// Passed to the name TextField as its maximum length, so typed names are cut to 20 characters
    /// by default.
    /// </summary>
    public int maxNameLength = 20;
    public GUIStyle isEditSaveBtn;

    /// <summary>
    /// Lower bound of the volume slider; with rightValue's default the slider spans 0 to 10.
    /// </summary>
    public float leftValue;

    public float rightValue = 10;

    /// <summary>
    /// True while the name is shown as an editable field; flipped by the edit/save button in OnGUI.
    /// </summary>
    public bool edit = false;

    /// <summary>
    /// With the two flags below, forms a radio group for drive response; every branch that sets
    /// them in Start and OnGUI leaves exactly one true.
    /// </summary>
    public bool isDriveResponsiveLess;

    public bool isDriveResponsiveDefault = true;

    public bool isDriveResponsiveMore;

    public bool requestStatus=false;

    /// <summary>
    /// Static, so every instance shares the checkbox state and it survives reloading this scene
    /// while the app runs.
    /// </summary>
    [NonSerialized]
    public static bool replayTutorialCheck = false;

    /// <summary>
    /// Set in Start from the screen size, so Inspector values are overwritten.
    /// </summary>
    public int checkButtonHeight;

    public int checkButtonWidth;

    public int sliderThumbHeight;


    /// <summary>
    /// The "1" fonts go to the instruction label and the "2" fonts to the other labels; the small
    /// pair is used only when the screen is 480 wide.
    /// </summary>
    public Font font1large;

    public Font font1small;

    public Font font2large;

    public Font font2small;

    public void Start()
    {

    FlurryAndroid.onPageView();
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
      
        // On a 1920x1080 screen this gives 80 px tall, 85 px wide check boxes and a 58 px slider
        // thumb.
        checkButtonHeight = (int)(Screen.height / 13.5);

        checkButtonWidth = (int)(Screen.width / 22.5);
        sliderThumbHeight = (int)(Screen.height / 18.5);

    // Only an exact width of 480 takes the small layout; every other width, smaller ones included,
    // takes the large branch.
    if(Screen.width == 480)
    {
        instructionLabelstyle.font = font1small;
        // On a 480-wide screen this is a 10 px left margin.
        instructionLabelstyle.margin.left = (int)(Screen.width / 47.5);
        instructionLabelstyle.stretchWidth =false;


        labelstyle1.font = font2small;
        labelstyle2.font = font2small;
        soundlabelstyle.font = font2small;
        bloodlabelstyle.font = font2small;
        nameStyle.font = font2small;
        drivelabelstyle.font = font2small;

        labelstyle1.margin.left = (int)(Screen.width / 47.5);
        labelstyle1.margin.right = (int)(Screen.width / 52.5);
        labelstyle1.margin.top = Screen.height / 90;

        nameStyle.margin.right = Screen.width / 145;
        nameStyle.margin.top = Screen.height / 90;


        labelstyle2.margin.left = (int)(Screen.width / 47.5);
        labelstyle2.margin.right = (int)(Screen.width / 52.5);

        labelstyle2.margin.top = Screen.height / 90;

        soundlabelstyle.margin.left = (int)(Screen.width / 47.5);
        soundlabelstyle.margin.top = Screen.height / 50;

        bloodlabelstyle.margin.left = (int)(Screen.width / 47.5);
        bloodlabelstyle.margin.top = Screen.height / 50;


        drivelabelstyle.margin.left = (int)(Screen.width / 47.5);
        drivelabelstyle.margin.top = Screen.height / 50;



    }
    else
    {
        instructionLabelstyle.font = font1large;
        instructionLabelstyle.stretchWidth = true;

        labelstyle1.font = font2large;

        labelstyle1.font = font2large;
        labelstyle2.font = font2large;
        soundlabelstyle.font = font2large;
        bloodlabelstyle.font = font2large;
        nameStyle.font = font2large;
        drivelabelstyle.font = font2large;

        // On a 1920-wide screen this is an 85 px left margin, against 10 px in the 480 layout.
        labelstyle1.margin.left = (int)(Screen.width / 22.5);
        labelstyle1.margin.right = (int)(Screen.width / 52.5);
        labelstyle1.margin.top = Screen.height / 90;

        nameStyle.margin.right = Screen.width / 145;
        nameStyle.margin.top = Screen.height / 90;

        labelstyle2.margin.left = (int)(Screen.width / 22.5);
        labelstyle2.margin.right = (int)(Screen.width / 52.5);

        soundlabelstyle.margin.left = (int)(Screen.width / 22.5);
        soundlabelstyle.margin.top = Screen.height / 90;

        bloodlabelstyle.margin.left = (int)(Screen.width / 22.5);
        bloodlabelstyle.margin.top = Screen.height / 90;


        drivelabelstyle.margin.left = (int)(Screen.width / 22.5);
        drivelabelstyle.margin.top = Screen.height / 90;

    }

    // If the stored status matches none of the three values, the field defaults leave Default
    // selected.
    if (UserPrefs.isResponsive == DriveResponseStatus.less)
        {
            isDriveResponsiveLess = true;
            isDriveResponsiveDefault = false;
            isDriveResponsiveMore = false;
        }
        else if (UserPrefs.isResponsive == DriveResponseStatus.normal)
        {
            isDriveResponsiveLess = false;
            isDriveResponsiveDefault = true;
            isDriveResponsiveMore = false;
        }
        else if (UserPrefs.isResponsive == DriveResponseStatus.more)
        {
            isDriveResponsiveLess = false;
            isDriveResponsiveDefault = false;
            isDriveResponsiveMore = true;
        }
    
    }
	/// <summary>
	/// On focus gain, sets the session timeout before starting the session, whose key depends on
	/// the test, store and paid flags. The user ID is then attached. Losing focus ends the session.
	/// </summary>
	public void OnApplicationFocus(bool focus)
	{
        if (focus){
                FlurryAndroid.setContinueSessionMillis(PlayerPreferences.flurryTimeOut);
                if(PlayerPreferences.isFlurryTest==true){
                    FlurryAndroid.onStartSession("FLURRY_TEST_API_KEY");
                }else{
                    if(!PlayerPreferences.isAmazon){
                        if(PlayerPreferences.paidVersion1==true){
                            FlurryAndroid.enableAppCircle("FLURRY_APPCIRCLE_PAID_KEY");
                            FlurryAndroid.onStartSession("FLURRY_PAID_API_KEY");
                        }else{
                            FlurryAndroid.enableAppCircle("FLURRY_APPCIRCLE_FREE_KEY");
                            FlurryAndroid.onStartSession("FLURRY_FREE_API_KEY");
                        }
                    }else{
                        if(PlayerPreferences.paidVersion1==true){
                            FlurryAndroid.onStartSession("FLURRY_AMAZON_PAID_API_KEY");
                        }else{
                            FlurryAndroid.onStartSession("FLURRY_AMAZON_FREE_API_KEY");
                        }
                    }              
                }
                FlurryAndroid.setUserID(PlayerPreferences.deviceUniqueIdentifier);
            

                PlayerPreferences.isHomePressed = true;
            }
            else
            {
                FlurryAndroid.onEndSession();

                PlayerPreferences.isHomePressed = false;
            }

	}
    public void OnGUI()
    {
        // OnGUI can run several times a frame, once per event, and this check runs at the start of
        // each pass.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            PlayerPreferences.Save();
            Application.LoadLevel("MainMenu");
        }

        // Each area and vertical group opened here is closed in reverse order at the end of the
        // method; GUILayout reports an error if the nesting does not match.
        GUILayout.BeginArea(new Rect(0, 0, Screen.width, Screen.height), bkgImageSize);
        GUILayout.BeginVertical(GUIStyle.none, GUILayout.Width(Screen.width / 3.25f), GUILayout.Height(Screen.height - Screen.height / 3.25f));


        // Places the logo near the top right. On a 1920-wide screen, x = 1920 - (295 + 384) =
        // 1241, with a width of 640.
        GUILayout.BeginArea(new Rect(Screen.width - (Screen.width / 6.5f + Screen.width / 5), Screen.height / 30, Screen.width / 3,Screen.height/3.5f));

        // An empty-text button drawn with logoStyle, so the logo itself acts as the back button.
        if (GUILayout.Button(string.Empty, logoStyle, GUILayout.Width(Screen.width / 3), GUILayout.Height(Screen.height / 3.5f)))
        {
            PlayerPreferences.Save();
            Application.LoadLevel("MainMenu");
        }

       
        
        GUILayout.EndArea();

        // On 480-wide screens the panel starts a quarter of the way across and is wider; otherwise
        // it starts at width/3.25.
        if (Screen.width == 480)
            GUILayout.BeginArea(new Rect(Screen.width / 4, Screen.height / 3f, Screen.width - Screen.width / 3.25f, Screen.height / 1.75f), Background);
        else
            GUILayout.BeginArea(new Rect(Screen.width / 3.25f, Screen.height / 3f, Screen.width - Screen.width / 2.6f, Screen.height / 1.75f), Background);

        GUILayout.BeginVertical(GUIStyle.none, GUILayout.Width(Screen.width / 4.25f), GUILayout.Height(Screen.height - Screen.height / 3.25f));
        GUILayout.Label("\n\nHere are your Settings. Modify as you wish.\n\n", instructionLabelstyle);

        GUILayout.BeginHorizontal();
        GUILayout.Label("Your Name :", labelstyle1);

        if (edit)
        {

            // TextField returns the edited string each pass; assigning it back is what keeps typed
            // characters.
            PlayerPreferences.userName = GUILayout.TextField(PlayerPreferences.userName, maxNameLength, GUILayout.Width(Screen.width / 3.5f));

            // Leaves edit mode and swaps the shared style's normal image to its onNormal image, so
            // the button's look follows the mode.
            if (GUILayout.Button(string.Empty, isEditSaveBtn, GUILayout.Width(Screen.width / 12), GUILayout.Height(Screen.height / 15f)))
            {
                edit = false;
                isEditSaveBtn.normal.background = isEditSaveBtn.onNormal.background;
            }


        }
        else
        {
            GUILayout.Label(PlayerPreferences.userName, nameStyle, GUILayout.Width(Screen.width / 3.5f));

            if (GUILayout.Button(string.Empty, isEditSaveBtn, GUILayout.Width(Screen.width / 12), GUILayout.Height(Screen.height / 15f)))
            {
                edit = true;
                // Entering edit mode shows the style's onActive image, paired with the swap done
                // on save.
                isEditSaveBtn.normal.background = isEditSaveBtn.onActive.background;
            }

        }




        GUILayout.EndHorizontal();

        GUILayout.BeginHorizontal();
        GUILayout.Label("Sound Volume :", labelstyle2);

        // The slider writes the volume directly, clamped to leftValue through rightValue.
        PlayerPreferences.sound = GUILayout.HorizontalSlider(PlayerPreferences.sound, leftValue, rightValue, GUILayout.Height(sliderThumbHeight), GUILayout.Width(Screen.width / 3f));

        GUILayout.EndHorizontal();


        GUILayout.BeginHorizontal();
        if (Screen.width == 480)
            GUILayout.Label("Sound On/Off  \t", soundlabelstyle);
        else
            GUILayout.Label("Sound Effect On/Off  \t", soundlabelstyle);
        UserPrefs.isSound = GUILayout.Toggle(UserPrefs.isSound, " ", GUILayout.Width(checkButtonWidth), GUILayout.Height(checkButtonHeight));
        // Because this runs after the slider on every pass, any drag is reset to 0 while sound is
        // off. Turning sound back on does not restore the earlier volume.
        if (!UserPrefs.isSound)
            PlayerPreferences.sound = 0;

        if (Screen.width == 480)
            GUILayout.Label("Blood On/Off  \t", bloodlabelstyle);
        else
            GUILayout.Label("Blood Effect On/Off  \t", bloodlabelstyle);
        UserPrefs.isBlood = GUILayout.Toggle(UserPrefs.isBlood, " ", GUILayout.Width(checkButtonWidth), GUILayout.Height(checkButtonHeight));

        if (!UserPrefs.isBlood)
            UserPrefs.isBlood = false;

        GUILayout.EndHorizontal();



        GUILayout.BeginHorizontal();
        GUILayout.Label("Vehicle Handling Response: ", drivelabelstyle);

        // The checked box returns true on every pass, so its branch reruns each frame. Clicking
        // another box runs that box's branch first, then later toggles draw as unchecked. Clicking
        // the checked box returns false, but its flag is not cleared, so one option always stays
        // selected.
        if (GUILayout.Toggle(isDriveResponsiveLess, " Less", GUILayout.Height(checkButtonHeight)))
        {
            isDriveResponsiveLess = true;
            isDriveResponsiveDefault = false;
            isDriveResponsiveMore = false;
            UserPrefs.isResponsive = DriveResponseStatus.less;
        }
        if (GUILayout.Toggle(isDriveResponsiveDefault, " Default", GUILayout.Height(checkButtonHeight)))
        {
            isDriveResponsiveLess = false;
            isDriveResponsiveDefault = true;
            isDriveResponsiveMore = false;
            UserPrefs.isResponsive = DriveResponseStatus.normal;
        }
        if (GUILayout.Toggle(isDriveResponsiveMore, " More", GUILayout.Height(checkButtonHeight)))
        {
            isDriveResponsiveLess = false;
            isDriveResponsiveDefault = false;
            isDriveResponsiveMore = true;
            UserPrefs.isResponsive = DriveResponseStatus.more;
        }

        GUILayout.EndHorizontal();

        // The Replay Tutorial row is drawn only while ACH1Lock is false.
        if (!PlayerPreferences.ACH1Lock)
        {
        GUILayout.BeginHorizontal();
        GUILayout.Label("Replay Tutorial :", drivelabelstyle);

        // The assignment stores the toggle state and tests it in one step. Either branch runs on
        // every pass while the row is shown. Checked resets progress to step 1 with all step flags
        // false. Unchecked keeps writing step 9 with every step flag and isTutorial true.
        if (replayTutorialCheck = GUILayout.Toggle(replayTutorialCheck, " ", GUILayout.Width(checkButtonWidth), GUILayout.Height(checkButtonHeight)))
        {
            PlayerPreferences.tutorialStep = 1;
            PlayerPreferences.isTutorialStepOne = false;
            PlayerPreferences.isTutorialStepTwo = false;
            PlayerPreferences.isTutorialStepThree = false;
            PlayerPreferences.isTutorialStepFour = false;
            PlayerPreferences.isTutorialStepFive = false;
            PlayerPreferences.isTutorialStepSix = false;
            PlayerPreferences.isTutorialStepSeven = false;

            PlayerPreferences.isTutorial = false;
            CountDown.isResumed = false;
        }
        else
        {
            PlayerPreferences.tutorialStep = 9;
            PlayerPreferences.isTutorialStepOne = true;
            PlayerPreferences.isTutorialStepTwo = true;
            PlayerPreferences.isTutorialStepThree = true;
            PlayerPreferences.isTutorialStepFour = true;
            PlayerPreferences.isTutorialStepFive = true;
            PlayerPreferences.isTutorialStepSix = true;
            PlayerPreferences.isTutorialStepSeven = true;

            PlayerPreferences.isTutorial = true;
        }

        GUILayout.EndHorizontal();
        }

        

        // Closes the inner vertical and panel area, then the outer vertical and full-screen area,
        // mirroring the order they were opened.
        GUILayout.EndVertical();

        GUILayout.EndArea();
        GUILayout.EndVertical();
        GUILayout.EndArea();
       


    }
}
