/*
 * Plays the game through host commands such as "wait N" frames, "touch x y" and "click n", and
 * checks spawning, collisions, fuel, shooting, the weapon panel and game over. It reads scene
 * objects, statics and the text listing that each command returns. The helpers take hurdles out of
 * the pools of the car's Spawning component, either placing them on the road in the on-screen list
 * or handing them over bare to be attached to the car. They also read private Spawning fields by
 * reflection. Every test first calls RunTests.Start(true) or RunTests.Drive(), and checks that
 * depend on timing poll with "wait 1" up to a frame cap before asserting.
 */
using System.Collections.Generic;
using System.Reflection;
using DriveZombies.Host;
using UnityEngine;
using Xunit;

namespace DriveZombies.Tests
{
    public class CombatTests
    {
        /// <summary>
        /// Looks the component up on the car on each call instead of keeping it, so a test that
        /// calls RunTests.Drive() again gets the current one by calling this afresh.
        /// </summary>
        public static Spawning Spawning()
        {
            return RunTests.Car().GetComponent<Spawning>();
        }

        // Takes a hurdle out of its pool and puts it on the road at x, `ahead` in front of the car.
        public static Transform Place(UnityScript.Lang.Array pool, float x, float ahead)
        {
            // shift removes the pool's first entry, so each call hands out a different hurdle.
            Hurdle hurdle = (Hurdle)pool.shift();
            // Only x and z change, so the hurdle keeps its own height. z is counted from the car,
            // so the distance to impact does not depend on how far the run has gone.
            hurdle.@object.position = new Vector3(x, hurdle.@object.position.y, RunTests.Car().position.z + ahead);
            // Listing it makes the spawner track it like one it spawned, the same list the first
            // test watches for recycling behind the camera.
            Spawning().screenObjectsList.push(hurdle);
            return hurdle.@object;
        }

        /// <summary>
        /// Unlike Place, leaves the hurdle where it is and off the on-screen list, for zombies
        /// handed straight to the attach methods.
        /// </summary>
        static Transform Pooled(UnityScript.Lang.Array pool)
        {
            return ((Hurdle)pool.shift()).@object;
        }

        static bool Played(string clip)
        {
            // Matches by clip name among the one-shot clips recorded by PlayerLoop, skipping null
            // entries, so any earlier play of the clip within the test also counts.
            foreach (AudioClip played in PlayerLoop.oneShots)
                if (played != null && played.name == clip)
                    return true;
            return false;
        }

        static bool Holds(UnityScript.Lang.Array list, string name)
        {
            // Linear scan comparing each entry's Hurdle name, returning true on the first match.
            for (int i = 0; i < list.length; i++)
                if (((Hurdle)list[i]).name == name)
                    return true;
            return false;
        }

        static bool Shown(string name)
        {
            return GameObject.Find(name).guiTexture.enabled;
        }

