/*
 * Draws a full-screen achievements screen with Unity's immediate-mode GUILayout and keeps no
 * achievement state of its own: every count, lock flag and name is read each time from static
 * fields on PlayerPreferences and UserPrefs. Start runs once and sets fonts and margins on several
 * shared styles from the screen size. OnGUI then lays out the whole screen on every GUI event: a
 * header, a logo button and an Escape handler that both call PlayerPreferences.Save and load the
 * MainMenu scene, a completion summary with a progress bar and a share button, and a two-column
 * scrolling list of 24 achievements. Update writes single-finger drags into scrollPosition, which
 * OnGUI hands to the scroll view. OnApplicationFocus starts or ends an analytics session through
 * FlurryAndroid and sets PlayerPreferences.isHomePressed.
 */
using System;

/// <summary>
/// Nothing in this class assigns its styles, fonts or textures; they are public serialized fields.
/// Start is the only place that writes to them, and it changes only the font and margins of some
/// styles, so those edits apply to the style objects this component holds.
/// </summary>
[System.Serializable]
public class AchievementMenu : UnityEngine.MonoBehaviour
{
	public PlayerPreferences playerPreferencesScript;

	/// <summary>
	/// Style of the outermost full-screen area, which is opened first in OnGUI and closed by the
	/// very last EndArea, so its background sits behind every other control.
	/// </summary>
	public UnityEngine.GUIStyle bkgImageSize;

	/// <summary>
	/// Style of the content area that holds the summary, the share button and the scrolling list.
	/// The area stays open while the list is drawn and is closed by the second-to-last EndArea.
	/// </summary>
	public UnityEngine.GUIStyle Background;

	/// <summary>
	/// Gives the top-right button its whole appearance, because that button is drawn with an empty
	/// string and has no text of its own.
	/// </summary>
	public UnityEngine.GUIStyle logoStyle;

	/// <summary>
	/// Used only for the two-line header. Start gives it font1Small or font1Large.
	/// </summary>
	public UnityEngine.GUIStyle pageNoteStyle;

	/// <summary>
	/// Used for every "Not Earned Yet" line, which is drawn while the matching Lock flag is true.
	/// Start gives it the same font as coinStatusNote, so any visual difference between the two
	/// states has to come from the other settings on the style.
	/// </summary>
	public UnityEngine.GUIStyle coinStatus;

	/// <summary>
	/// Used for every "Earned" line, which is drawn when the matching Lock flag is false.
	/// </summary>
	public UnityEngine.GUIStyle coinStatusNote;

	/// <summary>
	/// Style of the "YOU'VE COMPLETED x OF y" line. Start sets its left and top margins from the
	/// screen size.
	/// </summary>
	public UnityEngine.GUIStyle noteStyle1;

	/// <summary>
	/// Style of the "Progress: " caption. Start sets its left and top margins.
	/// </summary>
	public UnityEngine.GUIStyle noteStyle2;

	/// <summary>
	/// Style of the percentage label beside the caption. Start sets only its top margin, so it
	/// keeps whatever left margin it already has.
	/// </summary>
	public UnityEngine.GUIStyle noteStyle3;

	/// <summary>
	/// Style of every achievement name and description line in the scrolling list.
	/// </summary>
	public UnityEngine.GUIStyle noteStyle4;

	/// <summary>
	/// Style of the image-only share button. Start sets its top margin to one eighth of the screen
	/// height.
	/// </summary>
	public UnityEngine.GUIStyle shareProgressBtn;

	/// <summary>
	/// The six Small fonts are applied in Start only when Screen.width is exactly 480.
	/// </summary>
	public UnityEngine.Font font1Small;

	public UnityEngine.Font font2Small;

	public UnityEngine.Font font3Small;

	public UnityEngine.Font font4Small;

	public UnityEngine.Font font5Small;

	public UnityEngine.Font font6Small;

	/// <summary>
	/// The six Large fonts are applied in Start for any other screen width, narrower or wider.
	/// </summary>
	public UnityEngine.Font font1Large;

	public UnityEngine.Font font2Large;

	public UnityEngine.Font font3Large;

	public UnityEngine.Font font4Large;

	public UnityEngine.Font font5Large;

	public UnityEngine.Font font6Large;

	/// <summary>
	/// Shared between Update, which shifts y on touch drags, and OnGUI, which passes it to
	/// BeginScrollView and stores the value that call returns.
	/// </summary>
	public UnityEngine.Vector2 scrollPosition;

	public float previousDelta;

	public float scrollVelocity;

	/// <summary>
	/// Style applied to every achievement icon label. Each icon is also given an explicit size of
	/// Screen.width / 8 by Screen.height / 6.5.
	/// </summary>
	public UnityEngine.GUIStyle imageStyle;

	/// <summary>
	/// Colour icons, each drawn when its achievement's Lock flag is false. The number in a field
	/// name does not match the achievement number; for example ACH1 uses icon11 and ACH2 uses
	/// icon9a, so look up the pairing in OnGUI before swapping textures.
	/// </summary>
	public UnityEngine.Texture icon9a;

	public UnityEngine.Texture icon9b;

	public UnityEngine.Texture icon9c;

	public UnityEngine.Texture icon9d;

	public UnityEngine.Texture icon11;

	public UnityEngine.Texture icon12a;

	public UnityEngine.Texture icon12b;

	public UnityEngine.Texture icon12c;

	public UnityEngine.Texture icon12d;

	public UnityEngine.Texture icon12e;

	public UnityEngine.Texture icon1a;

	public UnityEngine.Texture icon1b;

	public UnityEngine.Texture icon1c;

	public UnityEngine.Texture icon1d;

	public UnityEngine.Texture icon1e;

	public UnityEngine.Texture icon13a;

	public UnityEngine.Texture icon13b;

	public UnityEngine.Texture icon3;

	public UnityEngine.Texture iconfb;

	public UnityEngine.Texture icontw;

	public UnityEngine.Texture iconmg;

	public UnityEngine.Texture iconct;

	public UnityEngine.Texture iconhg;

	public UnityEngine.Texture icon15;

	public UnityEngine.Texture icon15bw;

	/// <summary>
	/// Each field ending in bw replaces the colour icon with the same stem while the matching Lock
	/// flag is true, so both textures of a pair need to be set.
	/// </summary>
	public UnityEngine.Texture icon9abw;

	public UnityEngine.Texture icon9bbw;

	public UnityEngine.Texture icon9cbw;

	public UnityEngine.Texture icon9dbw;

	public UnityEngine.Texture icon11bw;

	public UnityEngine.Texture icon12abw;

	public UnityEngine.Texture icon12bbw;

	public UnityEngine.Texture icon12cbw;

	public UnityEngine.Texture icon12dbw;

	public UnityEngine.Texture icon12ebw;

	public UnityEngine.Texture icon1abw;

	public UnityEngine.Texture icon1bbw;

	public UnityEngine.Texture icon1cbw;

	public UnityEngine.Texture icon1dbw;

	public UnityEngine.Texture icon1ebw;

	public UnityEngine.Texture icon13abw;

	public UnityEngine.Texture icon13bbw;

	public UnityEngine.Texture icon3bw;

	public UnityEngine.Texture iconfbbw;

	public UnityEngine.Texture icontwbw;

	public UnityEngine.Texture iconmgbw;

	public UnityEngine.Texture iconctbw;

	public UnityEngine.Texture iconhgbw;

	/// <summary>
	/// Drawn first at the full bar width, so it shows as the unfilled track behind progressBarFull.
	/// </summary>
	public UnityEngine.Texture2D progressBarEmpty;

	/// <summary>
	/// Drawn over the empty bar, with its width scaled by the progress fraction.
	/// </summary>
	public UnityEngine.Texture2D progressBarFull;

	public AchievementMenu() : base()
	{
	}

	/// <summary>
	/// Runs once when the component starts, before the first OnGUI, so the fonts and margins it
	/// sets are already in place when the screen is first laid out.
	/// </summary>
	public virtual void Start()
	{
		// Reports a page view to the analytics plugin every time this screen's component starts.
		FlurryAndroid.onPageView();
		// Stops the device from dimming or sleeping while this screen is open.
		UnityEngine.Screen.sleepTimeout = UnityEngine.SleepTimeout.NeverSleep;
		// In-app billing is set up only when isAmazon is false. The other flag value skips it
		// entirely on this screen.
		if (!PlayerPreferences.isAmazon)
		{
			RRInappBillingPluginKit.InitInAppBillingSupport();
		}
		// The test is exact equality. A width of 480 gets the small fonts, while 479, 540 or 800
		// all get the large ones.
		if (UnityEngine.Screen.width == 480)
		{
			this.pageNoteStyle.font = this.font1Small;
			this.coinStatus.font = this.font2Small;
			this.coinStatusNote.font = this.font2Small;
			this.noteStyle1.font = this.font3Small;
			this.noteStyle2.font = this.font4Small;
			// noteStyle4 takes font number 5 and noteStyle3 takes font number 6. The same crossed
			// pairing is used in both branches.
			this.noteStyle4.font = this.font5Small;
			this.noteStyle3.font = this.font6Small;
		}
		else
		{
			this.pageNoteStyle.font = this.font1Large;
			this.coinStatus.font = this.font2Large;
			this.coinStatusNote.font = this.font2Large;
			this.noteStyle1.font = this.font3Large;
			this.noteStyle2.font = this.font4Large;
			this.noteStyle4.font = this.font5Large;
			this.noteStyle3.font = this.font6Large;
		}
		// The float result is truncated by the cast. On an 800-pixel-wide screen, 800 / 26.67 ≈
		// 29.996, which becomes a margin of 29.
		this.noteStyle1.margin.left = (int)(UnityEngine.Screen.width / 26.67f);
		// Screen.height and 16 are both ints, so this is integer division: a height of 480 gives
		// 30, and 500 gives 31 because the remainder is dropped.
		this.noteStyle1.margin.top = UnityEngine.Screen.height / 16;
		this.noteStyle2.margin.left = (int)(UnityEngine.Screen.width / 26.67f);
		// Same integer division with a larger divisor: a height of 480 gives a top margin of 12
		// for noteStyle2 and also for noteStyle3 below.
		this.noteStyle2.margin.top = UnityEngine.Screen.height / 40;
		this.noteStyle3.margin.top = UnityEngine.Screen.height / 40;
		// At a height of 480 this gives 60 pixels, which pushes the share button down within its
		// row beside the summary column.
		this.shareProgressBtn.margin.top = UnityEngine.Screen.height / 8;
	}

