/*
 * Registers and builds the plain menu scenes. Each builder makes the profile and then one object
 * carrying the menu script. It hands that script the PlayerPreferences from Profile where the menu
 * has a playerPreferencesScript field, and blank textures where it has picture fields.
 */
using UnityEngine;

namespace DriveZombies.Host
{
    // The menus that need no server: settings, info, achievements, stage end, the locked start screen, and the
    // developer screens (GUIMaker's tuning fields, SoundSwitch).
    public static partial class Scenes
    {
        static partial void RegisterMenus()
        {
            PlayerLoop.Register("SettingsMenu", SettingsMenu);
            PlayerLoop.Register("InfoMenu", InfoMenu);
            PlayerLoop.Register("AchievementMenu", AchievementMenu);
            PlayerLoop.Register("Menue_Scene", MenueScene);
            PlayerLoop.Register("SoundSwitch", SoundSwitch);
            PlayerLoop.Register("StageEnd", StageEnd);
            PlayerLoop.Register("StartClickingMenuLocked", StartClickingMenuLocked);
        }

        static void SettingsMenu()
        {
            PlayerPreferences preferences = Profile();
            Add<SettingsMenu>("SettingsMenu").playerPreferencesScript = preferences;
        }

        static void InfoMenu()
        {
            PlayerPreferences preferences = Profile();
            InfoMenu menu = Add<InfoMenu>("InfoMenu");
            menu.playerPreferencesScript = preferences;
            // InfoMenu gets one named blank, bgrnd2, by hand rather than through BlankTextures.
            menu.bgrnd2 = Blank("bgrnd2");
        }

        static void AchievementMenu()
        {
            PlayerPreferences preferences = Profile();
            AchievementMenu menu = Add<AchievementMenu>("AchievementMenu");
            menu.playerPreferencesScript = preferences;
            BlankTextures(menu);
        }

        static void MenueScene()
        {
            Profile();
            // GUIMaker gets only an icon texture; nothing links it to the profile.
            Add<GUIMaker>("GUIMaker").icon = Blank("icon");
        }

        static void SoundSwitch()
        {
            Profile();
            Add<SoundSwitch>("SoundSwitch");
            // Besides the switch, this scene holds a button script and a joltAnim whose zombie and
            // suv fields point at the transforms of two Animation objects.
            Add<button>("button");
            joltAnim jolt = Add<joltAnim>("joltAnim");
            jolt.zombie = Add<Animation>("zombie").transform;
            jolt.suv = Add<Animation>("suv").transform;
        }

        static void StageEnd()
        {
            PlayerPreferences preferences = Profile();
            Add<StageEnd>("StageEnd").playerPreferencesScript = preferences;
        }

        static void StartClickingMenuLocked()
        {
            Profile();
            StartClickingMenuLocked menu = Add<StartClickingMenuLocked>("StartClickingMenuLocked");
            // Six blanks named after their fields are set by hand; unlike StartClickingMenu, this
            // script is given no profile.
            menu.venue = Blank("venue");
            menu.vehicle = Blank("vehicle");
            menu.weapon = Blank("weapon");
            menu.low = Blank("low");
            menu.med = Blank("med");
            menu.high = Blank("high");
        }
    }
}
