/*
 * Drives the menu scenes on a new profile each time. Fresh.Data makes an empty folder, and
 * Fresh.Start resets the game's static fields and starts on that folder, either at the main menu
 * or at the scene given with --scene. Tests then click numbered controls, type into fields or
 * press keys. They read PlayerLoop.sceneName, the returned listing and the preference statics. A
 * test that starts twice on one folder checks what was saved, since the second start resets every
 * static field first.
 */
using System;
using System.IO;
using DriveZombies.Host;
using UnityEngine;
using Xunit;

namespace DriveZombies.Tests
{
    public class MenuTests
    {

        [Fact]
        public void TheNameChangedInSettingsIsStillThereAfterARestart()
        {
            string data = Fresh.Data();
            // With no --scene argument the game opens on the main menu.
            Assert.StartsWith("-- scene MainMenu ", Fresh.Start(data));
            Game.Command("click 5");
            Assert.Equal("SettingsMenu", PlayerLoop.sceneName);
            Game.Command("click 1");
            // The listing shows field 1 holding the typed name.
            Assert.Contains("[1] TextField \"Zed\"", Game.Command("type 1 Zed"));
            Game.Command("click 2");
            Game.Command("click 0");
            Assert.Equal("MainMenu", PlayerLoop.sceneName);

            // This second start resets the statics, so Zed can only come from the profile saved in
            // the folder.
            Assert.StartsWith("-- scene MainMenu ", Fresh.Start(data));
            Assert.Equal("Zed", PlayerPreferences.userName);
            Assert.Contains("Label \"Zed\"", Game.Command("click 5"));
        }

        [Fact]
        public void MainMenuOpensEachMenuAndItsLogoOrEscapeReturns()
        {
            Fresh.Start(Fresh.Data());
            string[] menus = { "AchievementMenu", "SettingsMenu", "InfoMenu" };
            // Buttons 4, 5 and 6 open the three menus in order. Each menu is opened twice so that
            // both the logo click and Escape are tried.
            for (int i = 0; i < menus.Length; i++)
                foreach (string back in new[] { "click 0", "key Escape" })
                {
                    Game.Command("click " + (4 + i));
                    Assert.Equal(menus[i], PlayerLoop.sceneName);
                    Game.Command(back);
                    Assert.Equal("MainMenu", PlayerLoop.sceneName);
                }

            // Escape also leaves the locked start menu for the main menu.
            Fresh.Start(Fresh.Data(), "--scene", "StartClickingMenuLocked");
            Game.Command("key Escape");
            Assert.Equal("MainMenu", PlayerLoop.sceneName);
        }

        [Fact]
        public void SettingsSetVolumeSoundBloodHandlingAndReplayTutorial()
        {
            string listing = Fresh.Start(Fresh.Data(), "--scene", "SettingsMenu");
            // A new profile is not offered Replay Tutorial.
            Assert.DoesNotContain("Replay Tutorial", listing);
            // The volume field takes 7.5 as typed.
            Game.Command("type 2 7.5");
            Assert.Equal(7.5f, PlayerPreferences.sound);
            // Turning sound off also sets the volume to 0.
            Game.Command("click 3");
            Assert.False(UserPrefs.isSound);
            Assert.Equal(0f, PlayerPreferences.sound);
            Game.Command("click 4");
            Assert.False(UserPrefs.isBlood);
            Game.Command("click 5");
            Assert.Equal(DriveResponseStatus.less, UserPrefs.isResponsive);
            // Choosing the more responsive option unticks the Default toggle at index 6.
            Assert.Contains("[6] Toggle \" Default\" off", Game.Command("click 7"));
            Assert.Equal(DriveResponseStatus.more, UserPrefs.isResponsive);

            // Unlocking the first achievement makes Replay Tutorial appear after one frame.
            // Clicking it sets the tutorial back to step 1 and clears isTutorial.
            PlayerPreferences.ACH1Lock = false;
            Assert.Contains("Replay Tutorial", Game.Command("wait 1"));
            Assert.True(PlayerPreferences.isTutorial);
            Game.Command("click 8");
            Assert.Equal(1, PlayerPreferences.tutorialStep);
            Assert.False(PlayerPreferences.isTutorial);
        }

        [Fact]
        public void InfoLikesLogTheAddressTheyOpen()
        {
            Fresh.Start(Fresh.Data(), "--scene", "InfoMenu");
            // Each like button logs the page it opens, captured from console output, and sets its
            // own flag.
            Assert.Contains("log: open URL http://www.facebook.com/examplegamepage", Fresh.Logged("click 1"));
            Assert.True(PlayerPreferences.fbLike);
            Assert.Contains("log: open URL https://twitter.com/example_game", Fresh.Logged("click 2"));
            Assert.True(PlayerPreferences.twLike);
        }

