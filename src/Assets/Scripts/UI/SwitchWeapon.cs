/*
 * Shows a three-slot weapon picker while the static flag Weapons.screenSwitch is true, filled from
 * the first three entries of Weapons.weaponsArray. Each slot is drawn twice at the same rectangle:
 * first as a blank full-size button, then as a layout of the weapon image, name and ammo count on
 * top of it. Tapping a slot writes that weapon's name into Weapons.CurrentSelectedWeapon, clears
 * screenSwitch so the picker stops drawing, and sends the same event string to two analytics
 * plugins. Start must run before OnGUI so the name, description and ammo styles already carry
 * fonts chosen for the screen width.
 */
using UnityEngine;

[System.Serializable]
public class SwitchWeapon : MonoBehaviour
{
	
	//Weapon Panel.	
		public GUIStyle bkgImageSize;		
		public GUIStyle itemBkg;		
		public GUIStyle buttonStyle;		
		public GUIStyle nameStyle;
		public string weaponName1 = "Revolver";		
		public string weaponName2 = "Revolver";		
		public string weaponName3 = "Revolver";			
		public GUIStyle weaponStyle;
		/// <summary>
		/// Indexed by the UserPrefs weapon-name checks in OnGUI: 0 pistol, 1 SMG, 2 AK47, 3 M16, 4
		/// minigun, 5 sniper, 6 Python, 7 M60, so it needs an entry at each index a weapon in the
		/// first three slots can match.
		/// </summary>
		public Texture[] weaponImg;		
		public GUIStyle descStyle;
		public string weaponDesc1 = "";		
		public string weaponDesc2 = "";		
		public string weaponDesc3 = "";		
		public GUIStyle detailsStyle;
		public GUIStyle barsStyle;
		public Texture low;
		public Texture med;
		public Texture high;
		public GUIStyle ammoDetailsStyle;
		public int bulletCounter1 = 12;		
		public int totalBullets1 = 120;		
		public int bulletCounter2 = 12;		
		public int totalBullets2 = 120;		
		public int bulletCounter3 = 12;		
		public int totalBullets3 = 120;	
		/// <summary>
		/// Scratch value rewritten for each slot during OnGUI; after a pass it holds the third
		/// slot's figure.
		/// </summary>
		public int bullets;
		public Font font1small;
		public Font font2small;
		public Font font1large;
		public Font font2large;
		
	
	[System.NonSerialized]
	public static string selectedWeapon;
	


	public void Start ()
	{
		// Only an exact width of 480 picks the small fonts; any other width, smaller or larger
		// (for example 800), gets the large ones.
		if (Screen.width == 480) 
		{
			nameStyle.font = font1small;
			descStyle.font = font2small;
			ammoDetailsStyle.font = font2small;
		}
		else
		{
			nameStyle.font = font1large;
			descStyle.font = font2large;
			ammoDetailsStyle.font = font2large;
		}
	}
	
