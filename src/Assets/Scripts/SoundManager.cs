/*
 * Plays sound effects through this object's AudioSource when other scripts call its play methods.
 * Most clips play only while the matching static flag on SoundSwitch is set. The menu click and
 * fuel clips have no such check. Start sets the source volume once from the static
 * PlayerPreferences.sound, and that volume then scales every clip played here. Gunshots choose
 * their clip by matching the static Weapons.CurrentSelectedWeapon name.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour {
		/// <summary>
		/// The player prev script.
		/// </summary>
	public PlayerPreferences playerPreferencesScript;
	
	public AudioClip gunFireSound;
	
	public AudioClip driveOverZombie;
	
	public AudioClip dead;
	
	public AudioClip carCrashSound;
	
	public AudioClip carCrashSoundMetal;
	
	public AudioClip menuSoundClick;
	
	public AudioClip zombieHitOnCar;
	
	public AudioClip weaponReload;
	
	public AudioClip carJoltSkinny;
	
	public AudioClip carJoltFemale;
	
	public AudioClip carJoltFat;
	
	public AudioClip tyreScreech;
	
	public AudioClip PistolSound;
	public AudioClip SMGSound;
	public AudioClip AK47Sound;
	public AudioClip M16Sound;
	public AudioClip MiniGunSound;
	public AudioClip SniperSound;
	public AudioClip PythonSound;
	public AudioClip M60Sound;
	
	
//fuel sound
public	AudioClip fuelSound;
	
	public AudioClip slurpingFuelSound;
	

	
	public virtual void  Start ()
	{
		// Halves the stored preference, so a sound setting of 1 gives a volume of 0.5. It reads
		// the static PlayerPreferences.sound field, not the playerPreferencesScript instance.
		// Volume is set only here, so later preference changes take effect only if something sets
		// it again.
		audio.volume= PlayerPreferences.sound *0.5f;
	}
	
	// Update is called once per frame
	public virtual void  Update ()
	{
	}
	
	

	
	
	
	public virtual void  playGunFireSound (){
		if (SoundSwitch.gunFireSound) {
			
			// Each weapon name must match exactly. A name not listed below plays no clip. The
			// checks are separate ifs, but the names all differ, so at most one clip plays per
			// call.
			if (Weapons.CurrentSelectedWeapon == "1911 Pistol")
				audio.PlayOneShot (PistolSound);

			if (Weapons.CurrentSelectedWeapon == "SMG")
				audio.PlayOneShot (SMGSound);

			if (Weapons.CurrentSelectedWeapon == "AK-47")
				audio.PlayOneShot (AK47Sound);

			if (Weapons.CurrentSelectedWeapon == "M-16")
				audio.PlayOneShot (M16Sound);

			if (Weapons.CurrentSelectedWeapon == "Minigun")
				audio.PlayOneShot (MiniGunSound);

			if (Weapons.CurrentSelectedWeapon == ".50 Caliber Rifle")
				audio.PlayOneShot (SniperSound);

			if (Weapons.CurrentSelectedWeapon == "Python")
				audio.PlayOneShot (PythonSound);

			if (Weapons.CurrentSelectedWeapon == "M-60")
				audio.PlayOneShot (M60Sound);
		}
		
	}
	
	public virtual void  playDriveOverZombie (){
		if (SoundSwitch.driveOverSound) {
			audio.PlayOneShot (driveOverZombie);
		}
		
	}
	
	public virtual void  playDead (){
		if (SoundSwitch.deadSound) {
		
			audio.PlayOneShot (dead);
		}
		
	}
	
	
	public virtual void  playCarCrash (){
		if (SoundSwitch.carCrashSound) {
			audio.PlayOneShot (carCrashSound);
		}
		
	}
	
	public virtual void  playCarCrashMetal (){
		if (SoundSwitch.carCrashMetalSound) {
			audio.PlayOneShot (carCrashSoundMetal);
		}
		
	}
	
	/// <summary>
	/// Plays without any SoundSwitch check, so menu clicks sound even when other effects are
	/// switched off.
	/// </summary>
	public virtual void  playmenuSoundClick (){
		audio.PlayOneShot (menuSoundClick);
	}
	
	public virtual void  playZombieHitOnCar (){
		if (SoundSwitch.zombieHitOnCarSound) {
			audio.PlayOneShot (zombieHitOnCar);
		}
		
	}
	
	public virtual void  playWeaponReload (){
		if (SoundSwitch.weaponReloadSound) {
			audio.PlayOneShot (weaponReload);
		}
		
	}
	
	/// <summary>
	/// The numbered jolt methods map to clips in order: 1 is skinny, 2 is female, 3 is fat. Each
	/// has its own switch.
	/// </summary>
	public virtual void  playCarJolt1 (){
		if (SoundSwitch.carJoltSkinnySound) {
			audio.PlayOneShot (carJoltSkinny);
		}
		
	}
	
	public virtual void  playCarJolt2 (){
		if (SoundSwitch.carJoltFemaleSound) {
			audio.PlayOneShot (carJoltFemale);
		}
		
	}
	
	public virtual void  playCarJolt3 (){
		if (SoundSwitch.carJoltFatSound) {
			audio.PlayOneShot (carJoltFat);
		}
		
	}
	
	public virtual void  playtyreScreech (){
		if (SoundSwitch.tyreScreechSound) {
			audio.PlayOneShot (tyreScreech);
		}
		
	}
	
	/// <summary>
	/// Unlike most effects, this plays without a SoundSwitch check.
	/// </summary>
	public virtual void  playFuelSound (){
		audio.PlayOneShot (fuelSound);
	}
	
	public virtual void  playSlurpingFuelSound (){
	
	}
	
	public virtual void  muteSound (){
		audio.Pause ();
	}
	
	public virtual void  unMuteSound (){
		audio.Play ();
	}
	
    /// <summary>
    /// Stops all sounds.
    /// </summary>
	public virtual void  stopSound (){
		audio.Stop ();
	}

	public virtual void  Main (){
	}

	
}