        [Fact]
        public void AchievementsShowTheProfilesLocksAndProgress()
        {
            string data = Fresh.Data();
            string listing = Fresh.Start(data, "--scene", "AchievementMenu");
            // A new profile has none of the 24 achievements done and shows the tutorial
            // achievement with its gray icon, the one whose name ends in bw.
            Assert.Contains("YOU'VE COMPLETED 0 OF 24 ACHIEVEMENTS.", listing);
            Assert.Contains("Label texture=icon11bw\nLabel \"License to Kill\"\nLabel \"Completing Tutorial\"\nLabel \"5 Coins Not Earned Yet\"", listing);
            PlayerPreferences.ACH1Lock = false;
            // The unlock is set in memory and saved, then read back by a new start on the same
            // folder.
            PlayerPreferences.doneAchievements = 1;
            PlayerPreferences.updateProgress();
            PlayerPreferences.Save();

            listing = Fresh.Start(data, "--scene", "AchievementMenu");
            Assert.Contains("YOU'VE COMPLETED 1 OF 24 ACHIEVEMENTS.", listing);
            // One of 24 is about 4.17 percent, shown as 4.
            Assert.Contains("Label \" 4 %\"", listing);
            Assert.Contains("Label texture=icon11\nLabel \"License to Kill\"\nLabel \"Completing Tutorial\"\nLabel \"5 Coins Earned\"", listing);
            // The other achievements keep their gray icons.
            Assert.Contains("Label texture=icon9abw", listing);
        }

        [Fact]
        public void DeveloperScreensChangeTheirStaticsAndLoadTheirScenes()
        {
            Fresh.Start(Fresh.Data(), "--scene", "Menue_Scene");
            // Typing 5 into field 0 sets fuelContainerLvl_0.
            Assert.Contains("[0] TextField \"5\"", Game.Command("type 0 5"));
            Assert.Equal(5, GUIMaker.fuelContainerLvl_0);
            // A blank entry and a non-numeric entry come before the check that fuelContainerLvl_1
            // is 2.
            Game.Command("type 1 ");
            Game.Command("type 2 x");
            Assert.Contains("[10] Button \"PLAY\"", Game.Command("type 8 12"));
            Assert.Equal(2, GUIMaker.fuelContainerLvl_1);
            Assert.Equal(12, GUIMaker.fuelContainerPositionX);
            // PLAY at index 10 loads the main scene.
            Game.Command("click 10");
            Assert.Equal("Main Scene", PlayerLoop.sceneName);

            Fresh.Start(Fresh.Data(), "--scene", "SoundSwitch");
            Assert.True(GameObject.Find("zombie").GetComponent<Animation>().IsPlaying("jolt"));
            // Button 1 turns the car sound off and button 0 turns off the other three sounds.
            // After that, Settings at index 3 returns to the developer screen.
            Game.Command("click 1");
            Assert.False(SoundSwitch.carSound);
            Assert.Contains("[3] Button \"Settings\"", Game.Command("click 0"));
            Assert.False(SoundSwitch.otherSounds || SoundSwitch.gunFireSound || SoundSwitch.tyreScreechSound);
            Game.Command("click 3");
            Assert.Equal("Menue_Scene", PlayerLoop.sceneName);
        }

        [Fact]
        public void StageEndCongratulatesThePlayerAndNextReturnsToMainMenu()
        {
            string listing = Fresh.Start(Fresh.Data(), "--scene", "StageEnd");
            // A new profile's name is Guest.
            Assert.Contains("Label \"Congratulations Guest\\n\\tStage Cleared\"", listing);
            // Set by hand because the scene was opened directly, and Next must put it back to
            // Ready on the way to the main menu.
            GameState.gameState = GameStatus.StageEnd;
            Game.Command("click 0");
            Assert.Equal("MainMenu", PlayerLoop.sceneName);
            Assert.Equal(GameStatus.Ready, GameState.gameState);
        }

        [Fact]
        public void LockedStartMenusBackButtonOpensStartClickingMenu()
        {
            Fresh.Start(Fresh.Data(), "--scene", "StartClickingMenuLocked");
            Game.Command("click 2");
            Assert.Equal("StartClickingMenu", PlayerLoop.sceneName);
        }
    }
}