	public void OnGUI (){
		
		
		
		// Escape leaves for the main menu whether or not the picker is open.
		if(Input.GetKeyDown(KeyCode.Escape))
		Application.LoadLevel("MainMenu");
		
		
		if (Weapons.screenSwitch){
			// Layout on a 480x320 screen: x = 480/6 = 80, width = 320, height = 320/4 = 80, and y
			// = 320/4/2 = 40 with integer division. The second slot sits at 40 + 80 + 3 = 123, and
			// the third at 320 - (40 + 80 - 3) = 203, so the slots stack with small gaps.
			GUILayout.BeginArea(new Rect(Screen.width/6f, Screen.height/4/2, Screen.width/1.5f, Screen.height/4), itemBkg);
			// The button is sized to the whole area, so a tap anywhere on the slot selects weapon
			// 0.
			if (GUILayout.Button("", buttonStyle, GUILayout.Width(Screen.width/1.5f), GUILayout.Height(Screen.height/4))){				
				Weapons.CurrentSelectedWeapon = ((Weapons.weaponsArray[0]) as Weapon).name.ToString();
				Weapons.screenSwitch = false;
			// The event string is built after CurrentSelectedWeapon is set, so it reports the
			// newly chosen name.
			FlurryAndroid.logEvent("Driving, Weapon Selection, " + Weapons.CurrentSelectedWeapon);
			RRSocialNetworkPluginKit.postToApsalar("Driving, Weapon Selection, " + Weapons.CurrentSelectedWeapon);
			}
		GUILayout.EndArea();
		// Same rectangle as the button area, so the image and text below are drawn over the
		// button.
		GUILayout.BeginArea(new Rect(Screen.width/6f, Screen.height/4/2, Screen.width/1.5f, Screen.height/4), itemBkg);
		GUILayout.FlexibleSpace();
		GUILayout.BeginHorizontal();
		GUILayout.FlexibleSpace();
			// Each name check maps to one fixed weaponImg index; a name that matches no constant
			// draws no image and the slot shows only text.
			if (((Weapons.weaponsArray[0]) as Weapon).name == UserPrefs.PISTOL){
				GUILayout.Label(weaponImg[0], weaponStyle);
			}
			if (((Weapons.weaponsArray[0]) as Weapon).name == UserPrefs.SMG){
				GUILayout.Label(weaponImg[1], weaponStyle);
			}
			if (((Weapons.weaponsArray[0]) as Weapon).name == UserPrefs.AK47){
				GUILayout.Label(weaponImg[2], weaponStyle);
			}
			if (((Weapons.weaponsArray[0]) as Weapon).name == UserPrefs.M16){
				GUILayout.Label(weaponImg[3], weaponStyle);
			}
			if (((Weapons.weaponsArray[0]) as Weapon).name == UserPrefs.MINIGUN){
				GUILayout.Label(weaponImg[4], weaponStyle);
			}
			if (((Weapons.weaponsArray[0]) as Weapon).name == UserPrefs.Sniper){
				GUILayout.Label(weaponImg[5], weaponStyle);
			}
			if (((Weapons.weaponsArray[0]) as Weapon).name == UserPrefs.Python){
				GUILayout.Label(weaponImg[6], weaponStyle);
			}
			if (((Weapons.weaponsArray[0]) as Weapon).name == UserPrefs.M60){
				GUILayout.Label(weaponImg[7], weaponStyle);
			}
		
		GUILayout.FlexibleSpace();
		GUILayout.BeginVertical();
		GUILayout.Label(((Weapons.weaponsArray[0]) as Weapon).name.ToString(), nameStyle);
			// A curBullet of zero is shown as a full magazine. Example: curBullet 0, ammoCapacity
			// 12, remainingBullets 108 gives 12 + 108 = "120 / 120" against a totalBullets of 120,
			// while curBullet 5 gives "113 / 120".
			if (((Weapons.weaponsArray[0]) as Weapon).curBullet != 0)
				bullets = ((Weapons.weaponsArray[0]) as Weapon).curBullet;
			else
				bullets = ((Weapons.weaponsArray[0]) as Weapon).ammoCapacity;
		
			GUILayout.Label("Ammo Remaining: "+ (((Weapons.weaponsArray[0]) as Weapon).remainingBullets + bullets).ToString() + " / " + ((Weapons.weaponsArray[0]) as Weapon).totalBullets.ToString(), ammoDetailsStyle);
		GUILayout.EndVertical();
		GUILayout.FlexibleSpace();			
		GUILayout.EndHorizontal();
		GUILayout.FlexibleSpace();
		GUILayout.EndArea();
		
		
		
		// The second slot starts one slot height plus 3 pixels below the first.
		GUILayout.BeginArea(new Rect(Screen.width/6f, Screen.height/4/2 + Screen.height/4+3, Screen.width/1.5f, Screen.height/4), itemBkg);
			if (GUILayout.Button("", buttonStyle, GUILayout.Width(Screen.width/1.5f), GUILayout.Height(Screen.height/4))) 
			{
				// Same selection steps as the first slot, for weaponsArray[1].
				Weapons.CurrentSelectedWeapon = ((Weapons.weaponsArray[1]) as Weapon).name.ToString();
				Weapons.screenSwitch = false;
			FlurryAndroid.logEvent("Driving, Weapon Selection, " + Weapons.CurrentSelectedWeapon);
			RRSocialNetworkPluginKit.postToApsalar("Driving, Weapon Selection, " + Weapons.CurrentSelectedWeapon);
			}
		GUILayout.EndArea();
			
		GUILayout.BeginArea(new Rect(Screen.width/6f, Screen.height/4/2 + Screen.height/4+3, Screen.width/1.5f, Screen.height/4), itemBkg);
			GUILayout.FlexibleSpace();
			GUILayout.BeginHorizontal();
			GUILayout.FlexibleSpace();
				// Same image lookup as the first slot, for weaponsArray[1].
				if (((Weapons.weaponsArray[1]) as Weapon).name == UserPrefs.PISTOL){
					GUILayout.Label(weaponImg[0], weaponStyle);
				}
				if (((Weapons.weaponsArray[1]) as Weapon).name == UserPrefs.SMG){
					GUILayout.Label(weaponImg[1], weaponStyle);
				}
				if (((Weapons.weaponsArray[1]) as Weapon).name == UserPrefs.AK47){
					GUILayout.Label(weaponImg[2], weaponStyle);
				}
				if (((Weapons.weaponsArray[1]) as Weapon).name == UserPrefs.M16){
					GUILayout.Label(weaponImg[3], weaponStyle);
				}
				if (((Weapons.weaponsArray[1]) as Weapon).name == UserPrefs.MINIGUN){
					GUILayout.Label(weaponImg[4], weaponStyle);
				}
				if (((Weapons.weaponsArray[1]) as Weapon).name == UserPrefs.Sniper){
					GUILayout.Label(weaponImg[5], weaponStyle);
				}
				if (((Weapons.weaponsArray[1]) as Weapon).name == UserPrefs.Python){
					GUILayout.Label(weaponImg[6], weaponStyle);
				}
				if (((Weapons.weaponsArray[1]) as Weapon).name == UserPrefs.M60){
					GUILayout.Label(weaponImg[7], weaponStyle);
				}
			
			GUILayout.FlexibleSpace();
			GUILayout.BeginVertical();
			GUILayout.Label(((Weapons.weaponsArray[1]) as Weapon).name.ToString(), nameStyle);
			// Same magazine rule as the first slot: zero current bullets counts as ammoCapacity.
			if (((Weapons.weaponsArray[1]) as Weapon).curBullet != 0)
				bullets = ((Weapons.weaponsArray[1]) as Weapon).curBullet;
			else
				bullets = ((Weapons.weaponsArray[1]) as Weapon).ammoCapacity;
		
			GUILayout.Label("Ammo Remaining: "+ (((Weapons.weaponsArray[1]) as Weapon).remainingBullets + bullets).ToString() + " / " + ((Weapons.weaponsArray[1]) as Weapon).totalBullets.ToString(), ammoDetailsStyle);
		
			GUILayout.EndVertical();
			GUILayout.FlexibleSpace();			
			GUILayout.EndHorizontal();
			GUILayout.FlexibleSpace();
		GUILayout.EndArea();
			
		// Placed from the bottom edge: its top is Screen.height minus (half a slot + one slot -
		// 3), so on a 320-high screen it covers 203 to 283.
		GUILayout.BeginArea(new Rect(Screen.width/6f, Screen.height-(Screen.height/4/2 + Screen.height/4 - 3), Screen.width/1.5f, Screen.height/4), itemBkg);
			if (GUILayout.Button("", buttonStyle, GUILayout.Width(Screen.width/1.5f), GUILayout.Height(Screen.height/4))) 
			{
				// Same selection steps as the first slot, for weaponsArray[2].
				Weapons.CurrentSelectedWeapon = ((Weapons.weaponsArray[2]) as Weapon).name.ToString();
				Weapons.screenSwitch = false;
			FlurryAndroid.logEvent("Driving, Weapon Selection, " + Weapons.CurrentSelectedWeapon);
			RRSocialNetworkPluginKit.postToApsalar("Driving, Weapon Selection, " + Weapons.CurrentSelectedWeapon);
			}
		GUILayout.EndArea();	
		
		GUILayout.BeginArea(new Rect(Screen.width/6f, Screen.height-(Screen.height/4/2 + Screen.height/4 - 3), Screen.width/1.5f, Screen.height/4), itemBkg);
			GUILayout.FlexibleSpace();
			GUILayout.BeginHorizontal();
			GUILayout.FlexibleSpace();
				// Same image lookup as the first slot, for weaponsArray[2].
				if (((Weapons.weaponsArray[2]) as Weapon).name == UserPrefs.PISTOL){
					GUILayout.Label(weaponImg[0], weaponStyle);
				}
				if (((Weapons.weaponsArray[2]) as Weapon).name == UserPrefs.SMG){
					GUILayout.Label(weaponImg[1], weaponStyle);
				}
				if (((Weapons.weaponsArray[2]) as Weapon).name == UserPrefs.AK47){
					GUILayout.Label(weaponImg[2], weaponStyle);
				}
				if (((Weapons.weaponsArray[2]) as Weapon).name == UserPrefs.M16){
					GUILayout.Label(weaponImg[3], weaponStyle);
				}
				if (((Weapons.weaponsArray[2]) as Weapon).name == UserPrefs.MINIGUN){
					GUILayout.Label(weaponImg[4], weaponStyle);
				}
				if (((Weapons.weaponsArray[2]) as Weapon).name == UserPrefs.Sniper){
					GUILayout.Label(weaponImg[5], weaponStyle);
				}
				if (((Weapons.weaponsArray[2]) as Weapon).name == UserPrefs.Python){
					GUILayout.Label(weaponImg[6], weaponStyle);
				}
				if (((Weapons.weaponsArray[2]) as Weapon).name == UserPrefs.M60){
					GUILayout.Label(weaponImg[7], weaponStyle);
				}
			
			GUILayout.FlexibleSpace();
			GUILayout.BeginVertical();
			GUILayout.Label(((Weapons.weaponsArray[2]) as Weapon).name.ToString(), nameStyle);
			// Same magazine rule as the first slot, for weaponsArray[2].
			if (((Weapons.weaponsArray[2]) as Weapon).curBullet != 0)
				bullets = ((Weapons.weaponsArray[2]) as Weapon).curBullet;
			else
				bullets = ((Weapons.weaponsArray[2]) as Weapon).ammoCapacity;
			
			GUILayout.Label("Ammo Remaining: "+ (((Weapons.weaponsArray[2]) as Weapon).remainingBullets + bullets).ToString() + " / " + ((Weapons.weaponsArray[2]) as Weapon).totalBullets.ToString(), ammoDetailsStyle);
			
			GUILayout.EndVertical();
			GUILayout.FlexibleSpace();			
			GUILayout.EndHorizontal();
			GUILayout.FlexibleSpace();
		GUILayout.EndArea();
		
		// A blank button covering the whole screen, drawn after the three slots. A tap outside the
		// slots closes the picker and leaves CurrentSelectedWeapon unchanged.
		if (GUILayout.Button("", buttonStyle, GUILayout.Width(Screen.width), GUILayout.Height(Screen.height))){
			Weapons.screenSwitch = false;
		}

	}

	}	
}
