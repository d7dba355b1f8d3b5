/*
 * Plays the first-run tutorial step by step, running frames until the game reaches each expected
 * state. It also checks that a finished tutorial is skipped until settings turn it back on. Until
 * polls a condition one frame at a time, Shown waits for a step to be ready and checks its panel
 * and saved step, and Move places the hurdles a step spawned where the car will meet them.
 */
using System;
using System.IO;
using DriveZombies.Host;
using UnityEngine;
using Xunit;

namespace DriveZombies.Tests
{
    public class TutorialTests
    {
        static void Until(Func<bool> done)
        {
            // Gives up after 600 frames, which is 20 seconds at 30 a second. The final assert then
            // fails with the condition still false.
            for (int frames = 0; frames < 600 && !done(); frames++)
                Game.Command("wait 1");
            Assert.True(done());
        }

        static string Saved()
        {
            return File.ReadAllText(Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt"));
        }

        // Runs until the step's picture has slid in (the step before it saved) and it waits for its action.
        static string Shown(int step)
        {
            // Movement 2 is the panel at rest waiting for the step's action, and the action moves
            // it to 3.
            Until(() => PlayerPreferences.tutorialStep == step && TutorialTransaction.movement == 2);
            string listing = Game.Command("wait 1");
            GUITexture panel = GameObject.Find("TutorialTransaction").guiTexture;
            // Each step shows the picture numbered one below it, so step 1 shows TutorialStep0.
            Assert.Equal("TutorialStep" + (step - 1), panel.texture.name);
            Assert.Equal(-panel.pixelInset.height, panel.pixelInset.y);
            Assert.Contains("int\ttutorialStep\t" + step + "\n", Saved());
            return listing;
        }

        // Puts the hurdles of that name that the step spawned on the road `ahead` of the car, at x.
        static void Move(Spawning spawning, string name, float x, float ahead)
        {
            for (int i = 0; i < spawning.screenObjectsList.length; i++)
            {
                Hurdle hurdle = (Hurdle)spawning.screenObjectsList[i];
                if (hurdle.name == name)
                    hurdle.@object.position = new Vector3(x, hurdle.@object.position.y, RunTests.Car().position.z + ahead + 3 * i);
            }
        }

        [Fact]
        public void OnAFirstRunEachOfTheEightStepsWaitsForItsActionThenTheRunGoesOnNormally()
        {
            RunTests.Start(false);
            Assert.Contains("GUIText TutorialInstruction: \"Tilt Left/Right to Steer.\"", Shown(1));
            // Tilting and then levelling is the step's action, which the next check sees as
            // movement 3.
            Game.Command("tilt 0.8 0.2");
            Game.Command("tilt 0 0.2");
            Assert.Equal(3, TutorialTransaction.movement);

            Shown(2);
            Until(() => TutorialTransaction.movement == 3);
            Transform zombie = ZombiesOnCar.leftFront;
            Assert.Equal("Zombie(Clone)", zombie.name);

            Shown(3);
            Until(() => !vehicleMovementPC.isCollision);
            // Shoots with up to ten touches once the car is clear of its collision, stopping as
            // soon as the step counts the kill.
            for (int shot = 0; shot < 10 && TutorialTransaction.movement == 2; shot++)
                Game.Command("touch 100 400");
            Assert.Equal(3, TutorialTransaction.movement);
            Assert.True(zombie.animation.IsPlaying("death"));

            Shown(4);
            // A touch at (750, 30) opens the weapon switch, and button 1 there returns to the
            // tutorial with step 4 done.
            Assert.Contains("state SwitchWeapon", Game.Command("touch 750 30"));
            Assert.Contains("state Tutorial", Game.Command("click 1"));
            Assert.Equal(3, TutorialTransaction.movement);

            Shown(5);
            Spawning spawning = RunTests.Car().GetComponent<Spawning>();
            int coaches = spawning.coachPool.length;
            // Waits for a zombie to board and one coach to leave the pool, then puts that coach
            // 12.5 units to the car's left and 20 ahead. The step ends once the zombie is gone.
            Until(() => spawning.zombieOnCar.zombieAttachedStepFive && spawning.coachPool.length < coaches);
            Game.Command("wait 5");
            Assert.Equal(coaches - 1, spawning.coachPool.length);
            Move(spawning, "coach", RunTests.Car().position.x - 12.5f, 20);
            Until(() => TutorialTransaction.movement == 3);
            Assert.Null(ZombiesOnCar.leftFront);

            Shown(6);
            // Step 6 keeps the next coach over 200 units ahead, and the game stays in Tutorial
            // through it.
            Assert.True(spawning.coachTPos > RunTests.Car().position.z + 200);
            Until(() => TutorialTransaction.movement == 3);
            Assert.Equal(GameStatus.Tutorial, GameState.gameState);

            Shown(7);
            Until(() => spawning.fuelTPos > RunTests.Car().position.z);
            // Once the fuel spawn point is past the car, the container is moved straight into the
            // car's path, 30 units ahead.
            Move(spawning, "FuelContainer", RunTests.Car().position.x, 30);
            Until(() => TutorialTransaction.movement == 3);

            Assert.Contains("[1] Button \"\" style=yesBtnStyle", Shown(8));
            // Answering yes ends the tutorial. The flag is saved, and in the next 300 frames the
            // run gains over 200 units and shows nonzero miles.
            Game.Command("click 1");
            Until(() => GameState.gameState == GameStatus.Normal);
            Assert.True(PlayerPreferences.isTutorial);
            Assert.Contains("bool\tisTutorial\tTrue", Saved());
            float z = RunTests.Car().position.z;
            string listing = Game.Command("wait 300");
            Assert.Contains("state Normal", listing);
            Assert.DoesNotContain("GUIText Miles: \"0   0   0    0\"", listing);
            Assert.True(RunTests.Car().position.z > z + 200);
        }

        [Fact]
        public void AFinishedTutorialIsNotShownAgainUntilSettingsReplayIt()
        {
            RunTests.Start(false);
            // Jumping to step 8 skips the rest, and finishing it marks the profile done for the
            // restart below.
            PlayerPreferences.tutorialStep = 8;
            Until(() => TutorialTransaction.movement == 2);
            Game.Command("click 1");
            Until(() => GameState.gameState == GameStatus.Normal);

            string data = Application.persistentDataPath;
            // Restarting on the same data folder keeps that profile, and the three clicks lead
            // from the menu into a run.
            Fresh.Start(data);
            Game.Command("click 0");
            Game.Command("click 7");
            Game.Command("click 7");
            Assert.Contains("state Normal", Game.Command("wait 190"));
            Assert.Contains("GUIText TutorialInstruction: \"\"", Game.Command("wait 60"));
            Assert.Equal(0f, GameObject.Find("TutorialTransaction").guiTexture.pixelInset.y);

            // ACH1Lock is cleared before the first frame, and button 8 turns its toggle on. A new
            // run then starts the tutorial again at step 1.
            Fresh.Start(data, "--scene", "SettingsMenu");
            PlayerPreferences.ACH1Lock = false;
            Game.Command("wait 1");
            Assert.Contains("[8] Toggle \" \" on", Game.Command("click 8"));
            Game.Command("key Escape");
            Game.Command("click 0");
            Game.Command("click 7");
            Game.Command("click 7");
            Assert.Contains("state Tutorial", Game.Command("wait 190"));
            Assert.Contains("GUIText TutorialInstruction: \"Tilt Left/Right to Steer.\"", Shown(1));
        }
    }
}
