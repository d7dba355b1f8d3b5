/*
 * Each frame, sets this GUITexture to the image for the selected weapon, with the eight weapons
 * mapped in order to weapon[0] through weapon[7]. If no weapon matches, the texture stays as it
 * was.
 */
using UnityEngine;

[System.Serializable]
public class weaponTextureChange : MonoBehaviour
{
	public Texture[] weapon;

	public virtual void Update ()
	{
		// These are separate ifs, so if two constants were equal, the later match would win.
		if(Weapons.CurrentSelectedWeapon == UserPrefs.PISTOL)
			guiTexture.texture = weapon[0];
		
		if(Weapons.CurrentSelectedWeapon == UserPrefs.SMG)
			guiTexture.texture = weapon[1];
		
		if(Weapons.CurrentSelectedWeapon == UserPrefs.AK47)
			guiTexture.texture = weapon[2];
		
		if(Weapons.CurrentSelectedWeapon == UserPrefs.M16)
			guiTexture.texture = weapon[3];
		
		if(Weapons.CurrentSelectedWeapon == UserPrefs.MINIGUN)
			guiTexture.texture = weapon[4];
		
		if(Weapons.CurrentSelectedWeapon == UserPrefs.Sniper)
			guiTexture.texture = weapon[5];
		
		if(Weapons.CurrentSelectedWeapon == UserPrefs.Python)
			guiTexture.texture = weapon[6];
		
		if(Weapons.CurrentSelectedWeapon == UserPrefs.M60)
			guiTexture.texture = weapon[7];
		
	}
}
