/*
 * Each GUI pass draws a three-column selection screen with Unity's immediate-mode GUILayout: a
 * level panel on the left, a vehicle panel in the centre and a weapon panel on the right. Names,
 * descriptions, textures and styles all come from the inspector-set fields. Only the Escape key
 * and the back button change scene, each by loading a scene by name. The counter field is only
 * shown in the weapon header and is not changed here. Every Begin call is closed by a matching End
 * in reverse order, so adding or removing one breaks the nesting.
 */
using System;
using UnityEngine;
using Boo.Lang.Runtime;

[Serializable]
public class StartClickingMenuLocked : MonoBehaviour
{
    public GUIStyle bkgImageSize;
    public GUIStyle optionBkg;
    public GUIStyle logoStyle;
    public GUIStyle backbtn;
    public GUIStyle optionHead;
    public GUIStyle descStyle;
    public GUIStyle nameStyle;

    public string stageName = "Basic";
    public string vehicleName = "The Defender";
    public string weaponName = "AK 47";
    public Texture venue;
    public Texture vehicle;
    public Texture weapon;
    public GUIStyle venueStyle;
    public GUIStyle vehicleStyle;
    public GUIStyle weaponStyle;

    public string venueDesc = "The simplest level to play, \nwhere it all gets started.";
	public string vehicleDesc = "Old, yet reliable.Not very \nfast but it gets the job done.";
	public string weaponDesc = "The original and still the best\n";


	public GUIStyle selectbtn;
	public GUIStyle morebtn;
	public GUIStyle selectbtnEnable;
	public GUIStyle morebtnEnable;

	public GUIStyle detailsStyle;

	public Texture low;
	public Texture med;
	public Texture high;
	public GUIStyle barsStyle;

	public int counter = 2;

