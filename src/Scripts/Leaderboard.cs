/*
 * Shows a leaderboard screen using Unity's immediate-mode GUI. OnGUI draws tab buttons and then
 * either an animated wait sign or two ranked columns with the player's rank and best score. A tab
 * click updates the button looks and the selected MainTab or Era, and starts the Request coroutine
 * unless one is already pending. Request posts the device identifier and the selection to
 * UserPrefs.URL. It then parses the XML reply into the name, kills and miles pools and the rank
 * fields that OnGUI reads on later frames. requestStatus and waitCursorEnabled are shared by both
 * methods to track the pending request and the wait display.
 */
using UnityEngine;
using System.Collections;
using System.Xml;
using System.IO;
using System.Globalization;
using UnityScript.Lang;
using Boo.Lang.Runtime;

[System.Serializable]
public class Leaderboard : MonoBehaviour {
	public PlayerPreferences playerPreferencesScript;
	/// <summary>
	/// Set by Request while its web call is pending and cleared when Request finishes; while true,
	/// OnGUI draws the wait sign instead of the table.
	/// </summary>
	private bool waitCursorEnabled = false;
	
	public GUIStyle bkgImageSize;
	public GUIStyle noteStyle;
	public GUIStyle itemBkg;
	public GUIStyle nameStyle;
	public GUIStyle logoStyle;
	
	public GUIStyle backbtn;
	public GUIStyle milesDrivenbtn;
	public GUIStyle killsbtn;
	public GUIStyle todaybtn;
	public GUIStyle thisWeekbtn;
	public GUIStyle thisMonthbtn;
	public GUIStyle allTimebtn;
	
	public GUIStyle statsBkg;
	public GUIStyle recordStyle;
	public GUIStyle recordValueStyle;
	public GUIStyle headStatsStyle;
	public GUIStyle currentStatsStyle;
	
	public GUIStyle previousbtn;
	public GUIStyle nextbtn;
	
	public MainTab mainTabType;
	public Era eraTab;
	
	/// <summary>
	/// True from the moment a request is started until Request finishes; the tab buttons check it
	/// so that a click never starts a second request while one is pending.
	/// </summary>
	public bool requestStatus;
	
	public float myMiles;
	public int myKills;
	public int myRank;
	public int totalRec;
	
	/// <summary>
	/// Parallel lists filled by Request, where entry i of each pool is meant to describe the same
	/// player. OnGUI indexes all three pools with the same i but bounds that index only by the name
	/// pool's length.
	/// </summary>
	public Array usersNamePool;
	public Array usersKillsPool;
	public Array usersMilesDrivenPool;
	
	/// <summary>
	/// Holds the length returned by the most recent unshift in Request, from whichever pool that
	/// unshift went to.
	/// </summary>
	public int poolsLength;
	
	/// <summary>
	/// Makes the first OnGUI call start the initial request, after Start has set the default tab
	/// and era.
	/// </summary>
	public bool isFirstTime = true;
	
	/// <summary>
	/// Animation position for the wait sign: rounded to 1–8 to choose a frame, advanced five units
	/// per second, and reset to 1 once it rounds past 8.
	/// </summary>
	public float counter = 1;
	
	public Texture waitingSign;
	
	/// <summary>
	/// Wait sign frames; OnGUI reads indices 0 to 7, so eight textures are needed.
	/// </summary>
	public Texture[] itemTexture;
	
	public Font font1small;
	public Font font2small;
	public Font font3small;
	public Font font4small;
	
	public Font font1large;
	public Font font2large;
	public Font font3large;
	public Font font4large;
	