	/// <summary>
	/// Unity calls this when the application gains or loses focus. Gaining focus opens an analytics
	/// session, and losing it closes that session.
	/// </summary>
	public virtual void OnApplicationFocus(bool focus)
	{
		// Holds true and is only compared against the boolean flags below, so each "== active"
		// test is the same as testing the flag for true.
		bool active = true;
		if (focus)
		{
			// The continue-session time is set before onStartSession in every branch, so it is
			// already in effect when the session opens.
			FlurryAndroid.setContinueSessionMillis(PlayerPreferences.flurryTimeOut);
			// Branches are checked in order: the test flag wins over everything, then isAmazon
			// decides the store group, and paidVersion1 picks paid or free within that group. When
			// isFlurryTest is true, the other two flags are not read at all.
			if (PlayerPreferences.isFlurryTest == active)
			{
				FlurryAndroid.onStartSession("FLURRY_TEST_API_KEY");
			}
			else if (!PlayerPreferences.isAmazon)
			{
				// Only this non-isAmazon group calls enableAppCircle, and it does so before
				// starting the session with the matching paid or free key.
				if (PlayerPreferences.paidVersion1 == active)
				{
					FlurryAndroid.enableAppCircle("APP_CIRCLE_KEY_PAID");
					FlurryAndroid.onStartSession("FLURRY_API_KEY_PAID");
				}
				else
				{
					FlurryAndroid.enableAppCircle("APP_CIRCLE_KEY_FREE");
					FlurryAndroid.onStartSession("FLURRY_API_KEY_FREE");
				}
			}
			else if (PlayerPreferences.paidVersion1 == active)
			{
				FlurryAndroid.onStartSession("FLURRY_API_KEY_AMAZON_PAID");
			}
			else
			{
				FlurryAndroid.onStartSession("FLURRY_API_KEY_AMAZON_FREE");
			}
			// Runs after whichever onStartSession branch was taken, so the user id is attached on
			// every focus gain, including the test-key case.
			FlurryAndroid.setUserID(PlayerPreferences.deviceUniqueIdentifier);
			// Set to true when focus is gained and to false when it is lost. Other code reads this
			// shared static; the name is used here exactly as it stands.
			PlayerPreferences.isHomePressed = true;
		}
		else
		{
			// Ends the session that was opened by the focus-gain branch.
			FlurryAndroid.onEndSession();
			PlayerPreferences.isHomePressed = false;
		}
	}

