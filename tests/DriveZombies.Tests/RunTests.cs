/*
 * Drives whole runs of the game through its host. Start opens Main Scene from LoadingScene with a
 * given profile and three weapons, and Drive then waits out the countdown on an empty road. Each
 * test advances frames with Game.Command and asserts both on the listing it returns and on live
 * scene objects. Car and SetFuel find objects by name, so they need Main Scene loaded. Static
 * state such as PlayerPreferences, GUIMaker and UserPrefs is set after Start and before the first
 * wait, so it is in place before the countdown ends.
 */
using System;
using System.IO;
using DriveZombies.Host;
using UnityEngine;
using Xunit;

namespace DriveZombies.Tests
{
    public class RunTests
    {
        // A run as StartClickingWeaponMenu starts it (AK-47, SMG, 1911 Pistol chosen), with the profile's tutorial
        // done or not; the first listing is the last frame of LoadingScene, with "Main Scene" just built.
        public static string Start(bool tutorialDone, string server = Game.LocalServer)
        {
            // The listing is taken before the profile flag and weapons below are set, so it shows
            // the scene as the fresh start left it. The assignments that follow then replace
            // whatever that start put there.
            string listing = Fresh.Start(Fresh.Data(), "--scene", "LoadingScene", "--server", server);
            PlayerPreferences.isTutorial = tutorialDone;
            // WeaponCollection is replaced rather than appended to, so a test that calls Start
            // twice still holds exactly three weapons.
            StartClickingWeaponMenu.WeaponCollection = new UnityScript.Lang.Array();
            foreach (int weapon in new[] { 3, 2, 1 })
                StartClickingWeaponMenu.WeaponCollection.push(weapon);
            return listing;
        }

        // A run past its countdown on a road that spawns no hurdles.
        public static string Drive()
        {
            Start(true);
            // Cleared after Start and before the 190-frame wait, the same order the speed and tilt
            // tests repeat by hand.
            GUIMaker.numelem1 = 0;
            return Game.Command("wait 190");
        }

        public static Transform Car()
        {
            // Looks the car up by its clone name on each call, so callers always get its current
            // position. With no car in the scene, the transform access fails on null.
            return GameObject.Find("SportsCar(Clone)").transform;
        }

        static void SetFuel(float width)
        {
            // The fuel test reads the tank level off this bar's width, which is under 200 after 45
            // frames of driving. Writing the width therefore sets how much fuel is left; the
            // height stays at 16.
            GUITexture bar = GameObject.Find("FuelBar").guiTexture;
            bar.pixelInset = new Rect(0, 0, width, 16);
        }

        [Fact]
        public void LoadingSceneShowsItsNoteAndOpensTheRun()
        {
            string listing = Start(true);
            Assert.Contains("Label \"Please wait, loading.\"", listing);
            Assert.StartsWith("-- scene Main Scene frame ", listing);
            Assert.Contains(" state Ready\n", listing);
            Assert.Equal("Main Scene", PlayerLoop.sceneName);
        }

        [Fact]
        public void CountdownGoesToNormalOnceTheTutorialIsDoneAndToTutorialOnAFirstRun()
        {
            Start(true);
            // The labels come 60 frames apart: 3 after one frame, 2 at 61, 1 at 121 and GO at 181,
            // and the state is Normal by frame 211.
            Assert.Contains("Label \"3\"", Game.Command("wait 1"));
            Assert.Contains("Label \"2\"", Game.Command("wait 60"));
            Assert.Contains("Label \"1\"", Game.Command("wait 60"));
            Assert.Contains("Label \"GO\"", Game.Command("wait 60"));
            Assert.Contains("state Normal", Game.Command("wait 30"));

            Start(false);
            // Without a finished tutorial, the same countdown ends in Tutorial instead.
            Assert.Contains("state Tutorial", Game.Command("wait 190"));
        }

        [Fact]
        public void TheCarDrivesAtTheVehiclesSpeedWithMilesBestsEngineCameraAndRoad()
        {
            Start(true);
            AudioSource engine = GameObject.Find("SoundManagerCar").audio;
            // The engine pitch sits at 2.5 before the countdown ends, drops under 0.5 once it
            // does, and is back at 2.5 after 480 frames of driving.
            Assert.Equal(2.5f, engine.pitch);
            // Bests are set before the countdown wait, so the BestStats text in its listing shows
            // them.
            PlayerPreferences.bestMiles = 12.5f;
            PlayerPreferences.bestKills = 40;
            GUIMaker.numelem1 = 0;
            string listing = Game.Command("wait 190");
            Assert.Contains("GUIText BestStats: \"Your Best:\\n12.5 Miles\\n40 Kills\"", listing);
            Assert.True(engine.isPlaying && engine.pitch < 0.5f);
            float z = Car().position.z;

            listing = Game.Command("wait 480");
            // At 30 frames a second, 480 frames are 16 seconds, so the car should move 16 times
            // the speed value along z. For a speed of 40 that is 640 units, checked to one decimal
            // place.
            Assert.Equal(z + 480 * (int)UserPrefs.speed / 30f, Car().position.z, 1);
            Assert.Contains("GUIText Miles: \"0   0   0    7\"", listing);
            Assert.Equal(2.5f, engine.pitch);
            Transform camera = GameObject.Find("Main Camera").transform;
            // The camera trails 15 to 25 units behind the car.
            Assert.InRange(Car().position.z - camera.position.z, 15f, 25f);
            Assert.Equal(2000f, GameObject.Find("Road(Clone)").transform.position.z);
        }