	/// <summary>
	/// Empties the pools and selects the miles tab for today. Small fonts are used only when the
	/// screen is exactly 480 pixels wide, and any other width gets the large set. The today
	/// button's left margin is width/16 in integer division, e.g. 50 on an 800-pixel-wide screen.
	/// </summary>
	public virtual void Start()
	{
		FlurryAndroid.onPageView();
		
		usersNamePool = new Array();
		usersKillsPool = new Array();
		usersMilesDrivenPool = new Array();
		
		mainTabType = MainTab.MILES;
		eraTab = Era.Today;
		
		waitingSign = itemTexture[0];
		
		//  setting up font following te size of the device screen
		todaybtn.margin.left = Screen.width/16;
		if(Screen.width == 480)
		{ 
			noteStyle.font = font1small;
			nameStyle.font = font2small;
			
			headStatsStyle.font = font3small;
			currentStatsStyle.font = font3small;
			recordStyle.font = font4small;
			recordValueStyle.font = font4small;
		}
		else
		{
			noteStyle.font = font1large;
			nameStyle.font = font2large;
			
			headStatsStyle.font = font3large;
			currentStatsStyle.font = font3large;
			recordStyle.font = font4large;
			recordValueStyle.font = font4large;
		}
	}
	
	/// <summary>
	/// Starts an analytics session when the app gains focus and ends it when focus is lost. The
	/// session key is chosen from the test, store and paid flags in PlayerPreferences, and the user
	/// ID is set to the device identifier. isHomePressed is set true on gain and false on loss.
	/// </summary>
	public virtual void OnApplicationFocus( bool focus  )
	{
		bool and = true;
		if( focus ) {
			
			FlurryAndroid.setContinueSessionMillis(PlayerPreferences.flurryTimeOut);
			// The test flag takes priority; the two store branches run only when it is false.
			if(PlayerPreferences.isFlurryTest == and)
			{
				FlurryAndroid.onStartSession("FLURRY_TEST_API_KEY");
			}
			else if(PlayerPreferences.isAmazon == false)
			{
				if(PlayerPreferences.paidVersion1 == and)
				{
					FlurryAndroid.enableAppCircle("APPCIRCLE_PAID_API_KEY");
					FlurryAndroid.onStartSession("FLURRY_PAID_API_KEY");				
				}
				else
				{
					FlurryAndroid.enableAppCircle("APPCIRCLE_FREE_API_KEY");
					FlurryAndroid.onStartSession("FLURRY_FREE_API_KEY");
				}
			}
			else if( PlayerPreferences.isAmazon == and)
			{
				if(PlayerPreferences.paidVersion1 == and)
				{
					FlurryAndroid.onStartSession("FLURRY_AMAZON_PAID_API_KEY");				
				}
				else
				{
					FlurryAndroid.onStartSession("FLURRY_AMAZON_FREE_API_KEY");
				}
			}
				
			FlurryAndroid.setUserID(PlayerPreferences.deviceUniqueIdentifier);
			PlayerPreferences.isHomePressed = true;
		} else {
			FlurryAndroid.onEndSession();
			PlayerPreferences.isHomePressed = false;
		}
	}
	