        [Fact]
        public void HurdlesAndZombiesSpawnAheadGoBackToTheirPoolsBehindTheCameraAndFuelComesOnItsOwnTiming()
        {
            RunTests.Start(true);
            GUIMaker.CheatMode = true;
            // After 195 frames the spawner has filled the road, so the on-screen count can be
            // checked against numelem1, allowing up to two extra entries.
            Game.Command("wait 195");
            Spawning spawning = Spawning();
            int onScreen = spawning.screenObjectsList.length;
            Assert.InRange(onScreen, GUIMaker.numelem1, GUIMaker.numelem1 + 2);
            bool zombie = false;
            for (int i = 0; i < onScreen; i++)
            {
                Hurdle hurdle = (Hurdle)spawning.screenObjectsList[i];
                // Every listed item must be more than 100 units in front of the car.
                Assert.True(hurdle.@object.position.z > RunTests.Car().position.z + 100);
                zombie |= hurdle.name == "Zombie";
            }
            Assert.True(zombie);
            // Kept so that, once it has passed the camera, the test can check which pool it went
            // back to.
            Hurdle first = (Hurdle)spawning.screenObjectsList[0];

            Game.Command("wait 200");
            float camera = GameObject.Find("Main Camera").transform.position.z;
            Assert.True(first.@object.position.z < camera);
            for (int i = 0; i < spawning.screenObjectsList.length; i++)
                Assert.True(((Hurdle)spawning.screenObjectsList[i]).@object.position.z >= (int)camera);
            // The recycled item is expected last in the coach, zombie or damaged-car pool, which
            // holds only if recycling appends to the end.
            Assert.Contains(first, new[] { spawning.coachPool[spawning.coachPool.length - 1], spawning.zombiesPool[spawning.zombiesPool.length - 1], spawning.damageCarPool[spawning.damageCarPool.length - 1] });
            // No fuel can was placed by the test, so finding one shows that fuel spawned by itself
            // within these frames.
            Assert.True(Holds(spawning.screenObjectsList, "FuelContainer"));
            Assert.Contains("state Normal", Game.Listing());
            // Collecting into a set drops repeated references, so a count of six means the spark
            // pool holds six distinct objects.
            HashSet<Hurdle> sparks = new HashSet<Hurdle>();
            for (int i = 0; i < spawning.sparkPrefabPool.length; i++)
                sparks.Add((Hurdle)spawning.sparkPrefabPool[i]);
            Assert.Equal(6, sparks.Count);

            RunTests.Drive();
            spawning = Spawning();
            // spawnFormation11 must report success when called directly on the new run's spawner.
            Assert.True(spawning.spawnFormation11(RunTests.Car()));
            // lastSpawnItemPosition is private and is read through reflection as a boxed float.
            float next = (float)typeof(Spawning).GetField("lastSpawnItemPosition", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(spawning);
            // The last three listed items, which the formation just added, must lie at or before
            // that recorded position.
            for (int i = 1; i <= 3; i++)
                Assert.True(((Hurdle)spawning.screenObjectsList[spawning.screenObjectsList.length - i]).@object.position.z <= next);
        }

        [Fact]
        public void DifficultyLevelsSetTheNumberOnScreenAndTheSpacingAtEach3000()
        {
            RunTests.Start(true);
            Game.Command("wait 190");
            Spawning spawning = Spawning();
            // vehicleZdiff is overwritten directly to act as the distance driven, so no driving is
            // needed to reach each level.
            FieldInfo distance = typeof(Spawning).GetField("vehicleZdiff", BindingFlags.Instance | BindingFlags.NonPublic);
            // Each row holds a distance, then the expected Level, maxItemsOnScreen and
            // initialSpawnDistance. 2999 gives level 0 with 6 items at spacing 170, and 3000 gives
            // level 1 with 12 at 150. Past 15000 the level and count stay at 5 and 28 while the
            // spacing keeps shrinking: 85 at 20000 and 80 at 22500.
            int[,] levels = { { 2999, 0, 6, 170 }, { 3000, 1, 12, 150 }, { 5999, 1, 12, 150 }, { 6000, 2, 16, 135 }, { 9000, 3, 20, 120 },
                { 12000, 4, 24, 105 }, { 15000, 5, 28, 90 }, { 17999, 5, 28, 90 }, { 20000, 5, 28, 85 }, { 20050, 5, 28, 85 }, { 21000, 5, 28, 85 }, { 22500, 5, 28, 80 } };
            for (int i = 0; i < levels.GetLength(0); i++)
            {
                // The rows run in rising order on one Spawning, so each difficultyCheck starts
                // from the state the previous row left.
                distance.SetValue(spawning, (float)levels[i, 0]);
                spawning.difficultyCheck();
                // Private unboxes each field as int, so these three fields must be declared int.
                Assert.Equal(new[] { levels[i, 1], levels[i, 2], levels[i, 3] }, new[] { Private(spawning, "Level"), Private(spawning, "maxItemsOnScreen"), Private(spawning, "initialSpawnDistance") });
            }
        }

        [Fact]
        public void ASideHitJoltsSparksKnocksThatSidesZombiesOffAndSlowsTheCentreEndsTheRunInFire()
        {
            RunTests.Drive();
            Spawning spawning = Spawning();
            Transform car = RunTests.Car();
            // A zombie hangs on the right front before the hit, so the test can see the side
            // impact knock it off.
            spawning.zombieOnCar.AttachRight(Pooled(spawning.zombiesPool), car);
            float x = car.position.x;
            // The coach sits 11.5 to the right of the car and 25 ahead.
            Place(spawning.coachPool, x + 11.5f, 25);
            // Polls one frame at a time, at most 10, until the metal crash clip has played.
            for (int frames = 0; frames < 10 && !Played("carCrashSoundMetal"); frames++)
                Game.Command("wait 1");
            Assert.True(Played("carCrashSoundMetal"));
            // The spark emitter must be on and placed at x + 3, measured from the car's x before
            // the hit.
            Assert.True(spawning.sparkEffect.@object.particleEmitter.emit && spawning.sparkEffect.@object.position.x == x + 3);
            Assert.Null(spawning.zombieOnCar.rightFront);
            string listing = Game.Command("wait 5");
            Assert.Contains("state Normal", listing);
            Assert.Contains("GUIText ZombieKilled: \"0   0   0    1\"", listing);
            // The jolt tilts the car left, pushes it left of where it started and slows it below
            // the chosen speed.
            Assert.True(car.animation.IsPlaying("left_normal_tilt") && car.position.x < x);
            Assert.True(car.GetComponent<vehicleMovementPC>().carTravelFactor < (int)UserPrefs.speed);

            Game.Command("wait 30");
            // A damaged car placed dead ahead in the car's lane ends the run instead of only
            // jolting it.
            Place(spawning.damageCarPool, car.position.x, 25);
            Assert.Contains("state GameOver end CarCrash", Game.Command("wait 10"));
            Assert.NotNull(GameObject.Find("Fire(Clone)"));
            Assert.True(Played("carCrashSound"));
        }

        [Fact]
        public void DrivingThroughAFuelCanOrAPumpRefillsTheGauge()
        {
            RunTests.Drive();
            Spawning spawning = Spawning();
            GUITexture bar = GameObject.Find("FuelBar").guiTexture;
            // Width 100 is set first so each refill shows as an exact step: 100 to 140 after the
            // can, then 140 to 180 after the pump, 40 each time.
            bar.pixelInset = new Rect(0, 0, 100, 16);
            Transform can = Place(spawning.fuelContainerPool, RunTests.Car().position.x, 20);
            Game.Command("wait 10");
            Assert.Equal(140f, bar.pixelInset.width);
            Assert.True(Played("fuelSound"));
            // The collected can is lifted above the road and given a parent instead of staying
            // where it lay.
            Assert.True(can.position.y > 1 && can.parent != null);

            // The pump comes from its prefab rather than from a pool and is placed 20 ahead of the
            // car.
            Object.Instantiate(spawning.fuelPumpPrefeb, RunTests.Car().position + new Vector3(0, 0, 20), Quaternion.identity);
            Game.Command("wait 10");
            Assert.Equal(180f, bar.pixelInset.width);
        }

        [Fact]
        public void ZombiesAreDrivenOverOrJumpOnTheCarAndEnoughWeightFlipsIt()
        {
            RunTests.Drive();
            Spawning spawning = Spawning();
            Transform car = RunTests.Car();
            // Placed in the car's own lane 40 ahead, so the car runs it down within 10 frames.
            Place(spawning.zombiesPool, car.position.x, 40);
            Assert.Contains("GUIText ZombieKilled: \"0   0   0    1\"", Game.Command("wait 10"));
            Assert.True(Played("driveOverZombie"));
            Assert.Equal(1, PlayerPreferences.driveOverCount);

            spawning.spawnZombies(car);
            // spawnZombies sends zombies at the car; the loop polls up to 150 frames until one
            // lands on the left front.
            for (int frames = 0; frames < 150 && ZombiesOnCar.leftFront == null; frames++)
                Game.Command("wait 1");
            Assert.Equal("Zombie(Clone)", ZombiesOnCar.leftFront.name);
            // The zombie is reparented to a fixed point in the car's hierarchy (child 4, then
            // child 0 twice), so it moves with the car.
            Assert.Equal(car.GetChild(4).GetChild(0).GetChild(0), ZombiesOnCar.leftFront.parent);
            Assert.True(Played("zombieHitOnCar") && car.animation.IsPlaying("jump_impact_right"));

            // The left-front force is set to 35 directly instead of being built up from jolts. The
            // loop then waits up to 160 frames for the left_down animation.
            spawning.zombieOnCar.forceLeftFront = 35;
            for (int frames = 0; frames < 160 && !car.animation.IsPlaying("left_down"); frames++)
                Game.Command("wait 1");
            // The state is still Normal when the flip starts, and game over follows within 45
            // frames.
            Assert.Contains("state Normal", Game.Listing());
            Assert.Contains("state GameOver end ByZombies", Game.Command("wait 45"));
        }

        [Fact]
        public void ATouchFiresAtThatCornersZombieUsingBulletsAndReloadsAnEmptyClip()
        {
            RunTests.Drive();
            Spawning spawning = Spawning();
            Weapons weapons = GameObject.Find("WeaponCounter").GetComponent<Weapons>();
            Transform zombie = Pooled(spawning.zombiesPool);
            spawning.zombieOnCar.AttachLeft(zombie, RunTests.Car());
            // The arrow over the occupied corner blinks, so its visibility now must differ from
            // its visibility 15 frames later.
            bool blink = Shown("ArrowFireLeftTop");
            Game.Command("wait 15");
            Assert.NotEqual(blink, Shown("ArrowFireLeftTop"));
            Assert.False(Shown("ArrowFireLeftBottom") || Shown("ArrowFireRightTop") || Shown("ArrowFireRightBottom"));

            // A touch at 100, 400 fires at the left top corner, whose zombie takes each shot.
            string listing = Game.Command("touch 100 400");
            Assert.Contains("GUIText Bullets: \"39\"", listing);
            // The first hit shifts the zombie's texture offset to -0.1 while it stays on the car,
            // and one bullet of the 40 is spent.
            Assert.Equal(-0.1f, zombie.GetChild(0).renderer.material.mainTextureOffset.x, 3);
            Assert.True(Played("AK47Sound") && ZombiesOnCar.leftFront == zombie);
            // Four more shots make five hits, which kill it. It leaves the car with no parent,
            // plays death, and the clip is down to 35.
            for (int shot = 2; shot <= 5; shot++)
                listing = Game.Command("touch 100 400");
            Assert.Null(ZombiesOnCar.leftFront);
            Assert.Null(zombie.parent);
            Assert.True(zombie.animation.IsPlaying("death"));
            Assert.Contains("GUIText ZombieKilled: \"0   0   0    1\"", listing);
            Assert.Contains("GUIText Bullets: \"35\"", listing);
            Assert.False(Shown("ArrowFireLeftTop"));

            // With one bullet left, this touch ends with a full clip of 40 and 40 spare, and the
            // reload clip plays.
            weapons.currentBullet = 1;
            listing = Game.Command("touch 100 400");
            Assert.Contains("GUIText Bullets: \"40\"\nGUIText Ammo: \"40\"", listing);
            Assert.True(Played("weaponReload"));
            // A touch during the reload spends nothing, and after 30 frames the next touch spends
            // a bullet again.
            Assert.Contains("GUIText Bullets: \"40\"", Game.Command("touch 100 400"));
            Game.Command("wait 30");
            Assert.Contains("GUIText Bullets: \"39\"", Game.Command("touch 100 400"));
        }

        [Fact]
        public void FiringWithEveryWeaponEmptySetsAllGunsEmpty()
        {
            RunTests.Drive();
            Weapons weapons = GameObject.Find("WeaponCounter").GetComponent<Weapons>();
            // Zeroes both the spare ammo and the capacity of every weapon in weaponsArray, so no
            // switch can find a loaded gun.
            for (int i = 0; i < Weapons.weaponsArray.length; i++)
            {
                Weapon weapon = (Weapon)Weapons.weaponsArray[i];
                weapon.totalAmmo = weapon.ammoCapacity = 0;
            }
            weapons.currentBullet = 1;
            weapons.currentAmmo = 0;
            // Three touches with one bullet and nothing spare still leave allGunsEmpty false, and
            // only the fourth sets it.
            for (int shot = 0; shot < 3; shot++)
                Game.Command("touch 100 400");
            Assert.False(PlayerPreferences.allGunsEmpty);
            Game.Command("touch 100 400");
            Assert.True(PlayerPreferences.allGunsEmpty);
        }

        [Fact]
        public void TheWeaponPanelListsTheThreeChosenWeaponsAndPickingOneMakesItCurrent()
        {
            RunTests.Drive();
            // Touching at 750, 30 opens the weapon panel and pauses time with timeScale 0.
            string listing = Game.Command("touch 750 30");
            Assert.Contains("state SwitchWeapon", listing);
            Assert.Equal(0f, Time.timeScale);
            Assert.Contains("Label \"AK-47\"\nLabel \"Ammo Remaining: 120 / 120\"", listing);
            Assert.Contains("Label \"SMG\"\nLabel \"Ammo Remaining: 200 / 200\"", listing);
            // Each entry shows a button, an image, a name and the ammo remaining; the pistol is
            // entry 2 with image weaponImg0.
            Assert.Contains("[2] Button \"\" style=buttonStyle\nLabel texture=weaponImg0\nLabel \"1911 Pistol\"\nLabel \"Ammo Remaining: 150 / 150\"", listing);
            Assert.Equal("weapon2", GameObject.Find("WeaponCounter").guiTexture.texture.name);

            listing = Game.Command("click 1");
            Assert.Contains("state Resume", listing);
            Assert.Equal(1f, Time.timeScale);
            // Picking the SMG resumes at timeScale 1 and splits its 200 rounds into 20 in the clip
            // and 180 spare.
            Assert.Contains("GUIText Bullets: \"20\"\nGUIText Ammo: \"180\"", listing);
            Assert.Equal("SMG", Weapons.CurrentSelectedWeapon);
            Assert.Equal("weapon1", GameObject.Find("WeaponCounter").guiTexture.texture.name);
            float z = RunTests.Car().position.z;
            Game.Command("wait 10");
            // The car advances speed / 30 per frame, so at speed 90 ten frames move it 30 units,
            // compared to one decimal place.
            Assert.Equal(z + 10 * (int)UserPrefs.speed / 30f, RunTests.Car().position.z, 1);
        }

        [Fact]
        public void AtGameOverTheCarStopsZombiesFallFuelBarsHideSoundsStopAndTheAfterLosingDialogShows()
        {
            RunTests.Drive();
            Spawning spawning = Spawning();
            Transform car = RunTests.Car();
            Transform zombie = Pooled(spawning.zombiesPool);
            spawning.zombieOnCar.AttachRight(zombie, car);
            // The 30 frames run first so the car sound is playing before game over, letting the
            // last check see it stop.
            Game.Command("wait 30");
            Assert.True(GameObject.Find("SoundManagerCar").audio.isPlaying);
            // A bar only 3 wide empties within 2 frames and ends the run as out of gas.
            GameObject.Find("FuelBar").guiTexture.pixelInset = new Rect(0, 0, 3, 16);
            string listing = Game.Command("wait 2");
            Assert.Contains("state GameOver end RunOutOfGas", listing);
            Assert.Contains("Label \"Almost there...go for the record!\"", listing);
            float z = car.position.z;
            Game.Command("wait 20");
            // Twenty frames later the car has not moved at all.
            Assert.Equal(z, car.position.z);
            Assert.False(zombie.GetChild(0).renderer.enabled || Shown("ArrowFireRightTop"));
            // The attached zombie is hidden, its arrow is off and the right-front force is back to
            // 0.
            Assert.Equal(0, spawning.zombieOnCar.forceRightFront);
            Assert.False(Shown("FuelBar") || Shown("FuelGrayBar") || Shown("FuelBG"));
            Assert.False(GameObject.Find("SoundManagerCar").audio.isPlaying || GameObject.Find("SoundManager").audio.isPlaying);
        }

        [Fact]
        public void ASideHitKnocksOffAZombieAtOnceAFemaleAtTheSecondAndAFatZombieAtTheThird()
        {
            RunTests.Drive();
            Spawning spawning = Spawning();
            Transform car = RunTests.Car();
            foreach (UnityScript.Lang.Array pool in new[] { spawning.zombiesPool, spawning.femaleZombiesPool, spawning.fatZombiesPool })
            {
                spawning.zombieOnCar.AttachLeft(Pooled(pool), car);
                int hits = 1;
                // A return of 4 counts as a hit the zombie survives, and any other value ends the
                // loop, so hits includes the hit that knocked it off.
                while (spawning.zombieOnCar.hitLeftSideZombies(10, 10, 3) == 4)
                    hits++;
                Assert.Equal(pool == spawning.zombiesPool ? 1 : (pool == spawning.femaleZombiesPool ? 2 : 3), hits);
                spawning.reUseZombiesKnockedOff(5);
            }
        }

        [Fact]
        public void TheCarFlipsWhenTheZombiesForceOnOneSideReaches40()
        {
            RunTests.Drive();
            Spawning spawning = Spawning();
            Transform car = RunTests.Car();
            spawning.zombieOnCar.AttachLeft(Pooled(spawning.fatZombiesPool), car);
            // With the fat zombie on, each jolt adds 10 to the left-front force: 10, 20, 30.
            for (int jolt = 1; jolt <= 3; jolt++)
            {
                spawning.applyJolt();
                Assert.Equal(10 * jolt, spawning.zombieOnCar.forceLeftFront);
            }
            // At 30 the car is in its high left tilt, yet the run goes on through the next 45
            // frames.
            Assert.True(car.animation.IsPlaying("left_high_tilt"));
            Assert.Contains("state Normal", Game.Command("wait 45"));
            // The fourth jolt brings the force to 40, which starts the left_down flip, and game
            // over follows.
            spawning.applyJolt();
            Assert.True(car.animation.IsPlaying("left_down"));
            Assert.Contains("state GameOver end ByZombies", Game.Command("wait 45"));
        }

        /// <summary>
        /// Reads a private instance field of Spawning and unboxes it to int. A field of another
        /// type throws InvalidCastException, and a wrong name makes GetField return null, which
        /// fails with NullReferenceException.
        /// </summary>
        public static int Private(Spawning spawning, string name)
        {
            return (int)typeof(Spawning).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(spawning);
        }
    }
}
