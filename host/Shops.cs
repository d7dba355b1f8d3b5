/*
 * Registers the seven shop and server scenes and builds them like the menus: the profile, then the
 * menu object with its PlayerPreferences link and blank textures. BlankTextures fills every public
 * field whose type is Texture or derives from it. An array type fails that check, so the array
 * fields are set by hand afterwards.
 */
using System.Reflection;
using UnityEngine;

namespace DriveZombies.Host
{
    // The screens that buy with coins or ask the game server: garage, vehicle and weapon choice, arsenal, coin shop,
    // leaderboard.
    public static partial class Scenes
    {
        static partial void RegisterShops()
        {
            PlayerLoop.Register("GarageMenu", GarageMenu);
            PlayerLoop.Register("StartClickingMenu", StartClickingMenu);
            PlayerLoop.Register("StartClickingWeaponMenu", StartClickingWeaponMenu);
            PlayerLoop.Register("ArsenalMenu", ArsenalMenu);
            PlayerLoop.Register("CoinMenu", CoinMenu);
            PlayerLoop.Register("AppCircleMenu", AppCircleMenu);
            PlayerLoop.Register("Leaderboard", Leaderboard);
        }

        static void BlankTextures(MonoBehaviour menu)
        {
            foreach (FieldInfo field in menu.GetType().GetFields())
                if (typeof(Texture).IsAssignableFrom(field.FieldType))
                    field.SetValue(menu, Blank(field.Name));
        }

        static void GarageMenu()
        {
            PlayerPreferences preferences = Profile();
            GarageMenu menu = Add<GarageMenu>("GarageMenu");
            menu.playerPreferencesScript = preferences;
            BlankTextures(menu);
        }

        static void StartClickingMenu()
        {
            PlayerPreferences preferences = Profile();
            StartClickingMenu menu = Add<StartClickingMenu>("StartClickingMenu");
            menu.playerPreferencesScript = preferences;
            BlankTextures(menu);
            // Seven pictures each, named vehicle0 to vehicle6 and vehicleLocked0 to
            // vehicleLocked6.
            menu.vehicle = Blanks("vehicle", 7);
            menu.vehicleLocked = Blanks("vehicleLocked", 7);
        }

        static void StartClickingWeaponMenu()
        {
            PlayerPreferences preferences = Profile();
            StartClickingWeaponMenu menu = Add<StartClickingWeaponMenu>("StartClickingWeaponMenu");
            menu.playerPreferencesScript = preferences;
            BlankTextures(menu);
            // Eight weapon pictures, sweapon0 to sweapon7.
            menu.sweapon = Blanks("sweapon", 8);
        }

        static void ArsenalMenu()
        {
            PlayerPreferences preferences = Profile();
            ArsenalMenu menu = Add<ArsenalMenu>("ArsenalMenu");
            menu.playerPreferencesScript = preferences;
            BlankTextures(menu);
        }

        static void CoinMenu()
        {
            PlayerPreferences preferences = Profile();
            Add<CoinMenu>("CoinMenu").playerPreferencesScript = preferences;
        }

        static void AppCircleMenu()
        {
            // This is the one builder without Profile, so this scene has no PlayerPreferences
            // object. If it is the first scene, UserPrefs is added by the next scene that calls
            // Profile.
            Add<AppCircleMenu>("AppCircleMenu");
        }

        static void Leaderboard()
        {
            PlayerPreferences preferences = Profile();
            Leaderboard menu = Add<Leaderboard>("Leaderboard");
            menu.playerPreferencesScript = preferences;
            // Eight item textures, itemTexture0 to itemTexture7.
            menu.itemTexture = Blanks("itemTexture", 8);
        }
    }
}