	/// <summary>
	/// Runs on every GUI event, so the whole screen is redrawn each time from the current fields;
	/// selection changes made by clicks show on the next pass.
	/// </summary>
	public virtual void OnGUI()
	{	
		if( Input.GetKeyDown(KeyCode.Escape) )
			Application.LoadLevel("MainMenu");
		
		// requestStatus is set before the coroutine starts because Request skips the web call when
		// it is false.
		if( isFirstTime )
		{
			isFirstTime = false;
			requestStatus = true;
			StartCoroutine(Request());
		}
		
		// Full-screen area with the background, closed by the last EndArea of the method, so every
		// Begin/End pair in between must stay balanced.
		GUILayout.BeginArea(new Rect(0,0,Screen.width,Screen.height), bkgImageSize);
		
		GUILayout.BeginArea(new Rect((Screen.width/3.5f),(Screen.height/6.5f),(Screen.width/2.5f),(Screen.height/8)));
		GUILayout.Label("\n\tKeep climbing the Leaderboard.\n\t   To change your view, use the tabs.", noteStyle);
		GUILayout.EndArea();
		
		// The logo near the top right also works as a button back to the main menu.
		GUILayout.BeginArea(new Rect((Screen.width - ((Screen.width/6.5f) + (Screen.width/5))), Screen.height/30, Screen.width/3, (Screen.height/3.5f)));
		if( GUILayout.Button(string.Empty, logoStyle, GUILayout.Width(Screen.width/3),  GUILayout.Height(Screen.height/3.5f)) )
			Application.LoadLevel("MainMenu");
		GUILayout.EndArea();

		GUILayout.BeginArea(new Rect((Screen.width/15), Screen.height/3.2f, Screen.width - (Screen.width/7.5f), Screen.height - (Screen.height/2.5f)));
		GUILayout.BeginHorizontal();
			// Each tab button logs an event, updates the look and the selection, and starts a
			// request only if none is pending. If one is pending, Request notices the changed
			// selection after its reply arrives and asks again.
			if( GUILayout.Button(string.Empty, milesDrivenbtn, GUILayout.Width(Screen.width/6), GUILayout.Height(Screen.height/15)) )
			{
				FlurryAndroid.logEvent("Leaderboard, Miles Driven");
				RRSocialNetworkPluginKit.postToApsalar("Leaderboard, Miles Driven");
				toggleKeyButtonStates(milesDrivenbtn, killsbtn, MainTab.MILES);
				if(requestStatus == false)
				{
					requestStatus = true;
					StartCoroutine(Request());
				}
			}
			if( GUILayout.Button(string.Empty, killsbtn, GUILayout.Width(Screen.width/12), GUILayout.Height(Screen.height/15)) )
			{
				FlurryAndroid.logEvent("Leaderboard, Kills");
				RRSocialNetworkPluginKit.postToApsalar("Leaderboard, Kills");
				toggleKeyButtonStates(killsbtn, milesDrivenbtn, MainTab.KILLS);
				if(requestStatus == false)
				{
					requestStatus = true;
					StartCoroutine(Request());
				}
			}
			
			if( GUILayout.Button(string.Empty, todaybtn, GUILayout.Width(Screen.width/9), GUILayout.Height(Screen.height/15)) )
			{
				FlurryAndroid.logEvent("Leaderboard, Today");
				RRSocialNetworkPluginKit.postToApsalar("Leaderboard, Today");
				toggleEraButtonStates(todaybtn, thisWeekbtn, thisMonthbtn, allTimebtn, Era.Today);
				if(requestStatus == false)
				{
					requestStatus = true;
					StartCoroutine(Request());
				}
			}
			if( GUILayout.Button(string.Empty, thisWeekbtn, GUILayout.Width(Screen.width/6), GUILayout.Height(Screen.height/15)) )
			{
				FlurryAndroid.logEvent("Leaderboard, This Week");
				RRSocialNetworkPluginKit.postToApsalar("Leaderboard, This Week");
				toggleEraButtonStates(thisWeekbtn, todaybtn, thisMonthbtn, allTimebtn, Era.Thisweek);
				if(requestStatus == false)
				{
					requestStatus = true;
					StartCoroutine(Request());
				}
			}
			if( GUILayout.Button(string.Empty, thisMonthbtn, GUILayout.Width(Screen.width/6), GUILayout.Height(Screen.height/15)) )
			{
				FlurryAndroid.logEvent("Leaderboard, This Month");
				RRSocialNetworkPluginKit.postToApsalar("Leaderboard, This Month");
				toggleEraButtonStates(thisMonthbtn, todaybtn, thisWeekbtn, allTimebtn, Era.Thismonth);
				if(requestStatus == false)
				{
					requestStatus = true;
					StartCoroutine(Request());
				}
			}
			if( GUILayout.Button(string.Empty, allTimebtn, GUILayout.Width(Screen.width/9), GUILayout.Height(Screen.height/15)) )
			{
				FlurryAndroid.logEvent("Leaderboard, All Time");
				RRSocialNetworkPluginKit.postToApsalar("Leaderboard, All Time");
				toggleEraButtonStates(allTimebtn, todaybtn,thisWeekbtn, thisMonthbtn, Era.Alltime);
				if(requestStatus == false)
				{
					requestStatus = true;
					StartCoroutine(Request());
				}
			}
		GUILayout.EndHorizontal();
		GUILayout.EndArea();
		
		GUILayout.BeginArea(new Rect((Screen.width/30), (Screen.height/2.65f), (Screen.width - (Screen.width/15)), Screen.height - (Screen.height/2.5f)), itemBkg);
		if(waitCursorEnabled)
		{
			// The frame is chosen by rounding counter, e.g. 3.4 rounds to 3 and shows
			// itemTexture[2]. When counter rounds to 9, no branch matches and the previous frame
			// stays for that pass.
			if(Mathf.RoundToInt(counter) == 1)
				waitingSign = itemTexture[0];
			else if(Mathf.RoundToInt(counter) == 2)
				waitingSign = itemTexture[1];
			else if(Mathf.RoundToInt(counter) == 3)
				waitingSign = itemTexture[2];
			else if(Mathf.RoundToInt(counter) == 4)
				waitingSign = itemTexture[3];
			else if(Mathf.RoundToInt(counter) == 5)
				waitingSign = itemTexture[4];
			else if(Mathf.RoundToInt(counter) == 6)
				waitingSign = itemTexture[5];
			else if(Mathf.RoundToInt(counter) == 7)
				waitingSign = itemTexture[6];
			else if(Mathf.RoundToInt(counter) == 8)
				waitingSign = itemTexture[7];
			
			// The wait sign is drawn at twice its texture size, a third of the way across and a
			// quarter of the way down the screen.
			GUILayout.BeginArea(new Rect((Screen.width/3f), (Screen.height/4f),(waitingSign.width * 2),(waitingSign.height * 2)));
			GUILayout.Label(waitingSign);
			GUILayout.EndArea();
			// At five units per second, one cycle through the eight frames takes about 1.5 seconds
			// before counter goes back to 1.
			if(Mathf.RoundToInt(counter) <= 8)
				counter += Time.deltaTime*5;
			else
				counter = 1;
		}
		else
		{
			GUILayout.BeginHorizontal(GUILayout.Width(Screen.width - (Screen.width/10)),  GUILayout.Height(Screen.height - (Screen.height/2.25f)));
			
			// Two columns list ranks 1–10 and 11–20, and rows past the number of names are
			// skipped. For example, a reply with 13 names shows 10 rows in the first column and 3
			// in the second.
			if(mainTabType == MainTab.MILES)
			{
				GUILayout.BeginVertical(GUILayout.Width(Screen.width/3), GUILayout.Height(Screen.height/3));
				GUILayout.Label("\n", recordStyle);	
				for(int i = 0; i < 10; i++)
				{	
					if(i < usersNamePool.length)
					{
						// The miles pool holds boxed floats, so each value is unboxed before being
						// formatted with one decimal, e.g. 12.345 shows as 12.3.
						float milesDriven = RuntimeServices.UnboxSingle(usersMilesDrivenPool[i]);
						GUILayout.BeginHorizontal();
						GUILayout.Label("\t\t" + (i+1) + ". ", recordStyle);
						GUILayout.Label(" " + milesDriven.ToString("F1"), recordValueStyle);
						GUILayout.Label(" - " + usersNamePool[i], recordStyle);
						GUILayout.EndHorizontal();
					}
				}
				GUILayout.EndVertical();
				GUILayout.BeginVertical(GUILayout.Width(Screen.width/3), GUILayout.Height(Screen.height/3));
				GUILayout.Label("\n", recordStyle);	
				for(int i = 10; i < 20; i++)
				{	
					if(i < usersNamePool.length)
					{
						float milesDriven = RuntimeServices.UnboxSingle(usersMilesDrivenPool[i]);
						GUILayout.BeginHorizontal();
						GUILayout.Label("\t" + (i+1) + ". ", recordStyle);
						GUILayout.Label(" " + milesDriven.ToString("F1"), recordValueStyle);
						GUILayout.Label(" - " + usersNamePool[i], recordStyle);
						GUILayout.EndHorizontal();
					}
				}
				GUILayout.EndVertical();
			}
			else
			{
				GUILayout.BeginVertical(GUILayout.Width(Screen.width/3), GUILayout.Height(Screen.height/3));
				GUILayout.Label("\n", recordStyle);	
				for(int i = 0; i < 10; i++)
				{	
					if(i < usersNamePool.length)
					{
						GUILayout.BeginHorizontal();
						GUILayout.Label("\t\t" + (i+1) + ". ", recordStyle);
						GUILayout.Label(" " + usersKillsPool[i], recordValueStyle);
						GUILayout.Label(" - " + usersNamePool[i], recordStyle);
						GUILayout.EndHorizontal();
					}
				}
				GUILayout.EndVertical();
				GUILayout.BeginVertical(GUILayout.Width(Screen.width/3), GUILayout.Height(Screen.height/3));
				GUILayout.Label("\n", recordStyle);	
				for(int i = 10; i < 20; i++)
				{	
					if(i < usersNamePool.length)
					{
						GUILayout.BeginHorizontal();
						GUILayout.Label("\t" + (i+1) + ". ", recordStyle);
						GUILayout.Label(" " + usersKillsPool[i], recordValueStyle);
						GUILayout.Label(" - " + usersNamePool[i], recordStyle);
						GUILayout.EndHorizontal();
					}
				}
				GUILayout.EndVertical();
			}
			
			GUILayout.BeginVertical(GUILayout.Width(Screen.width/3), GUILayout.Height(Screen.height/3));
			
			// Taller screens get one extra leading line break, which moves the rank block lower.
			if(Screen.height > 480)
				GUILayout.Label("\n\n\n\n\n\n\n\t\tYour Rank: ", headStatsStyle);
			else
				GUILayout.Label("\n\n\n\n\n\n\t\tYour Rank: ", headStatsStyle);
			
			// myRank and totalRec keep their old values until a parsed reply provides new ones.
			GUILayout.Label("\t\t" + myRank + " of " + totalRec, currentStatsStyle);
			GUILayout.Label("\t\tYour Best: ", headStatsStyle);
			
			// The best value follows the current tab; Request fills myMiles and myKills
			// separately.
			if(mainTabType == MainTab.MILES)
				GUILayout.Label("\t\t" + myMiles.ToString("F1") + " Miles\n", currentStatsStyle);
			else
				GUILayout.Label("\t\t" + myKills + " Kills\n", currentStatsStyle);
			
			GUILayout.EndVertical();
			
			GUILayout.EndHorizontal();
		}
		GUILayout.EndArea();
		
		GUILayout.EndArea();
	}
	