	/// <summary>
	/// Unity calls OnGUI several times per frame, at least once for layout and once for repaint,
	/// and GUILayout needs the same sequence of controls in each pass. Every if/else here draws
	/// exactly one control on either side, so the control sequence stays the same whatever the
	/// flags hold.
	/// </summary>
	public virtual void OnGUI()
	{
		// Unity reports the Android back key as KeyCode.Escape. The preferences are saved before
		// LoadLevel so that the save happens before the scene is replaced.
		if (UnityEngine.Input.GetKeyDown(UnityEngine.KeyCode.Escape))
		{
			PlayerPreferences.Save();
			UnityEngine.Application.LoadLevel("MainMenu");
		}
		// Full-screen root area. Every later area is opened inside it, and the final EndArea
		// closes it.
		UnityEngine.GUILayout.BeginArea(new UnityEngine.Rect(0f, 0f, UnityEngine.Screen.width, UnityEngine.Screen.height), this.bkgImageSize);
		// Header area. On an 800×480 screen it starts at x = 800 / 3.5 ≈ 228.6 and y = 480 / 8 =
		// 60. Its width is 800 / 3 = 266 after integer division, and its height is 60.
		UnityEngine.GUILayout.BeginArea(new UnityEngine.Rect(UnityEngine.Screen.width / 3.5f, UnityEngine.Screen.height / 8, UnityEngine.Screen.width / 3, UnityEngine.Screen.height / 8));
		// Uses the same exact-480 test as Start. The narrow layout uses one fewer leading tab on
		// each line so the text fits the smaller font and area.
		if (UnityEngine.Screen.width == 480)
		{
			UnityEngine.GUILayout.Label("\n\tHere are your achievements.\n\t\tCongrats.", this.pageNoteStyle, new UnityEngine.GUILayoutOption[]
			{});
		}
		else
		{
			UnityEngine.GUILayout.Label("\n\t\tHere are your achievements.\n\t\t\tCongrats.", this.pageNoteStyle, new UnityEngine.GUILayoutOption[]
			{});
		}
		// The header area is closed before the logo area opens, so the logo is placed relative to
		// the root area and not nested inside the header.
		UnityEngine.GUILayout.EndArea();
		// The area is anchored from the right edge. At a width of 800, x = 800 − (800 / 6.5 + 800
		// / 5) = 800 − (123.08 + 160) ≈ 516.9, and the area is 800 / 3.25 ≈ 246.2 wide, so it ends
		// near x = 763.
		UnityEngine.GUILayout.BeginArea(new UnityEngine.Rect(UnityEngine.Screen.width - (UnityEngine.Screen.width / 6.5f + UnityEngine.Screen.width / 5), UnityEngine.Screen.height / 30, UnityEngine.Screen.width / 3.25f, UnityEngine.Screen.height / 4f));
		// The button is sized to exactly fill its area. It returns true only on the event where a
		// click is released over it.
		if (UnityEngine.GUILayout.Button(string.Empty, this.logoStyle, new UnityEngine.GUILayoutOption[]
		{
			UnityEngine.GUILayout.Width(UnityEngine.Screen.width / 3.25f),
			UnityEngine.GUILayout.Height(UnityEngine.Screen.height / 4f)
		}))
		{
			// Same exit path as the Escape key: save the preferences, then load MainMenu.
			PlayerPreferences.Save();
			UnityEngine.Application.LoadLevel("MainMenu");
		}
		UnityEngine.GUILayout.EndArea();
		// Content area. At 800×480 it sits at x ≈ 11.4 and y ≈ 124.7, with a width of 800 − 16 =
		// 784 and a height of 480 / 1.35 ≈ 355.6. It stays open until the list is finished.
		UnityEngine.GUILayout.BeginArea(new UnityEngine.Rect(UnityEngine.Screen.width / 70f, UnityEngine.Screen.height / 3.85f, UnityEngine.Screen.width - UnityEngine.Screen.width / 50f, UnityEngine.Screen.height / 1.35f), this.Background);
		// Top row of the content area: the summary column on the left and the share button on the
		// right.
		UnityEngine.GUILayout.BeginHorizontal(new UnityEngine.GUILayoutOption[]
		{});
		UnityEngine.GUILayout.BeginVertical(new UnityEngine.GUILayoutOption[]
		{});
		// string.Concat over an object array calls ToString on each count, so the numbers are
		// shown with their default formatting.
		UnityEngine.GUILayout.Label(string.Concat(new object[]
		{
			"YOU'VE COMPLETED ",
			PlayerPreferences.doneAchievements,
			" OF ",
			PlayerPreferences.totalAchievements,
			" ACHIEVEMENTS."
		}), this.noteStyle1, new UnityEngine.GUILayoutOption[]
		{});
		// Puts the "Progress:" caption and the percentage on one line.
		UnityEngine.GUILayout.BeginHorizontal(new UnityEngine.GUILayoutOption[]
		{});
		UnityEngine.GUILayout.Label("Progress: ", this.noteStyle2, new UnityEngine.GUILayoutOption[]
		{});
		// The progress value is printed as-is, with a space on each side of it and no rounding or
		// formatting applied.
		UnityEngine.GUILayout.Label(string.Concat(new object[]
		{
			" ",
			PlayerPreferences.progress,
			" %"
		}), this.noteStyle3, new UnityEngine.GUILayoutOption[]
		{});
		UnityEngine.GUILayout.EndHorizontal();
		// GUI.DrawTexture takes part in no layout, so it is positioned by hand in the coordinate
		// space of the enclosing content area. Screen.width / 5 is integer division, so at 800 the
		// track is 160 pixels wide and 480 / 24 = 20 pixels tall.
		UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(UnityEngine.Screen.width / 27f, UnityEngine.Screen.height / 5.5f, UnityEngine.Screen.width / 5, UnityEngine.Screen.height / 24f), this.progressBarEmpty);
		// Uses the same origin and height as the track, so the fill lines up with it. Clamp01
		// keeps the fraction between 0 and 1, so the fill can never be wider than the track or
		// have a negative width, whatever value progress holds.
		UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(UnityEngine.Screen.width / 27f, UnityEngine.Screen.height / 5.5f, UnityEngine.Screen.width / 5 * UnityEngine.Mathf.Clamp01(PlayerPreferences.progress / 100), UnityEngine.Screen.height / 24f), this.progressBarFull);
		UnityEngine.GUILayout.EndVertical();
		// Holds the share button to the right of the summary column.
		UnityEngine.GUILayout.BeginHorizontal(new UnityEngine.GUILayoutOption[]
		{});
		// Drawn every pass so the layout sequence stays fixed. The posting code runs only on the
		// pass where the button reports a click.
		if (UnityEngine.GUILayout.Button(string.Empty, this.shareProgressBtn, new UnityEngine.GUILayoutOption[]
		{
			UnityEngine.GUILayout.Width(UnityEngine.Screen.width / 4f),
			UnityEngine.GUILayout.Height(UnityEngine.Screen.height / 10f)
		}))
		{
			// Both branches post the same completed-of-total message built from the live counts.
			// Only the platform word at the end depends on isAmazon.
			if (!PlayerPreferences.isAmazon)
			{
				RRSocialNetworkPluginKit.postToFacebookWall(string.Concat(new object[]
				{
					"I completed ",
					PlayerPreferences.doneAchievements,
					" of ",
					PlayerPreferences.totalAchievements,
					" achievements playing Drive with Zombies on Android."
				}));
			}
			else
			{
				RRSocialNetworkPluginKit.postToFacebookWall(string.Concat(new object[]
				{
					"I completed ",
					PlayerPreferences.doneAchievements,
					" of ",
					PlayerPreferences.totalAchievements,
					" achievements playing Drive with Zombies on Kindle."
				}));
			}
		}
		// Closes the share button row, and the next line closes the top row of the content area,
		// in the reverse order they were opened.
		UnityEngine.GUILayout.EndHorizontal();
		UnityEngine.GUILayout.EndHorizontal();
		// This area is nested inside the still-open content area, so its rect is relative to that
		// area. At 800×480 it sits at (40, 128), is 800 / 1.12 ≈ 714.3 wide and 480 / 2.25 ≈ 213.3
		// tall.
		UnityEngine.GUILayout.BeginArea(new UnityEngine.Rect(UnityEngine.Screen.width / 20f, UnityEngine.Screen.height / 3.75f, UnityEngine.Screen.width / 1.12f, UnityEngine.Screen.height / 2.25f));
		// The returned position is stored back into scrollPosition so that scrollbar or mouse
		// scrolling keeps its place between frames. The view is Screen.width − Screen.width / 9
		// wide (integer division, so 712 at 800) and Screen.height / 2.45 ≈ 195.9 tall at 480.
		this.scrollPosition = UnityEngine.GUILayout.BeginScrollView(this.scrollPosition, new UnityEngine.GUILayoutOption[]
		{
			UnityEngine.GUILayout.Width(UnityEngine.Screen.width - UnityEngine.Screen.width / 9),
			UnityEngine.GUILayout.Height(UnityEngine.Screen.height / 2.45f)
		});
		// Two side-by-side columns of 12 achievements each. The left column holds ACH1–ACH11
		// followed by ACH23.
		UnityEngine.GUILayout.BeginHorizontal(new UnityEngine.GUILayoutOption[]
		{});
		UnityEngine.GUILayout.BeginVertical(new UnityEngine.GUILayoutOption[]
		{});
		// Each achievement row has the same shape: an icon on the left, then a vertical block with
		// the name, the description and the coin status. Changing one row's structure without
		// changing the others would leave the rows out of line.
		UnityEngine.GUILayout.BeginHorizontal(new UnityEngine.GUILayoutOption[]
		{});
		// An unlocked achievement (Lock false) shows its colour icon, and a locked one shows the
		// bw icon. The icon is sized explicitly so that both textures take up the same space.
		if (!PlayerPreferences.ACH1Lock)
		{
			UnityEngine.GUILayout.Label(this.icon11, this.imageStyle, new UnityEngine.GUILayoutOption[]
			{
				UnityEngine.GUILayout.Width(UnityEngine.Screen.width / 8f),
				UnityEngine.GUILayout.Height(UnityEngine.Screen.height / 6.5f)
			});
		}
		else
		{
			UnityEngine.GUILayout.Label(this.icon11bw, this.imageStyle, new UnityEngine.GUILayoutOption[]
			{
				UnityEngine.GUILayout.Width(UnityEngine.Screen.width / 8f),
				UnityEngine.GUILayout.Height(UnityEngine.Screen.height / 6.5f)
			});
		}
		// The text block is given the same height as the icon, Screen.height / 6.5, so every row
		// has the same height whatever the text length.
		UnityEngine.GUILayout.BeginVertical(new UnityEngine.GUILayoutOption[]
		{
			UnityEngine.GUILayout.Height(UnityEngine.Screen.height / 6.5f)
		});
		// Concatenating with string.Empty produces a string in every case: a null name becomes an
		// empty label, and a value that is not a string is converted with ToString.
		UnityEngine.GUILayout.Label(string.Empty + UserPrefs.achName1, this.noteStyle4, new UnityEngine.GUILayoutOption[]
		{});
		UnityEngine.GUILayout.Label("Completing Tutorial", this.noteStyle4, new UnityEngine.GUILayoutOption[]
		{});
		// This test has the opposite sense to the icon test above. True means still locked and
		// shows "Not Earned Yet" with coinStatus, while false shows "Earned" with coinStatusNote.
		if (PlayerPreferences.ACH1Lock)
		{
			UnityEngine.GUILayout.Label("5 Coins Not Earned Yet", this.coinStatus, new UnityEngine.GUILayoutOption[]
			{});
		}
		else
		{
			UnityEngine.GUILayout.Label("5 Coins Earned", this.coinStatusNote, new UnityEngine.GUILayoutOption[]
			{});
		}
		UnityEngine.GUILayout.EndVertical();
		UnityEngine.GUILayout.EndHorizontal();
		// A label holding only a newline, drawn with the default label style, acts as vertical
		// spacing between rows.
		UnityEngine.GUILayout.Label("\n", new UnityEngine.GUILayoutOption[]
		{});
		UnityEngine.GUILayout.BeginHorizontal(new UnityEngine.GUILayoutOption[]
		{});
		// ACH2 pairs with icon9a. ACH3, ACH4 and ACH5 continue the pattern with icon9b, icon9c and
		// icon9d.
		if (!PlayerPreferences.ACH2Lock)
		{
			UnityEngine.GUILayout.Label(this.icon9a, this.imageStyle, new UnityEngine.GUILayoutOption[]
			{
				UnityEngine.GUILayout.Width(UnityEngine.Screen.width / 8f),
				UnityEngine.GUILayout.Height(UnityEngine.Screen.height / 6.5f)
			});
		}
		else
		{
			UnityEngine.GUILayout.Label(this.icon9abw, this.imageStyle, new UnityEngine.GUILayoutOption[]
			{
				UnityEngine.GUILayout.Width(UnityEngine.Screen.width / 8f),
				UnityEngine.GUILayout.Height(UnityEngine.Screen.height / 6.5f)
			});
		}
		UnityEngine.GUILayout.BeginVertical(new UnityEngine.GUILayoutOption[]
		{
			UnityEngine.GUILayout.Height(UnityEngine.Screen.height / 6.5f)
		});
		UnityEngine.GUILayout.Label(string.Empty + UserPrefs.achName2, this.noteStyle4, new UnityEngine.GUILayoutOption[]
		{});
		UnityEngine.GUILayout.Label("Drive over 10 miles total", this.noteStyle4, new UnityEngine.GUILayoutOption[]
		{});
		if (PlayerPreferences.ACH2Lock)
		{
			UnityEngine.GUILayout.Label("5 Coins Not Earned Yet", this.coinStatus, new UnityEngine.GUILayoutOption[]
			{});
		}
		else
		{
			UnityEngine.GUILayout.Label("5 Coins Earned", this.coinStatusNote, new UnityEngine.GUILayoutOption[]
			{});
		}
		UnityEngine.GUILayout.EndVertical();
		UnityEngine.GUILayout.EndHorizontal();
		UnityEngine.GUILayout.Label("\n", new UnityEngine.GUILayoutOption[]
		{});
		UnityEngine.GUILayout.BeginHorizontal(new UnityEngine.GUILayoutOption[]
		{});
		if (!PlayerPreferences.ACH3Lock)
		{
			// The reward texts in the four total-distance rows go up in steps: 5, 10, 25 and then
			// 100 coins for ACH5.
			UnityEngine.GUILayout.Label(this.icon9b, this.imageStyle, new UnityEngine.GUILayoutOption[]
			{
				UnityEngine.GUILayout.Width(UnityEngine.Screen.width / 8f),
				UnityEngine.GUILayout.Height(UnityEngine.Screen.height / 6.5f)
			});
		}
		else
		{
			UnityEngine.GUILayout.Label(this.icon9bbw, this.imageStyle, new UnityEngine.GUILayoutOption[]
			{
				UnityEngine.GUILayout.Width(UnityEngine.Screen.width / 8f),
				UnityEngine.GUILayout.Height(UnityEngine.Screen.height / 6.5f)
			});
		}
		UnityEngine.GUILayout.BeginVertical(new UnityEngine.GUILayoutOption[]
		{
			UnityEngine.GUILayout.Height(UnityEngine.Screen.height / 6.5f)
		});
		UnityEngine.GUILayout.Label(string.Empty + UserPrefs.achName3, this.noteStyle4, new UnityEngine.GUILayoutOption[]
		{});
		UnityEngine.GUILayout.Label("Drive over 50 miles total", this.noteStyle4, new UnityEngine.GUILayoutOption[]
		{});
		if (PlayerPreferences.ACH3Lock)
		{
			UnityEngine.GUILayout.Label("10 Coins Not Earned Yet", this.coinStatus, new UnityEngine.GUILayoutOption[]
			{});
		}
		else
		{
			UnityEngine.GUILayout.Label("10 Coins Earned", this.coinStatusNote, new UnityEngine.GUILayoutOption[]
			{});
		}
		UnityEngine.GUILayout.EndVertical();
		UnityEngine.GUILayout.EndHorizontal();
		UnityEngine.GUILayout.Label("\n", new UnityEngine.GUILayoutOption[]
		{});
		UnityEngine.GUILayout.BeginHorizontal(new UnityEngine.GUILayoutOption[]
		{});
		if (!PlayerPreferences.ACH4Lock)
		{
			UnityEngine.GUILayout.Label(this.icon9c, this.imageStyle, new UnityEngine.GUILayoutOption[]
			{
				UnityEngine.GUILayout.Width(UnityEngine.Screen.width / 8f),
				UnityEngine.GUILayout.Height(UnityEngine.Screen.height / 6.5f)
			});
		}
		else
		{
			UnityEngine.GUILayout.Label(this.icon9cbw, this.imageStyle, new UnityEngine.GUILayoutOption[]
			{
				UnityEngine.GUILayout.Width(UnityEngine.Screen.width / 8f),
				UnityEngine.GUILayout.Height(UnityEngine.Screen.height / 6.5f)
			});
		}
		UnityEngine.GUILayout.BeginVertical(new UnityEngine.GUILayoutOption[]
		{
			UnityEngine.GUILayout.Height(UnityEngine.Screen.height / 6.5f)
		});
		UnityEngine.GUILayout.Label(string.Empty + UserPrefs.achName4, this.noteStyle4, new UnityEngine.GUILayoutOption[]
		{});
		UnityEngine.GUILayout.Label("Drive over 500 miles total", this.noteStyle4, new UnityEngine.GUILayoutOption[]
		{});
		if (PlayerPreferences.ACH4Lock)
		{
			UnityEngine.GUILayout.Label("25 Coins Not Earned Yet", this.coinStatus, new UnityEngine.GUILayoutOption[]
			{});
		}
		else
		{
			UnityEngine.GUILayout.Label("25 Coins Earned", this.coinStatusNote, new UnityEngine.GUILayoutOption[]
			{});
		}
		UnityEngine.GUILayout.EndVertical();
		UnityEngine.GUILayout.EndHorizontal();
		UnityEngine.GUILayout.Label("\n", new UnityEngine.GUILayoutOption[]
		{});
		UnityEngine.GUILayout.BeginHorizontal(new UnityEngine.GUILayoutOption[]
		{});
		if (!PlayerPreferences.ACH5Lock)
		{
			UnityEngine.GUILayout.Label(this.icon9d, this.imageStyle, new UnityEngine.GUILayoutOption[]
			{
				UnityEngine.GUILayout.Width(UnityEngine.Screen.width / 8f),
				UnityEngine.GUILayout.Height(UnityEngine.Screen.height / 6.5f)
			});
		}
		else
		{
			UnityEngine.GUILayout.Label(this.icon9dbw, this.imageStyle, new UnityEngine.GUILayoutOption[]
			{
				UnityEngine.GUILayout.Width(UnityEngine.Screen.width / 8f),
				UnityEngine.GUILayout.Height(UnityEngine.Screen.height / 6.5f)
			});
		}
		UnityEngine.GUILayout.BeginVertical(new UnityEngine.GUILayoutOption[]
		{
			UnityEngine.GUILayout.Height(UnityEngine.Screen.height / 6.5f)
		});
		UnityEngine.GUILayout.Label(string.Empty + UserPrefs.achName5, this.noteStyle4, new UnityEngine.GUILayoutOption[]
		{});
		UnityEngine.GUILayout.Label("Drive over 2,451 miles total", this.noteStyle4, new UnityEngine.GUILayoutOption[]
		{});
		if (PlayerPreferences.ACH5Lock)
		{
			UnityEngine.GUILayout.Label("100 Coins Not Earned Yet", this.coinStatus, new UnityEngine.GUILayoutOption[]
			{});
		}
		else
		{
			UnityEngine.GUILayout.Label("100 Coins Earned", this.coinStatusNote, new UnityEngine.GUILayoutOption[]
			{});
		}
		UnityEngine.GUILayout.EndVertical();
		UnityEngine.GUILayout.EndHorizontal();
		UnityEngine.GUILayout.Label("\n", new UnityEngine.GUILayoutOption[]
		{});
		UnityEngine.GUILayout.BeginHorizontal(new UnityEngine.GUILayoutOption[]
		{});
		// The five zombie-kill rows ACH6–ACH10 use icon12a through icon12e in order, with rewards
		// of 5, 10, 25, 50 and 100 coins.
		if (!PlayerPreferences.ACH6Lock)
		{
			UnityEngine.GUILayout.Label(this.icon12a, this.imageStyle, new UnityEngine.GUILayoutOption[]
			{
				UnityEngine.GUILayout.Width(UnityEngine.Screen.width / 8f),
				UnityEngine.GUILayout.Height(UnityEngine.Screen.height / 6.5f)
			});
		}
		else
		{
			UnityEngine.GUILayout.Label(this.icon12abw, this.imageStyle, new UnityEngine.GUILayoutOption[]
			{
				UnityEngine.GUILayout.Width(UnityEngine.Screen.width / 8f),
				UnityEngine.GUILayout.Height(UnityEngine.Screen.height / 6.5f)
			});
		}
		UnityEngine.GUILayout.BeginVertical(new UnityEngine.GUILayoutOption[]
		{
			UnityEngine.GUILayout.Height(UnityEngine.Screen.height / 6.5f)
		});
		UnityEngine.GUILayout.Label(string.Empty + UserPrefs.achName6, this.noteStyle4, new UnityEngine.GUILayoutOption[]
		{});
		UnityEngine.GUILayout.Label("Kill 50 zombies", this.noteStyle4, new UnityEngine.GUILayoutOption[]
		{});
		if (PlayerPreferences.ACH6Lock)
		{
			UnityEngine.GUILayout.Label("5 Coins Not Earned Yet", this.coinStatus, new UnityEngine.GUILayoutOption[]
			{});
		}
		else
		{
			UnityEngine.GUILayout.Label("5 Coins Earned", this.coinStatusNote, new UnityEngine.GUILayoutOption[]
			{});
		}
		UnityEngine.GUILayout.EndVertical();
		UnityEngine.GUILayout.EndHorizontal();
		UnityEngine.GUILayout.Label("\n", new UnityEngine.GUILayoutOption[]
		{});
		UnityEngine.GUILayout.BeginHorizontal(new UnityEngine.GUILayoutOption[]
		{});
		if (!PlayerPreferences.ACH7Lock)
		{
			UnityEngine.GUILayout.Label(this.icon12b, this.imageStyle, new UnityEngine.GUILayoutOption[]
			{
				UnityEngine.GUILayout.Width(UnityEngine.Screen.width / 8f),
				UnityEngine.GUILayout.Height(UnityEngine.Screen.height / 6.5f)
			});
		}
		else
		{
			UnityEngine.GUILayout.Label(this.icon12bbw, this.imageStyle, new UnityEngine.GUILayoutOption[]
			{
				UnityEngine.GUILayout.Width(UnityEngine.Screen.width / 8f),
				UnityEngine.GUILayout.Height(UnityEngine.Screen.height / 6.5f)
			});
		}
		UnityEngine.GUILayout.BeginVertical(new UnityEngine.GUILayoutOption[]
		{
			UnityEngine.GUILayout.Height(UnityEngine.Screen.height / 6.5f)
		});
		UnityEngine.GUILayout.Label(string.Empty + UserPrefs.achName7, this.noteStyle4, new UnityEngine.GUILayoutOption[]
		{});
		UnityEngine.GUILayout.Label("Kill 500 zombies", this.noteStyle4, new UnityEngine.GUILayoutOption[]
		{});
		if (PlayerPreferences.ACH7Lock)
		{
			UnityEngine.GUILayout.Label("10 Coins Not Earned Yet", this.coinStatus, new UnityEngine.GUILayoutOption[]
			{});
		}
		else
		{
			UnityEngine.GUILayout.Label("10 Coins Earned", this.coinStatusNote, new UnityEngine.GUILayoutOption[]
			{});
		}
		UnityEngine.GUILayout.EndVertical();
		UnityEngine.GUILayout.EndHorizontal();
		UnityEngine.GUILayout.Label("\n", new UnityEngine.GUILayoutOption[]
		{});
		UnityEngine.GUILayout.BeginHorizontal(new UnityEngine.GUILayoutOption[]
		{});
		if (!PlayerPreferences.ACH8Lock)
		{
			UnityEngine.GUILayout.Label(this.icon12c, this.imageStyle, new UnityEngine.GUILayoutOption[]
			{
				UnityEngine.GUILayout.Width(UnityEngine.Screen.width / 8f),
				UnityEngine.GUILayout.Height(UnityEngine.Screen.height / 6.5f)
			});
		}
		else
		{
			UnityEngine.GUILayout.Label(this.icon12cbw, this.imageStyle, new UnityEngine.GUILayoutOption[]
			{
				UnityEngine.GUILayout.Width(UnityEngine.Screen.width / 8f),
				UnityEngine.GUILayout.Height(UnityEngine.Screen.height / 6.5f)
			});
		}
		UnityEngine.GUILayout.BeginVertical(new UnityEngine.GUILayoutOption[]
		{
			UnityEngine.GUILayout.Height(UnityEngine.Screen.height / 6.5f)
		});
		UnityEngine.GUILayout.Label(string.Empty + UserPrefs.achName8, this.noteStyle4, new UnityEngine.GUILayoutOption[]
		{});
		UnityEngine.GUILayout.Label("Kill 2,000 zombies", this.noteStyle4, new UnityEngine.GUILayoutOption[]
		{});
		if (PlayerPreferences.ACH8Lock)
		{
			UnityEngine.GUILayout.Label("25 Coins Not Earned Yet", this.coinStatus, new UnityEngine.GUILayoutOption[]
			{});
		}
		else
		{
			UnityEngine.GUILayout.Label("25 Coins Earned", this.coinStatusNote, new UnityEngine.GUILayoutOption[]
			{});
		}
		UnityEngine.GUILayout.EndVertical();
		UnityEngine.GUILayout.EndHorizontal();
		UnityEngine.GUILayout.Label("\n", new UnityEngine.GUILayoutOption[]
		{});
		UnityEngine.GUILayout.BeginHorizontal(new UnityEngine.GUILayoutOption[]
		{});
		if (!PlayerPreferences.ACH9Lock)
		{
			UnityEngine.GUILayout.Label(this.icon12d, this.imageStyle, new UnityEngine.GUILayoutOption[]
			{
				UnityEngine.GUILayout.Width(UnityEngine.Screen.width / 8f),
				UnityEngine.GUILayout.Height(UnityEngine.Screen.height / 6.5f)
			});
		}
		else
		{
			UnityEngine.GUILayout.Label(this.icon12dbw, this.imageStyle, new UnityEngine.GUILayoutOption[]
			{
				UnityEngine.GUILayout.Width(UnityEngine.Screen.width / 8f),
				UnityEngine.GUILayout.Height(UnityEngine.Screen.height / 6.5f)
			});
		}
		UnityEngine.GUILayout.BeginVertical(new UnityEngine.GUILayoutOption[]
		{
			UnityEngine.GUILayout.Height(UnityEngine.Screen.height / 6.5f)
		});
		UnityEngine.GUILayout.Label(string.Empty + UserPrefs.achName9, this.noteStyle4, new UnityEngine.GUILayoutOption[]
		{});
		UnityEngine.GUILayout.Label("Kill 10,000 zombies", this.noteStyle4, new UnityEngine.GUILayoutOption[]
		{});
		if (PlayerPreferences.ACH9Lock)
		{
			UnityEngine.GUILayout.Label("50 Coins Not Earned Yet", this.coinStatus, new UnityEngine.GUILayoutOption[]
			{});
		}
		else
		{
			UnityEngine.GUILayout.Label("50 Coins Earned", this.coinStatusNote, new UnityEngine.GUILayoutOption[]
			{});
		}
		UnityEngine.GUILayout.EndVertical();
		UnityEngine.GUILayout.EndHorizontal();
		UnityEngine.GUILayout.Label("\n", new UnityEngine.GUILayoutOption[]
		{});
		UnityEngine.GUILayout.BeginHorizontal(new UnityEngine.GUILayoutOption[]
		{});
		if (!PlayerPreferences.ACH10Lock)
		{
			UnityEngine.GUILayout.Label(this.icon12e, this.imageStyle, new UnityEngine.GUILayoutOption[]
			{
				UnityEngine.GUILayout.Width(UnityEngine.Screen.width / 8f),
				UnityEngine.GUILayout.Height(UnityEngine.Screen.height / 6.5f)
			});
		}
		else
		{
			UnityEngine.GUILayout.Label(this.icon12ebw, this.imageStyle, new UnityEngine.GUILayoutOption[]
			{
				UnityEngine.GUILayout.Width(UnityEngine.Screen.width / 8f),
				UnityEngine.GUILayout.Height(UnityEngine.Screen.height / 6.5f)
			});
		}
		UnityEngine.GUILayout.BeginVertical(new UnityEngine.GUILayoutOption[]
		{
			UnityEngine.GUILayout.Height(UnityEngine.Screen.height / 6.5f)
		});
		UnityEngine.GUILayout.Label(string.Empty + UserPrefs.achName10, this.noteStyle4, new UnityEngine.GUILayoutOption[]
		{});
		UnityEngine.GUILayout.Label("Kill 200,000 zombies", this.noteStyle4, new UnityEngine.GUILayoutOption[]
		{});
		if (PlayerPreferences.ACH10Lock)
		{
			UnityEngine.GUILayout.Label("100 Coins Not Earned Yet", this.coinStatus, new UnityEngine.GUILayoutOption[]
			{});
		}
		else
		{
			UnityEngine.GUILayout.Label("100 Coins Earned", this.coinStatusNote, new UnityEngine.GUILayoutOption[]
			{});
		}
		UnityEngine.GUILayout.EndVertical();
		UnityEngine.GUILayout.EndHorizontal();
		UnityEngine.GUILayout.Label("\n", new UnityEngine.GUILayoutOption[]
		{});
		UnityEngine.GUILayout.BeginHorizontal(new UnityEngine.GUILayoutOption[]
		{});
		// ACH11 uses iconhg rather than a numbered icon field.
		if (!PlayerPreferences.ACH11Lock)
		{
			UnityEngine.GUILayout.Label(this.iconhg, this.imageStyle, new UnityEngine.GUILayoutOption[]
			{
				UnityEngine.GUILayout.Width(UnityEngine.Screen.width / 8f),
				UnityEngine.GUILayout.Height(UnityEngine.Screen.height / 6.5f)
			});
		}
		else
		{
			UnityEngine.GUILayout.Label(this.iconhgbw, this.imageStyle, new UnityEngine.GUILayoutOption[]
			{
				UnityEngine.GUILayout.Width(UnityEngine.Screen.width / 8f),
				UnityEngine.GUILayout.Height(UnityEngine.Screen.height / 6.5f)
			});
		}
		UnityEngine.GUILayout.BeginVertical(new UnityEngine.GUILayoutOption[]
		{
			UnityEngine.GUILayout.Height(UnityEngine.Screen.height / 6.5f)
		});
		UnityEngine.GUILayout.Label(string.Empty + UserPrefs.achName11, this.noteStyle4, new UnityEngine.GUILayoutOption[]
		{});
		UnityEngine.GUILayout.Label("Empty all 3 weapons while driving", this.noteStyle4, new UnityEngine.GUILayoutOption[]
		{});
		if (PlayerPreferences.ACH11Lock)
		{
			UnityEngine.GUILayout.Label("5 Coins Not Earned Yet", this.coinStatus, new UnityEngine.GUILayoutOption[]
			{});
		}
		else
		{
			UnityEngine.GUILayout.Label("5 Coins Earned", this.coinStatusNote, new UnityEngine.GUILayoutOption[]
			{});
		}
		UnityEngine.GUILayout.EndVertical();
		UnityEngine.GUILayout.EndHorizontal();
		UnityEngine.GUILayout.Label("\n", new UnityEngine.GUILayoutOption[]
		{});
		// ACH23 is drawn last in the left column, after ACH11, so the order on screen does not
		// follow the achievement numbers. It uses icontw.
		UnityEngine.GUILayout.BeginHorizontal(new UnityEngine.GUILayoutOption[]
		{});
		if (!PlayerPreferences.ACH23Lock)
		{
			UnityEngine.GUILayout.Label(this.icontw, this.imageStyle, new UnityEngine.GUILayoutOption[]
			{
				UnityEngine.GUILayout.Width(UnityEngine.Screen.width / 8f),
				UnityEngine.GUILayout.Height(UnityEngine.Screen.height / 6.5f)
			});
		}
		else
		{
			UnityEngine.GUILayout.Label(this.icontwbw, this.imageStyle, new UnityEngine.GUILayoutOption[]
			{
				UnityEngine.GUILayout.Width(UnityEngine.Screen.width / 8f),
				UnityEngine.GUILayout.Height(UnityEngine.Screen.height / 6.5f)
			});
		}
		UnityEngine.GUILayout.BeginVertical(new UnityEngine.GUILayoutOption[]
		{
			UnityEngine.GUILayout.Height(UnityEngine.Screen.height / 6.5f)
		});
		UnityEngine.GUILayout.Label(string.Empty + UserPrefs.achName23, this.noteStyle4, new UnityEngine.GUILayoutOption[]
		{});
		UnityEngine.GUILayout.Label("Follow DwZ on Twitter", this.noteStyle4, new UnityEngine.GUILayoutOption[]
		{});
		if (PlayerPreferences.ACH23Lock)
		{
			UnityEngine.GUILayout.Label("5 Coins Not Earned Yet", this.coinStatus, new UnityEngine.GUILayoutOption[]
			{});
		}
		else
		{
			UnityEngine.GUILayout.Label("5 Coins Earned", this.coinStatusNote, new UnityEngine.GUILayoutOption[]
			{});
		}
		UnityEngine.GUILayout.EndVertical();
		UnityEngine.GUILayout.EndHorizontal();
		// Closes the left column and opens the right one inside the same horizontal group, so both
		// columns scroll together.
		UnityEngine.GUILayout.EndVertical();
		UnityEngine.GUILayout.BeginVertical(new UnityEngine.GUILayoutOption[]
		{});
		UnityEngine.GUILayout.BeginHorizontal(new UnityEngine.GUILayoutOption[]
		{});
		// The right column starts with ACH12. ACH12–ACH16 are the single-run distance rows and use
		// icon1a through icon1e in order.
		if (!PlayerPreferences.ACH12Lock)
		{
			UnityEngine.GUILayout.Label(this.icon1a, this.imageStyle, new UnityEngine.GUILayoutOption[]
			{
				UnityEngine.GUILayout.Width(UnityEngine.Screen.width / 8f),
				UnityEngine.GUILayout.Height(UnityEngine.Screen.height / 6.5f)
			});
		}
		else
		{
			UnityEngine.GUILayout.Label(this.icon1abw, this.imageStyle, new UnityEngine.GUILayoutOption[]
			{
				UnityEngine.GUILayout.Width(UnityEngine.Screen.width / 8f),
				UnityEngine.GUILayout.Height(UnityEngine.Screen.height / 6.5f)
			});
		}
		UnityEngine.GUILayout.BeginVertical(new UnityEngine.GUILayoutOption[]
		{
			UnityEngine.GUILayout.Height(UnityEngine.Screen.height / 6.5f)
		});
		UnityEngine.GUILayout.Label(string.Empty + UserPrefs.achName12, this.noteStyle4, new UnityEngine.GUILayoutOption[]
		{});
		UnityEngine.GUILayout.Label("Drive 5 miles in a single run", this.noteStyle4, new UnityEngine.GUILayoutOption[]
		{});
		if (PlayerPreferences.ACH12Lock)
		{
			UnityEngine.GUILayout.Label("5 Coins Not Earned Yet", this.coinStatus, new UnityEngine.GUILayoutOption[]
			{});
		}
		else
		{
			UnityEngine.GUILayout.Label("5 Coins Earned", this.coinStatusNote, new UnityEngine.GUILayoutOption[]
			{});
		}
		UnityEngine.GUILayout.EndVertical();
		UnityEngine.GUILayout.EndHorizontal();
		UnityEngine.GUILayout.Label("\n", new UnityEngine.GUILayoutOption[]
		{});
		UnityEngine.GUILayout.BeginHorizontal(new UnityEngine.GUILayoutOption[]
		{});
		if (!PlayerPreferences.ACH13Lock)
		{
			UnityEngine.GUILayout.Label(this.icon1b, this.imageStyle, new UnityEngine.GUILayoutOption[]
			{
				UnityEngine.GUILayout.Width(UnityEngine.Screen.width / 8f),
				UnityEngine.GUILayout.Height(UnityEngine.Screen.height / 6.5f)
			});
		}
		else
		{
			UnityEngine.GUILayout.Label(this.icon1bbw, this.imageStyle, new UnityEngine.GUILayoutOption[]
			{
				UnityEngine.GUILayout.Width(UnityEngine.Screen.width / 8f),
				UnityEngine.GUILayout.Height(UnityEngine.Screen.height / 6.5f)
			});
		}
		UnityEngine.GUILayout.BeginVertical(new UnityEngine.GUILayoutOption[]
		{
			UnityEngine.GUILayout.Height(UnityEngine.Screen.height / 6.5f)
		});
		UnityEngine.GUILayout.Label(string.Empty + UserPrefs.achName13, this.noteStyle4, new UnityEngine.GUILayoutOption[]
		{});
		UnityEngine.GUILayout.Label("Drive 10 miles in a single run", this.noteStyle4, new UnityEngine.GUILayoutOption[]
		{});
		if (PlayerPreferences.ACH13Lock)
		{
			UnityEngine.GUILayout.Label("10 Coins Not Earned Yet", this.coinStatus, new UnityEngine.GUILayoutOption[]
			{});
		}
		else
		{
			UnityEngine.GUILayout.Label("10 Coins Earned", this.coinStatusNote, new UnityEngine.GUILayoutOption[]
			{});
		}
		UnityEngine.GUILayout.EndVertical();
		UnityEngine.GUILayout.EndHorizontal();
		UnityEngine.GUILayout.Label("\n", new UnityEngine.GUILayoutOption[]
		{});
		UnityEngine.GUILayout.BeginHorizontal(new UnityEngine.GUILayoutOption[]
		{});
		if (!PlayerPreferences.ACH14Lock)
		{
			UnityEngine.GUILayout.Label(this.icon1c, this.imageStyle, new UnityEngine.GUILayoutOption[]
			{
				UnityEngine.GUILayout.Width(UnityEngine.Screen.width / 8f),
				UnityEngine.GUILayout.Height(UnityEngine.Screen.height / 6.5f)
			});
		}
		else
		{
			UnityEngine.GUILayout.Label(this.icon1cbw, this.imageStyle, new UnityEngine.GUILayoutOption[]
			{
				UnityEngine.GUILayout.Width(UnityEngine.Screen.width / 8f),
				UnityEngine.GUILayout.Height(UnityEngine.Screen.height / 6.5f)
			});
		}
		UnityEngine.GUILayout.BeginVertical(new UnityEngine.GUILayoutOption[]
		{
			UnityEngine.GUILayout.Height(UnityEngine.Screen.height / 6.5f)
		});
		UnityEngine.GUILayout.Label(string.Empty + UserPrefs.achName14, this.noteStyle4, new UnityEngine.GUILayoutOption[]
		{});
		UnityEngine.GUILayout.Label("Drive 20 miles in a single run", this.noteStyle4, new UnityEngine.GUILayoutOption[]
		{});
		if (PlayerPreferences.ACH14Lock)
		{
			// The single-run distance rewards go 5, 10, 20, 50 and 100 coins for ACH12 through
			// ACH16.
			UnityEngine.GUILayout.Label("20 Coins Not Earned Yet", this.coinStatus, new UnityEngine.GUILayoutOption[]
			{});
		}
		else
		{
			UnityEngine.GUILayout.Label("20 Coins Earned", this.coinStatusNote, new UnityEngine.GUILayoutOption[]
			{});
		}
		UnityEngine.GUILayout.EndVertical();
		UnityEngine.GUILayout.EndHorizontal();
		UnityEngine.GUILayout.Label("\n", new UnityEngine.GUILayoutOption[]
		{});
		UnityEngine.GUILayout.BeginHorizontal(new UnityEngine.GUILayoutOption[]
		{});
		if (!PlayerPreferences.ACH15Lock)
		{
			UnityEngine.GUILayout.Label(this.icon1d, this.imageStyle, new UnityEngine.GUILayoutOption[]
			{
				UnityEngine.GUILayout.Width(UnityEngine.Screen.width / 8f),
				UnityEngine.GUILayout.Height(UnityEngine.Screen.height / 6.5f)
			});
		}
		else
		{
			UnityEngine.GUILayout.Label(this.icon1dbw, this.imageStyle, new UnityEngine.GUILayoutOption[]
			{
				UnityEngine.GUILayout.Width(UnityEngine.Screen.width / 8f),
				UnityEngine.GUILayout.Height(UnityEngine.Screen.height / 6.5f)
			});
		}
		UnityEngine.GUILayout.BeginVertical(new UnityEngine.GUILayoutOption[]
		{
			UnityEngine.GUILayout.Height(UnityEngine.Screen.height / 6.5f)
		});
		UnityEngine.GUILayout.Label(string.Empty + UserPrefs.achName15, this.noteStyle4, new UnityEngine.GUILayoutOption[]
		{});
		UnityEngine.GUILayout.Label("Drive 50 miles in a single run", this.noteStyle4, new UnityEngine.GUILayoutOption[]
		{});
		if (PlayerPreferences.ACH15Lock)
		{
			UnityEngine.GUILayout.Label("50 Coins Not Earned Yet", this.coinStatus, new UnityEngine.GUILayoutOption[]
			{});
		}
		else
		{
			UnityEngine.GUILayout.Label("50 Coins Earned", this.coinStatusNote, new UnityEngine.GUILayoutOption[]
			{});
		}
		UnityEngine.GUILayout.EndVertical();
		UnityEngine.GUILayout.EndHorizontal();
		UnityEngine.GUILayout.Label("\n", new UnityEngine.GUILayoutOption[]
		{});
		UnityEngine.GUILayout.BeginHorizontal(new UnityEngine.GUILayoutOption[]
		{});
		if (!PlayerPreferences.ACH16Lock)
		{
			UnityEngine.GUILayout.Label(this.icon1e, this.imageStyle, new UnityEngine.GUILayoutOption[]
			{
				UnityEngine.GUILayout.Width(UnityEngine.Screen.width / 8f),
				UnityEngine.GUILayout.Height(UnityEngine.Screen.height / 6.5f)
			});
		}
		else
		{
			UnityEngine.GUILayout.Label(this.icon1ebw, this.imageStyle, new UnityEngine.GUILayoutOption[]
			{
				UnityEngine.GUILayout.Width(UnityEngine.Screen.width / 8f),
				UnityEngine.GUILayout.Height(UnityEngine.Screen.height / 6.5f)
			});
		}
		UnityEngine.GUILayout.BeginVertical(new UnityEngine.GUILayoutOption[]
		{
			UnityEngine.GUILayout.Height(UnityEngine.Screen.height / 6.5f)
		});
		UnityEngine.GUILayout.Label(string.Empty + UserPrefs.achName16, this.noteStyle4, new UnityEngine.GUILayoutOption[]
		{});
		UnityEngine.GUILayout.Label("Drive 100 miles in a single run", this.noteStyle4, new UnityEngine.GUILayoutOption[]
		{});
		if (PlayerPreferences.ACH16Lock)
		{
			UnityEngine.GUILayout.Label("100 Coins Not Earned Yet", this.coinStatus, new UnityEngine.GUILayoutOption[]
			{});
		}
		else
		{
			UnityEngine.GUILayout.Label("100 Coins Earned", this.coinStatusNote, new UnityEngine.GUILayoutOption[]
			{});
		}
		UnityEngine.GUILayout.EndVertical();
		UnityEngine.GUILayout.EndHorizontal();
		UnityEngine.GUILayout.Label("\n", new UnityEngine.GUILayoutOption[]
		{});
		UnityEngine.GUILayout.BeginHorizontal(new UnityEngine.GUILayoutOption[]
		{});
		// ACH17 uses iconct and pays 20 coins.
		if (!PlayerPreferences.ACH17Lock)
		{
			UnityEngine.GUILayout.Label(this.iconct, this.imageStyle, new UnityEngine.GUILayoutOption[]
			{
				UnityEngine.GUILayout.Width(UnityEngine.Screen.width / 8f),
				UnityEngine.GUILayout.Height(UnityEngine.Screen.height / 6.5f)
			});
		}
		else
		{
			UnityEngine.GUILayout.Label(this.iconctbw, this.imageStyle, new UnityEngine.GUILayoutOption[]
			{
				UnityEngine.GUILayout.Width(UnityEngine.Screen.width / 8f),
				UnityEngine.GUILayout.Height(UnityEngine.Screen.height / 6.5f)
			});
		}
		UnityEngine.GUILayout.BeginVertical(new UnityEngine.GUILayoutOption[]
		{
			UnityEngine.GUILayout.Height(UnityEngine.Screen.height / 6.5f)
		});
		UnityEngine.GUILayout.Label(string.Empty + UserPrefs.achName17, this.noteStyle4, new UnityEngine.GUILayoutOption[]
		{});
		UnityEngine.GUILayout.Label("Drive 10 miles, each, with all vehicles", this.noteStyle4, new UnityEngine.GUILayoutOption[]
		{});
		if (PlayerPreferences.ACH17Lock)
		{
			UnityEngine.GUILayout.Label("20 Coins Not Earned Yet", this.coinStatus, new UnityEngine.GUILayoutOption[]
			{});
		}
		else
		{
			UnityEngine.GUILayout.Label("20 Coins Earned", this.coinStatusNote, new UnityEngine.GUILayoutOption[]
			{});
		}
		UnityEngine.GUILayout.EndVertical();
		UnityEngine.GUILayout.EndHorizontal();
		UnityEngine.GUILayout.Label("\n", new UnityEngine.GUILayoutOption[]
		{});
		UnityEngine.GUILayout.BeginHorizontal(new UnityEngine.GUILayoutOption[]
		{});
		// ACH18 uses iconmg and also pays 20 coins.
		if (!PlayerPreferences.ACH18Lock)
		{
			UnityEngine.GUILayout.Label(this.iconmg, this.imageStyle, new UnityEngine.GUILayoutOption[]
			{
				UnityEngine.GUILayout.Width(UnityEngine.Screen.width / 8f),
				UnityEngine.GUILayout.Height(UnityEngine.Screen.height / 6.5f)
			});
		}
		else
		{
			UnityEngine.GUILayout.Label(this.iconmgbw, this.imageStyle, new UnityEngine.GUILayoutOption[]
			{
				UnityEngine.GUILayout.Width(UnityEngine.Screen.width / 8f),
				UnityEngine.GUILayout.Height(UnityEngine.Screen.height / 6.5f)
			});
		}
		UnityEngine.GUILayout.BeginVertical(new UnityEngine.GUILayoutOption[]
		{
			UnityEngine.GUILayout.Height(UnityEngine.Screen.height / 6.5f)
		});
		UnityEngine.GUILayout.Label(string.Empty + UserPrefs.achName18, this.noteStyle4, new UnityEngine.GUILayoutOption[]
		{});
		UnityEngine.GUILayout.Label("Kill 5,000 zombies with the minigun", this.noteStyle4, new UnityEngine.GUILayoutOption[]
		{});
		if (PlayerPreferences.ACH18Lock)
		{
			UnityEngine.GUILayout.Label("20 Coins Not Earned Yet", this.coinStatus, new UnityEngine.GUILayoutOption[]
			{});
		}
		else
		{
			UnityEngine.GUILayout.Label("20 Coins Earned", this.coinStatusNote, new UnityEngine.GUILayoutOption[]
			{});
		}
		UnityEngine.GUILayout.EndVertical();
		UnityEngine.GUILayout.EndHorizontal();
		UnityEngine.GUILayout.Label("\n", new UnityEngine.GUILayoutOption[]
		{});
		UnityEngine.GUILayout.BeginHorizontal(new UnityEngine.GUILayoutOption[]
		{});
		// ACH19 and ACH20 use icon13a and icon13b and pay 10 and 25 coins.
		if (!PlayerPreferences.ACH19Lock)
		{
			UnityEngine.GUILayout.Label(this.icon13a, this.imageStyle, new UnityEngine.GUILayoutOption[]
			{
				UnityEngine.GUILayout.Width(UnityEngine.Screen.width / 8f),
				UnityEngine.GUILayout.Height(UnityEngine.Screen.height / 6.5f)
			});
		}
		else
		{
			UnityEngine.GUILayout.Label(this.icon13abw, this.imageStyle, new UnityEngine.GUILayoutOption[]
			{
				UnityEngine.GUILayout.Width(UnityEngine.Screen.width / 8f),
				UnityEngine.GUILayout.Height(UnityEngine.Screen.height / 6.5f)
			});
		}
		UnityEngine.GUILayout.BeginVertical(new UnityEngine.GUILayoutOption[]
		{
			UnityEngine.GUILayout.Height(UnityEngine.Screen.height / 6.5f)
		});
		UnityEngine.GUILayout.Label(string.Empty + UserPrefs.achName19, this.noteStyle4, new UnityEngine.GUILayoutOption[]
		{});
		UnityEngine.GUILayout.Label("Drive some amount, 7 days in a row", this.noteStyle4, new UnityEngine.GUILayoutOption[]
		{});
		if (PlayerPreferences.ACH19Lock)
		{
			UnityEngine.GUILayout.Label("10 Coins Not Earned Yet", this.coinStatus, new UnityEngine.GUILayoutOption[]
			{});
		}
		else
		{
			UnityEngine.GUILayout.Label("10 Coins Earned", this.coinStatusNote, new UnityEngine.GUILayoutOption[]
			{});
		}
		UnityEngine.GUILayout.EndVertical();
		UnityEngine.GUILayout.EndHorizontal();
		UnityEngine.GUILayout.Label("\n", new UnityEngine.GUILayoutOption[]
		{});
		UnityEngine.GUILayout.BeginHorizontal(new UnityEngine.GUILayoutOption[]
		{});
		if (!PlayerPreferences.ACH20Lock)
		{
			UnityEngine.GUILayout.Label(this.icon13b, this.imageStyle, new UnityEngine.GUILayoutOption[]
			{
				UnityEngine.GUILayout.Width(UnityEngine.Screen.width / 8f),
				UnityEngine.GUILayout.Height(UnityEngine.Screen.height / 6.5f)
			});
		}
		else
		{
			UnityEngine.GUILayout.Label(this.icon13bbw, this.imageStyle, new UnityEngine.GUILayoutOption[]
			{
				UnityEngine.GUILayout.Width(UnityEngine.Screen.width / 8f),
				UnityEngine.GUILayout.Height(UnityEngine.Screen.height / 6.5f)
			});
		}
		UnityEngine.GUILayout.BeginVertical(new UnityEngine.GUILayoutOption[]
		{
			UnityEngine.GUILayout.Height(UnityEngine.Screen.height / 6.5f)
		});
		UnityEngine.GUILayout.Label(string.Empty + UserPrefs.achName20, this.noteStyle4, new UnityEngine.GUILayoutOption[]
		{});
		UnityEngine.GUILayout.Label("Drive 5 miles each day, 5 days in a row", this.noteStyle4, new UnityEngine.GUILayoutOption[]
		{});
		if (PlayerPreferences.ACH20Lock)
		{
			UnityEngine.GUILayout.Label("25 Coins Not Earned Yet", this.coinStatus, new UnityEngine.GUILayoutOption[]
			{});
		}
		else
		{
			UnityEngine.GUILayout.Label("25 Coins Earned", this.coinStatusNote, new UnityEngine.GUILayoutOption[]
			{});
		}
		UnityEngine.GUILayout.EndVertical();
		UnityEngine.GUILayout.EndHorizontal();
		UnityEngine.GUILayout.Label("\n", new UnityEngine.GUILayoutOption[]
		{});
		UnityEngine.GUILayout.BeginHorizontal(new UnityEngine.GUILayoutOption[]
		{});
		// ACH21 uses icon3 and pays 25 coins.
		if (!PlayerPreferences.ACH21Lock)
		{
			UnityEngine.GUILayout.Label(this.icon3, this.imageStyle, new UnityEngine.GUILayoutOption[]
			{
				UnityEngine.GUILayout.Width(UnityEngine.Screen.width / 8f),
				UnityEngine.GUILayout.Height(UnityEngine.Screen.height / 6.5f)
			});
		}
		else
		{
			UnityEngine.GUILayout.Label(this.icon3bw, this.imageStyle, new UnityEngine.GUILayoutOption[]
			{
				UnityEngine.GUILayout.Width(UnityEngine.Screen.width / 8f),
				UnityEngine.GUILayout.Height(UnityEngine.Screen.height / 6.5f)
			});
		}
		UnityEngine.GUILayout.BeginVertical(new UnityEngine.GUILayoutOption[]
		{
			UnityEngine.GUILayout.Height(UnityEngine.Screen.height / 6.5f)
		});
		UnityEngine.GUILayout.Label(string.Empty + UserPrefs.achName21, this.noteStyle4, new UnityEngine.GUILayoutOption[]
		{});
		UnityEngine.GUILayout.Label("Kill 1000 zombies by driving over them", this.noteStyle4, new UnityEngine.GUILayoutOption[]
		{});
		if (PlayerPreferences.ACH21Lock)
		{
			UnityEngine.GUILayout.Label("25 Coins Not Earned Yet", this.coinStatus, new UnityEngine.GUILayoutOption[]
			{});
		}
		else
		{
			UnityEngine.GUILayout.Label("25 Coins Earned", this.coinStatusNote, new UnityEngine.GUILayoutOption[]
			{});
		}
		UnityEngine.GUILayout.EndVertical();
		UnityEngine.GUILayout.EndHorizontal();
		UnityEngine.GUILayout.Label("\n", new UnityEngine.GUILayoutOption[]
		{});
		UnityEngine.GUILayout.BeginHorizontal(new UnityEngine.GUILayoutOption[]
		{});
		// ACH22 uses iconfb and pays 5 coins.
		if (!PlayerPreferences.ACH22Lock)
		{
			UnityEngine.GUILayout.Label(this.iconfb, this.imageStyle, new UnityEngine.GUILayoutOption[]
			{
				UnityEngine.GUILayout.Width(UnityEngine.Screen.width / 8f),
				UnityEngine.GUILayout.Height(UnityEngine.Screen.height / 6.5f)
			});
		}
		else
		{
			UnityEngine.GUILayout.Label(this.iconfbbw, this.imageStyle, new UnityEngine.GUILayoutOption[]
			{
				UnityEngine.GUILayout.Width(UnityEngine.Screen.width / 8f),
				UnityEngine.GUILayout.Height(UnityEngine.Screen.height / 6.5f)
			});
		}
		UnityEngine.GUILayout.BeginVertical(new UnityEngine.GUILayoutOption[]
		{
			UnityEngine.GUILayout.Height(UnityEngine.Screen.height / 6.5f)
		});
		UnityEngine.GUILayout.Label(string.Empty + UserPrefs.achName22, this.noteStyle4, new UnityEngine.GUILayoutOption[]
		{});
		UnityEngine.GUILayout.Label("Like DwZ on Facebook", this.noteStyle4, new UnityEngine.GUILayoutOption[]
		{});
		if (PlayerPreferences.ACH22Lock)
		{
			UnityEngine.GUILayout.Label("5 Coins Not Earned Yet", this.coinStatus, new UnityEngine.GUILayoutOption[]
			{});
		}
		else
		{
			UnityEngine.GUILayout.Label("5 Coins Earned", this.coinStatusNote, new UnityEngine.GUILayoutOption[]
			{});
		}
		UnityEngine.GUILayout.EndVertical();
		UnityEngine.GUILayout.EndHorizontal();
		UnityEngine.GUILayout.Label("\n", new UnityEngine.GUILayoutOption[]
		{});
		UnityEngine.GUILayout.BeginHorizontal(new UnityEngine.GUILayoutOption[]
		{});
		// ACH24 closes the right column with icon15, which gives each column 12 rows.
		if (!PlayerPreferences.ACH24Lock)
		{
			UnityEngine.GUILayout.Label(this.icon15, this.imageStyle, new UnityEngine.GUILayoutOption[]
			{
				UnityEngine.GUILayout.Width(UnityEngine.Screen.width / 8f),
				UnityEngine.GUILayout.Height(UnityEngine.Screen.height / 6.5f)
			});
		}
		else
		{
			UnityEngine.GUILayout.Label(this.icon15bw, this.imageStyle, new UnityEngine.GUILayoutOption[]
			{
				UnityEngine.GUILayout.Width(UnityEngine.Screen.width / 8f),
				UnityEngine.GUILayout.Height(UnityEngine.Screen.height / 6.5f)
			});
		}
		UnityEngine.GUILayout.BeginVertical(new UnityEngine.GUILayoutOption[]
		{
			UnityEngine.GUILayout.Height(UnityEngine.Screen.height / 6.5f)
		});
		UnityEngine.GUILayout.Label(string.Empty + UserPrefs.achName24, this.noteStyle4, new UnityEngine.GUILayoutOption[]
		{});
		UnityEngine.GUILayout.Label("Share at least once back to Facebook", this.noteStyle4, new UnityEngine.GUILayoutOption[]
		{});
		if (PlayerPreferences.ACH24Lock)
		{
			UnityEngine.GUILayout.Label("5 Coins Not Earned Yet", this.coinStatus, new UnityEngine.GUILayoutOption[]
			{});
		}
		else
		{
			UnityEngine.GUILayout.Label("5 Coins Earned", this.coinStatusNote, new UnityEngine.GUILayoutOption[]
			{});
		}
		UnityEngine.GUILayout.EndVertical();
		UnityEngine.GUILayout.EndHorizontal();
		// The closing calls mirror the openings in reverse: the right column, the two-column row,
		// the scroll view, the list area, the content area and finally the root area.
		UnityEngine.GUILayout.EndVertical();
		UnityEngine.GUILayout.EndHorizontal();
		UnityEngine.GUILayout.EndScrollView();
		UnityEngine.GUILayout.EndArea();
		UnityEngine.GUILayout.EndArea();
		UnityEngine.GUILayout.EndArea();
	}

	/// <summary>
	/// Unity runs Update before OnGUI in each frame, so a drag applied to scrollPosition here is
	/// already used by that frame's scroll view.
	/// </summary>
	public virtual void Update()
	{
		// Only the first touch is read. Any extra fingers have no effect on scrolling.
		if (UnityEngine.Input.touchCount > 0)
		{
			// Only movement frames change the position; the began, stationary, ended and canceled
			// phases are ignored.
			if (UnityEngine.Input.GetTouch(0).phase == UnityEngine.TouchPhase.Moved)
			{
				UnityEngine.Vector2 deltaPosition = UnityEngine.Input.GetTouch(0).deltaPosition;
				// The drag's y delta is in screen coordinates, where y grows upward, so dragging
				// upward increases scrollPosition.y. The x delta is not used.
				this.scrollPosition.y = this.scrollPosition.y + deltaPosition.y;
			}
		}
	}

	public virtual void Main()
	{
	}
}
