/// <summary>
/// Holds static sound on/off flags that keep their values across scene loads, and draws a
/// fixed-pixel toggle panel for them. The game toggle gates the per-sound toggles: while it is off,
/// every per-sound flag is forced false each frame. The car toggle is drawn but gates nothing here.
/// A PLAY button loads the main scene.
/// </summary>
[System.Serializable]
public class SoundSwitch : UnityEngine.MonoBehaviour
{
    /// <summary>
    /// NonSerialized keeps these statics out of Unity serialization; each one starts true.
    /// </summary>
    [System.NonSerialized]
	public static bool carSound=true;
    [System.NonSerialized]
    public static bool otherSounds=true;
    [System.NonSerialized]
	public static bool gunFireSound=true;
    [System.NonSerialized]
	public static bool driveOverSound=true;
    [System.NonSerialized]
	public static bool deadSound=true;
    [System.NonSerialized]
	public static bool carCrashSound=true;
    [System.NonSerialized]
	public static bool carCrashMetalSound=true;
    [System.NonSerialized]
	public static bool zombieHitOnCarSound=true;
    [System.NonSerialized]
	public static bool weaponReloadSound=true;
    [System.NonSerialized]
	public static bool carJoltSkinnySound=true;
    [System.NonSerialized]
	public static bool carJoltFemaleSound=true;
    [System.NonSerialized]
	public static bool carJoltFatSound=true;
    [System.NonSerialized]
	public static bool tyreScreechSound=true;
	public void OnGUI()
	{
        // Toggle returns the new value, so assigning it back on every frame is what stores a
        // click.
        otherSounds=UnityEngine.GUI.Toggle (new UnityEngine.Rect (20, 20, 225, 50), otherSounds, " Sound Manager Game On/Off");
		carSound=UnityEngine.GUI.Toggle (new UnityEngine.Rect (350, 20, 225, 50), carSound, " Sound Manager Car On/Off");
		if(otherSounds){
	        // The left column sits at x 20 and the right column at x 350, with rows 50 pixels
	        // apart starting at y 100.
	        gunFireSound=UnityEngine.GUI.Toggle (new UnityEngine.Rect (20, 100, 225, 50), gunFireSound, " Gun Fire Sound On/Off");
	        driveOverSound=UnityEngine.GUI.Toggle (new UnityEngine.Rect (20, 150, 225, 50), driveOverSound, " Drive Over Sound On/Off");
	        carCrashSound=UnityEngine.GUI.Toggle (new UnityEngine.Rect (20, 200, 225, 50), carCrashSound, " Car Crash Sound On/Off");
	        carCrashMetalSound=UnityEngine.GUI.Toggle (new UnityEngine.Rect (20, 250, 225, 50), carCrashMetalSound, " Car Crash Metal Sound On/Off");
	        zombieHitOnCarSound=UnityEngine.GUI.Toggle (new UnityEngine.Rect (20, 300, 225, 50), zombieHitOnCarSound, " Zombie Hit On Car Sound On/Off");
	        deadSound=UnityEngine.GUI.Toggle (new UnityEngine.Rect (20, 350, 225, 50), deadSound, " Dead Sound On/Off");
	
	        weaponReloadSound=UnityEngine.GUI.Toggle (new UnityEngine.Rect (350, 100, 225, 50), weaponReloadSound, " Weapon Reload Sound On/Off");
	        carJoltSkinnySound=UnityEngine.GUI.Toggle (new UnityEngine.Rect (350, 150, 225, 50), carJoltSkinnySound, " Car Jolt Skinny Sound Car On/Off");
	        carJoltFemaleSound=UnityEngine.GUI.Toggle (new UnityEngine.Rect (350, 200, 225, 50), carJoltFemaleSound, " Car Jolt Female Sound On/Off");
	        carJoltFatSound=UnityEngine.GUI.Toggle (new UnityEngine.Rect (350, 250, 225, 50), carJoltFatSound, " Car Jolt Fat Sound On/Off");
	        tyreScreechSound=UnityEngine.GUI.Toggle (new UnityEngine.Rect (350, 300, 225, 50), tyreScreechSound, " Tyre Screech Sound On/Off");
	
		}else{
			// This runs every frame while the game toggle is off. Turning that toggle back on does
			// not restore these flags, so each one must be switched on again by hand.
			gunFireSound = false;
			driveOverSound = false;
			deadSound = false;
			carCrashSound = false;
			carCrashMetalSound = false;
			zombieHitOnCarSound = false;
			weaponReloadSound = false;
			carJoltSkinnySound = false;
			carJoltFemaleSound = false;
			carJoltFatSound = false;
			tyreScreechSound = false;
		}

        // The button is placed 250 pixels in from the right edge, so on a 1280-wide screen it
        // starts at x 1030.
        if (UnityEngine.GUI.Button (new UnityEngine.Rect (UnityEngine.Screen.width - 250, 360, 100, 75), "PLAY"))
            UnityEngine.Application.LoadLevel ("Main Scene");
	}

}