	/// <summary>
	/// Shows the clicked main tab as active by copying its onActive background into its normal
	/// state, and restores the other tab from its onNormal background. state must hold a MainTab
	/// value because it is cast back.
	/// </summary>
	public virtual void toggleKeyButtonStates( GUIStyle activeKeyBtn, GUIStyle passiveKeyBtn, object state)
	{
		activeKeyBtn.normal.background = activeKeyBtn.onActive.background;
		passiveKeyBtn.normal.background = passiveKeyBtn.onNormal.background;
		mainTabType = (MainTab)state;
	}
	
	/// <summary>
	/// Works the same way for the four era buttons: the clicked one gets its onActive background,
	/// the other three get their onNormal backgrounds, and era must hold an Era value.
	/// </summary>
	public virtual void toggleEraButtonStates( GUIStyle activeBtn, GUIStyle passiveBtn1, GUIStyle passiveBtn2, GUIStyle passiveBtn3, object era)
	{
		activeBtn.normal.background = activeBtn.onActive.background;
		passiveBtn1.normal.background = passiveBtn1.onNormal.background;
		passiveBtn2.normal.background = passiveBtn2.onNormal.background;
		passiveBtn3.normal.background = passiveBtn3.onNormal.background;
		eraTab = (Era)era;
	}
	