	public void OnGUI ()
	{

		// OnGUI runs once per GUI event, so this test can run several times in one frame, and
		// GetKeyDown stays true for that whole frame.
		if (Input.GetKeyDown (KeyCode.Escape)) {
			Application.LoadLevel ("MainMenu");		
		}

		// This full-screen area only paints the background; each panel below sets its own absolute
		// Rect instead of following the horizontal and vertical groups.
		GUILayout.BeginArea (new Rect (0, 0, Screen.width, Screen.height),bkgImageSize);						//start background

			GUILayout.BeginHorizontal (GUIStyle.none, GUILayout.Width (Screen.width / 3), GUILayout.Height (Screen.height));	//start horizontal

				GUILayout.BeginVertical (GUIStyle.none, GUILayout.Width (Screen.width / 4), GUILayout.Height (Screen.height));	//start v1

				//LEVEL
				GUILayout.BeginArea (new Rect (Screen.width / 4 / 4, Screen.height / 5, Screen.width / 4, Screen.height - Screen.height / 4), optionBkg);	//start level

					// The left panel sits at width/16, height/5 and is a quarter wide and three
					// quarters high, using integer division; on 1920x1080 that is (120, 216), 480
					// by 810.
					GUILayout.Label ("LEVEL", optionHead);
					GUILayout.Label ("choose your venue", descStyle);
					GUILayout.Label (stageName, nameStyle);
					GUILayout.Label (venue, venueStyle);
					GUILayout.Label (venueDesc, descStyle);
					GUILayout.BeginHorizontal ();
						// The button results are discarded, so clicking these buttons does
						// nothing; only the Enable styles mark them apart from the other panels.
						GUILayout.Button ("", selectbtnEnable, GUILayout.Width (100), GUILayout.Height (30));
						GUILayout.Button ("", morebtnEnable, GUILayout.Width (100), GUILayout.Height (35));
					GUILayout.EndHorizontal ();

				GUILayout.EndArea ();																						//end level
				GUILayout.EndVertical ();

				GUILayout.BeginVertical (GUIStyle.none, GUILayout.Width (Screen.width / 4), GUILayout.Height (Screen.height));	//start v2

				//before
				GUILayout.BeginArea (new Rect (((Screen.width / 4) / 2) + (Screen.width / 4), Screen.height / 8, Screen.width / 4, Screen.height / 7));	//start before/normal
						// The centre column starts at width/8 + width/4, which on 1920 is 720,
						// centring the 480-wide column between 720 and 1200.
						if(GUILayout.Button ("",backbtn, GUILayout.Width (100), GUILayout.Height (30)))
							Application.LoadLevel("StartClickingMenu");
				GUILayout.EndArea ();																						//end before/normal


				//VEHICLE
				GUILayout.BeginArea (new Rect (((Screen.width / 4) / 2) + (Screen.width / 4), Screen.height / 5, Screen.width / 4, Screen.height - Screen.height / 4), optionBkg);	//start vehicle

					// This panel shares the x of the back button above it and the top y of the
					// level panel.
					GUILayout.Label ("GARAGE", optionHead);
					GUILayout.Label ("choose your vehicle", descStyle);
					GUILayout.Label (vehicleName, nameStyle);
					GUILayout.Label (vehicle, vehicleStyle);
						GUILayout.Label (vehicleDesc, descStyle);
						GUILayout.BeginHorizontal ();
							GUILayout.Label("Speed",detailsStyle);
							// The bar textures are fixed per stat row here, not read from
							// per-vehicle data: Speed uses med, Weight uses high and Handling uses
							// low.
							GUILayout.Label (med, barsStyle);
						GUILayout.EndHorizontal ();

						GUILayout.BeginHorizontal ();
							GUILayout.Label("Weight",detailsStyle);
							GUILayout.Label (high, barsStyle);
						GUILayout.EndHorizontal ();
						GUILayout.BeginHorizontal ();
							GUILayout.Label("Handling",detailsStyle);
							GUILayout.Label (low, barsStyle);
						GUILayout.EndHorizontal ();

						GUILayout.BeginHorizontal ();
							GUILayout.Button ("", selectbtn, GUILayout.Width (100), GUILayout.Height (30));
							GUILayout.Button ("", morebtn, GUILayout.Width (100), GUILayout.Height (35));
						GUILayout.EndHorizontal ();

				GUILayout.EndArea ();																						//end vehicle
				GUILayout.EndVertical ();

				GUILayout.BeginVertical (GUIStyle.none, GUILayout.Width (Screen.width / 4), GUILayout.Height (Screen.height));	//start v3

				//after LOGO
				GUILayout.BeginArea (new Rect (Screen.width - ( (Screen.width / 4) + (Screen.width / 4 / 4) ), 20, Screen.width / 4, Screen.height / 7));	//start after/logo

					//ImageLogo
					GUILayout.Label ("", logoStyle);
					// The right column is at width - (width/4 + width/16), which on 1920 is 1320,
					// mirroring the left panel's 120-pixel margin; the logo's y is a fixed 20
					// pixels.
					GUILayout.EndArea ();																						//end after/logo

				GUILayout.BeginArea (new Rect (Screen.width - ( (Screen.width / 4) + (Screen.width / 4 / 4) ), Screen.height / 5, Screen.width / 4, Screen.height - Screen.height / 4), optionBkg);	//start weapon


					//WEAPONS
					GUILayout.Label ("ARSENAL", optionHead);
					GUILayout.BeginHorizontal ();
							GUILayout.Label ("choose 3 weapons", descStyle);
							// The counter is concatenated into the text, so the default of 2 shows
							// "(2 Left)".
							GUILayout.Label ("(" + counter + " Left)", descStyle);
					GUILayout.EndHorizontal ();

					GUILayout.Label (weaponName, nameStyle);
					GUILayout.Label (weapon, weaponStyle);
					GUILayout.Label (weaponDesc, descStyle);
						GUILayout.BeginHorizontal ();
							GUILayout.Label("Fire Rate",detailsStyle);
							GUILayout.Label (med, barsStyle);
						GUILayout.EndHorizontal ();

					GUILayout.BeginHorizontal ();
							GUILayout.Label("Damage",detailsStyle);
							GUILayout.Label (high, barsStyle);
						GUILayout.EndHorizontal ();
						GUILayout.BeginHorizontal ();
							GUILayout.Label("Capacity",detailsStyle);
							GUILayout.Label (low, barsStyle);
						GUILayout.EndHorizontal ();

						GUILayout.BeginHorizontal ();
							// As in the vehicle panel, these button results are discarded.
							GUILayout.Button ("", selectbtn, GUILayout.Width (100), GUILayout.Height (30));
							GUILayout.Button ("", morebtn, GUILayout.Width (100), GUILayout.Height (35));
						GUILayout.EndHorizontal ();

				GUILayout.EndArea ();																						//end weapon
				GUILayout.EndVertical ();																	//end vertical

			GUILayout.EndHorizontal ();																	//end horizontal

		// This closes the background area opened first and must stay the last End call.
		GUILayout.EndArea ();																						//end background
	}
	public void Main () {}
}