        [Fact]
        public void TiltSteersByTheHandlingResponseAndFiveSecondsOffTheRoadEndTheRun()
        {
            Drive();
            float x = Car().position.x;
            Game.Command("tilt 0.5 0");
            Game.Command("wait 29");
            // This is the sideways shift after 29 frames of tilt at the default response. The
            // second run below must move 2.5 times as far.
            float veryLess = Car().position.x - x;
            Assert.True(veryLess > 0);
            // Holds the tilt one frame at a time until the car is past x = 52, so the frame counts
            // below start from a known point.
            while (Car().position.x <= 52)
                Game.Command("wait 1");
            // The run is still Normal after 145 frames and in GameOver by 155. At 30 frames a
            // second, these bracket the five seconds, or 150 frames, off the road.
            Assert.Contains("state Normal", Game.Command("wait 145"));
            Assert.Contains("state GameOver end OutOfRange", Game.Command("wait 10"));

            // A second run with the tutorial done. It reuses x from the first run, so both runs
            // must start the car at the same x.
            Start(true);
            GUIMaker.numelem1 = 0;
            // Set before the countdown wait, so this run starts with the more responsive handling.
            UserPrefs.isResponsive = DriveResponseStatus.more;
            Game.Command("wait 190");
            Game.Command("tilt 0.5 0");
            Game.Command("wait 29");
            Assert.Equal(2.5f * veryLess, Car().position.x - x, 1);
        }

        [Fact]
        public void FuelDrainsSlurpsLowAndAnEmptyTankSlowsTheCarAndEndsTheRun()
        {
            Drive();
            Game.Command("wait 45");
            Assert.True(GameObject.Find("FuelBar").guiTexture.pixelInset.width < 200);
            // A width of 30 leaves little fuel. The slurp sound is silent 40 frames later but
            // playing by 80, the car runs below its set speed by 220, and the run ends out of gas
            // by 320 with the sound stopped.
            SetFuel(30);
            AudioSource slurp = GameObject.Find("FuelCollectSound").audio;
            Game.Command("wait 40");
            Assert.False(slurp.isPlaying);
            Game.Command("wait 40");
            Assert.True(slurp.isPlaying && slurp.clip.name == "slurpingFuelSound");
            Game.Command("wait 140");
            Assert.True(Car().GetComponent<vehicleMovementPC>().carTravelFactor < (int)UserPrefs.speed);
            Assert.Contains("state GameOver end RunOutOfGas", Game.Command("wait 100"));
            Assert.False(slurp.isPlaying);
        }

        [Fact]
        public void PauseStopsTimeUntilResumeGoesBackThroughTheCountdown()
        {
            // The FPS text confirms the 30 frames a second that the frame arithmetic in these
            // tests relies on.
            Assert.Contains("GUIText FPS: \"FPS = 30.00\"", Drive());
            AudioSource music = GameObject.Find("BackroundSoundManager").audio;
            Assert.True(music.isPlaying);
            // Button 0 pauses: the time scale goes to 0 and the music stops. Thirty frames later
            // the car has not moved, and button 0 is now the resume button.
            Assert.Contains("state Pause", Game.Command("click 0"));
            Assert.Equal(0f, Time.timeScale);
            Assert.False(music.isPlaying);
            float z = Car().position.z;
            Assert.Contains("[0] Button \"\" style=resumebtn", Game.Command("wait 30"));
            Assert.Equal(z, Car().position.z);
            // Resuming returns to Ready rather than Normal, so the countdown plays again before
            // the car moves on.
            Assert.Contains("state Ready", Game.Command("click 0"));
            Assert.Contains("state Normal", Game.Command("wait 250"));
            Assert.True(Car().position.z > z);

            // A touch at (40, 40) toggles pause the same way and restores a time scale of 1.
            Assert.Contains("state Pause", Game.Command("touch 40 40"));
            Assert.Equal(0f, Time.timeScale);
            Assert.Contains("state Ready", Game.Command("touch 40 40"));
            Assert.Equal(1f, Time.timeScale);
        }

        [Fact]
        public void EscapeAsksToQuitCancelGoesOnOkAndEscapeAfterGameOverGoHome()
        {
            Drive();
            string listing = Game.Command("key Escape");
            Assert.Contains("state AskQuit", listing);
            Assert.Contains("Label \"Are you sure you want to quit?\"", listing);
            // Button 2 cancels the quit and returns to Ready.
            Assert.Contains("state Ready", Game.Command("click 2"));
            Game.Command("wait 250");
            // These are set so the checks below can show that Escape then OK resets them, with
            // firstTime back to true and isRevived back to false on the way to MainMenu.
            PlayerPreferences.isRevived = true;
            Spawning.firstTime = false;
            Game.Command("key Escape");
            Assert.StartsWith("-- scene MainMenu", Game.Command("click 1"));
            Assert.True(Spawning.firstTime);
            Assert.False(PlayerPreferences.isRevived);

            Drive();
            // A width of 3 empties the tank within one frame. After game over, Escape goes
            // straight to MainMenu with no question.
            SetFuel(3);
            Assert.Contains("state GameOver end RunOutOfGas", Game.Command("wait 1"));
            Assert.StartsWith("-- scene MainMenu", Game.Command("key Escape"));
        }

        [Fact]
        public void At9999MilesTheProfileIsSavedAndLoadingSceneAsksForStageEnd()
        {
            Drive();
            // This is 0.4 short of 9999, and the run leaves for StageEnd within 10 frames.
            GameObject.Find("HUD").GetComponent<HUD>().milesDriven = 9999.4f;
            PlayerPreferences.totalKills = 77;
            Assert.StartsWith("-- scene StageEnd", Game.Command("wait 10"));
            Assert.Equal(GameStatus.StageEnd, GameState.gameState);
            // The saved profile is a tab-separated text file in the persistent data path. Its
            // totalKills line shows the profile was written with the kills set above.
            Assert.Contains("int\ttotalKills\t77", File.ReadAllText(Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt")));
        }
    }
}
