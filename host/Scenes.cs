/*
 * Holds the helpers that every scene builder uses, plus the MainMenu builder. Register fills
 * PlayerLoop's table through the three partial Register methods. Profile adds the
 * PlayerPreferences object, and Add, Blank and Blanks make named objects and blank textures.
 */
using System;
using UnityEngine;

namespace DriveZombies.Host
{
    // The scene table: each scene that Application.LoadLevel names, built in code with the objects its scripts find.
    public static partial class Scenes
    {
        static string startScene;

        public static void Register(string firstScene)
        {
            startScene = firstScene;
            PlayerLoop.Register("MainMenu", MainMenu);
            RegisterMenus();
            RegisterShops();
            RegisterRun();
        }

        static partial void RegisterMenus();
        static partial void RegisterShops();
        static partial void RegisterRun();

        // Every scene holds the profile; MainMenu and the first scene also load it (UserPrefs after PlayerPreferences).
        static PlayerPreferences Profile()
        {
            GameObject profile = new GameObject("PlayerPreferences");
            PlayerPreferences preferences = profile.AddComponent<PlayerPreferences>();
            // startScene is cleared by the first Profile call. Started with --scene StageEnd,
            // StageEnd adds UserPrefs the first time only, while MainMenu adds it on every visit.
            if (PlayerLoop.sceneName == "MainMenu" || startScene != null)
                profile.AddComponent<UserPrefs>().playerPreferencesScript = preferences;
            startScene = null;
            return preferences;
        }

        static T Add<T>(string name) where T : Component
        {
            return new GameObject(name).AddComponent<T>();
        }

        static Texture2D Blank(string name)
        {
            return new Texture2D(64, 64) { name = name };
        }

        static Texture2D[] Blanks(string name, int count)
        {
            Texture2D[] textures = new Texture2D[count];
            for (int i = 0; i < count; i++)
                textures[i] = Blank(name + i);
            return textures;
        }

        static void MainMenu()
        {
            Profile();
            Add<MainMenu>("MainMenu");
        }
    }
}