	/// <summary>
	/// Empties the pools, then, if requestStatus is set, posts the selection and waits for the
	/// reply. If the tab or era changed while waiting, it runs itself again and waits for that run;
	/// otherwise, with no error, it parses the XML. requestStatus and waitCursorEnabled end up
	/// false on every path. After an error the pools stay empty.
	/// </summary>
	public virtual IEnumerator Request()
	{
		// Removes names from the front until the name pool is empty; the other two pools are
		// replaced outright.
		if(usersNamePool.length > 0)
		{
			for( int i = 0; usersNamePool.length > 0; i++ )
			{
				usersNamePool.shift();
			}
		}
		usersKillsPool = new Array();
		usersMilesDrivenPool = new Array();
		if(requestStatus)
		{
			// Snapshot of the selection sent with this request, compared after the reply arrives
			// to detect a click made while waiting.
			MainTab requestedTab = mainTabType;
			Era requestedEra = eraTab;
			string url = UserPrefs.URL;
			WWWForm form = new WWWForm();	
			form.AddField("IMEI", PlayerPreferences.deviceUniqueIdentifier);
			form.AddField("PageName", "LeaderBoard.aspx");
			// Type and Era are sent as enum member names, e.g. MILES and Today.
			form.AddField("Type", ("" + mainTabType + ""));
			form.AddField("Era", ("" + eraTab + ""));
			
			WWW www = new WWW(url, form);
			if(requestStatus)
				waitCursorEnabled = true;
			else
				waitCursorEnabled = false;
			yield return www;
			
			// requestStatus is still true here, so the nested run sends a fresh request for the
			// new selection and this reply is discarded.
			if(requestedTab != mainTabType || requestedEra != eraTab)
				yield return StartCoroutine(Request());
			else if(www.error == null)
			{
				XmlTextReader reader = new XmlTextReader(new StringReader(www.text));
				// With a null resolver, the reader does not fetch external resources referenced by
				// the reply.
				reader.XmlResolver = null;
				
				while(reader.Read())
				{
					// Elements are matched by name wherever they appear. best is stored as miles
					// or kills according to the tab, which equals the requested tab at this point.
					if(reader.Name == "rank")
					{
						myRank = int.Parse(reader.ReadString());
					}
					if(reader.Name == "total")
					{
						totalRec = int.Parse(reader.ReadString());
					}
					if(reader.Name == "best" && mainTabType == MainTab.MILES)
					{
						// The invariant culture makes a decimal point parse the same on any device
						// locale, so 12.5 stays 12.5.
						myMiles = float.Parse(reader.ReadString(), CultureInfo.InvariantCulture);
					}
					if(reader.Name == "best" && mainTabType == MainTab.KILLS)
					{
						myKills = int.Parse(reader.ReadString());
					}
					if(reader.Name == "name")
					{
						// unshift inserts at the front, so each pool ends in reverse of reply
						// order: names A, B, C read in that order give C at index 0 and A at index
						// 2.
						poolsLength = usersNamePool.unshift(reader.ReadString());
					}
					if(reader.Name == "kills")
					{
						poolsLength = usersKillsPool.unshift(int.Parse(reader.ReadString()));
					}
					if(reader.Name == "miles")
					{
						poolsLength = usersMilesDrivenPool.unshift(float.Parse(reader.ReadString(), CultureInfo.InvariantCulture));
					}
				}
				requestStatus = false;
			}
			// Cleared on every path, including after a nested run or a failed call, so the buttons
			// can start requests again.
			requestStatus = false;
			waitCursorEnabled = false;				
		}
	}
}
