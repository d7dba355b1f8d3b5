using UnityEngine;

[System.Serializable]
public class weaponTextureChange : MonoBehaviour
{
	public Texture[] weapon;

	public virtual void Update ()
	{
		if(Weapons.CurrentSelectedWeapon == UserPrefs.PISTOL)
			((GUITexture)guiTexture).texture = weapon[0];
		
		if(Weapons.CurrentSelectedWeapon == UserPrefs.SMG)
			((GUITexture)guiTexture).texture = weapon[1];
		
		if(Weapons.CurrentSelectedWeapon == UserPrefs.AK47)
			((GUITexture)guiTexture).texture = weapon[2];
		
		if(Weapons.CurrentSelectedWeapon == UserPrefs.M16)
			((GUITexture)guiTexture).texture = weapon[3];
		
		if(Weapons.CurrentSelectedWeapon == UserPrefs.MINIGUN)
			((GUITexture)guiTexture).texture = weapon[4];
		
		if(Weapons.CurrentSelectedWeapon == UserPrefs.Sniper)
			((GUITexture)guiTexture).texture = weapon[5];
		
		if(Weapons.CurrentSelectedWeapon == UserPrefs.Python)
			((GUITexture)guiTexture).texture = weapon[6];
		
		if(Weapons.CurrentSelectedWeapon == UserPrefs.M60)
			((GUITexture)guiTexture).texture = weapon[7];
		
	}
}
