/*
 * Builds the two scenes of a run in code. LoadingScene holds only the profile and a LoadingScene
 * script. Main Scene builds, in order, the sound objects, the HUD textures and texts, the weapon
 * and tutorial widgets and the dialogs, then the zombie, hurdle, fuel and effect templates, and
 * last the camera with its seven vehicles. The templates are made once per build, and every
 * vehicle's Spawning gets the same references, so all seven vehicles share one set. Inside
 * MainScene the templates and the Weapons object must exist before the vehicle loop wires them in.
 */
using System.Reflection;
using UnityEngine;

namespace DriveZombies.Host
{
    // The run: LoadingScene, then "Main Scene" with the HUD, the dialogs, the sound managers, the camera that brings in
    // the chosen vehicle, the road tiles, and the hurdles and zombies that the vehicle's Spawning pools.
    public static partial class Scenes
    {
        /// <summary>
        /// Adds both run scenes to the table that Scenes.Register fills; Register calls this after
        /// the menus and the shops.
        /// </summary>
        static partial void RegisterRun()
        {
            PlayerLoop.Register("LoadingScene", LoadingScene);
            PlayerLoop.Register("Main Scene", MainScene);
        }

        static void LoadingScene()
        {
            // As in every builder except AppCircleMenu, the profile object is made before anything
            // else in the scene.
            Profile();
            Add<LoadingScene>("LoadingScene");
        }

        static void MainScene()
        {
            Profile();
            // The SoundManager script sits on the same object as its AudioSource.
            SoundManager sounds = Add<AudioSource>("SoundManager").gameObject.AddComponent<SoundManager>();
            // Reflection fills every public AudioClip field of SoundManager with a blank clip
            // named after that field, so a new clip field gets filled without a change here;
            // fields of other types stay unset.
            foreach (FieldInfo field in typeof(SoundManager).GetFields())
                if (field.FieldType == typeof(AudioClip))
                    field.SetValue(sounds, Clip(field.Name));
            // The engine sound is a looping source with the clip "engine", on the object that also
            // carries SoundManagerCar.
            AudioSource engine = Add<AudioSource>("SoundManagerCar");
            engine.clip = Clip("engine");
            engine.loop = true;
            engine.gameObject.AddComponent<SoundManagerCar>();
            Add<AudioSource>("FuelCollectSound").gameObject.AddComponent<FuelCollectSound>().slurpingFuelSound = Clip("slurpingFuelSound");
            // The music loops on the source itself, while the start-up clip goes to the script's
            // startUpSound field and not to the source.
            AudioSource music = Add<AudioSource>("BackroundSoundManager");
            music.clip = Clip("music");
            music.loop = true;
            music.gameObject.AddComponent<BackroundSoundManager>().startUpSound = Clip("startUpSound");
            Add<GUIText>("FPS").gameObject.AddComponent<FPS>();

            // The kill counter and the miles meter are textures, each with a named child
            // (ZombieKilled, Miles) that carries the GUIText.
            Child(Add<GUITexture>("ZombieKillCount").gameObject, "ZombieKilled").AddComponent<GUIText>();
            Child(Add<GUITexture>("MilesMeter").gameObject, "Miles").AddComponent<GUIText>();
            Add<GUIText>("BestStats");
            Add<GUITexture>("Arrow Down");
            // Fuel insets all start at the origin: a 200 by 16 bar, a gray bar that starts 0 wide,
            // and a 210 by 20 backing.
            Add<GUITexture>("FuelBar").pixelInset = new Rect(0, 0, 200, 16);
            Add<GUITexture>("FuelGrayBar").pixelInset = new Rect(0, 0, 0, 16);
            Add<GUITexture>("FuelBG").pixelInset = new Rect(0, 0, 210, 20);
            Add<GUITexture>("Pause");
            // Resume starts disabled while Pause stays enabled.
            Add<GUITexture>("Resume").enabled = false;
            Add<PauseResume>("PauseResume");
            foreach (string arrow in new[] { "ArrowFireLeftTop", "ArrowFireLeftBottom", "ArrowFireRightTop", "ArrowFireRightBottom", "FirePointArrow" })
                Add<GUITexture>(arrow).enabled = false;
            // These two marker objects get names but no components.
            new GameObject("ObstclePointArrow");
            new GameObject("ObstclePointCross");

            // This one Weapons object serves the HUD and, through the vehicle loop below, every
            // vehicle's zombieOnCar.weaponsScript.
            Weapons weapons = Add<Weapons>("WeaponCounter");
            weapons.gameObject.AddComponent<GUITexture>();
            // Blanks gives eight textures each, named weapon0 to weapon7 here and weaponImg0 to
            // weaponImg7 for SwitchWeapon.
            weapons.gameObject.AddComponent<weaponTextureChange>().weapon = Blanks("weapon", 8);
            // bulletCount and ammoCount point at the GUITexts on the child objects Bullets and
            // Ammo.
            weapons.bulletCount = Child(weapons.gameObject, "Bullets").AddComponent<GUIText>();
            weapons.ammoCount = Child(weapons.gameObject, "Ammo").AddComponent<GUIText>();
            Child(weapons.gameObject, "SwitchWeapon").AddComponent<SwitchWeapon>().weaponImg = Blanks("weaponImg", 8);

            // The tutorial gets eight step images, TutorialStep0 to TutorialStep7.
            TutorialTransaction tutorial = Add<GUITexture>("TutorialTransaction").gameObject.AddComponent<TutorialTransaction>();
            tutorial.TutorialStepImage = Blanks("TutorialStep", 8);
            Add<GUIText>("TutorialInstruction").gameObject.AddComponent<TutorialInstruction>();

            Add<HUD>("HUD");
            Add<CountDown>("Count Down");
            Add<QuitConfirmationDialog>("QuitConfirmationDialog");
            // BlankTextures gives each public Texture field of AfterLosingMenu a blank named after
            // that field.
            BlankTextures(Add<AfterLosingMenu>("AfterLosingDialog"));

            // These templates are built once and shared by every vehicle: three kinds of zombie,
            // three hurdles, the signs, the fuel items and the effects.
            Transform zombie = Zombie("Zombie");
            Transform femaleZombie = Zombie("femaleZombie");
            Transform fatZombie = Zombie("fatzombie");
            // Coach has a half width of 9 and a length of 30, so its side walls sit at x = ±9 and
            // its front bar sits at z = -15, 16 wide.
            Transform coach = Obstacle("Coach", 9, 30);
            Transform damageCar = Obstacle("DamageCar", 4, 12);
            Transform van = Obstacle("truck_st", 5, 20);
            Transform signBoard = PlayerLoop.Prefab(new GameObject("SignBoard"));
            Transform billBoard = PlayerLoop.Prefab(new GameObject("Billboard"));
            // The fuel container holds only a 4 by 6 by 4 collider on its own object, while the
            // pump keeps its 8 by 10 by 8 collider on the child Pump.
            Collider fuelContainer = Add<Collider>("FinalFuelContainer");
            fuelContainer.size = new Vector3(4, 6, 4);
            GameObject fuelPump = new GameObject("FuelPump");
            Child(fuelPump, "Pump").AddComponent<Collider>().size = new Vector3(8, 10, 8);
            GameObject blood = new GameObject("ZombieBlood");
            Child(blood, "Blood").AddComponent<ParticleEmitter>();
            // Spark and fire are objects holding a bare ParticleEmitter each, turned into
            // templates.
            Transform spark = PlayerLoop.Prefab(Add<ParticleEmitter>("Spark").gameObject);
            Transform fire = PlayerLoop.Prefab(Add<ParticleEmitter>("Fire").gameObject);
            // The container, the pump and the blood go through PlayerLoop.Prefab after their parts
            // are attached; the returned Transforms are dropped, and the loop below reads each
            // object's own transform instead.
            PlayerLoop.Prefab(fuelContainer.gameObject);
            PlayerLoop.Prefab(fuelPump);
            PlayerLoop.Prefab(blood);

            // SmoothFollow on the Main Camera holds all seven vehicle templates; the camera starts
            // 15 up and 28 along z.
            SmoothFollow follow = Add<Camera>("Main Camera").gameObject.AddComponent<SmoothFollow>();
            follow.transform.position = new Vector3(0, 15, 28);
            follow.JeepPrefab = Vehicle("Jeep");
            follow.SportsCarPrefab = Vehicle("SportsCar");
            follow.Formula1Prefab = Vehicle("Formula1");
            follow.PickupPrefab = Vehicle("Pickup");
            follow.SportyTruckPrefab = Vehicle("SportyTruck");
            follow.AmericanClassicPrefab = Vehicle("AmericanClassic");
            follow.PoliceCarPrefab = Vehicle("PoliceCar");
            // Vehicle always adds Spawning, so GetComponent finds it on each of the seven, and
            // every one gets the same shared templates.
            foreach (Transform vehicle in new[] { follow.JeepPrefab, follow.SportsCarPrefab, follow.Formula1Prefab, follow.PickupPrefab, follow.SportyTruckPrefab, follow.AmericanClassicPrefab, follow.PoliceCarPrefab })
            {
                Spawning spawning = vehicle.GetComponent<Spawning>();
                spawning.zombiePrefeb = zombie;
                spawning.femaleZombiePrefeb = femaleZombie;
                spawning.fatZombiePrefeb = fatZombie;
                spawning.coachPrefeb = coach;
                spawning.damageCarPrefeb = damageCar;
                spawning.vanPrefeb = van;
                spawning.signBoardsPrefeb = signBoard;
                spawning.billBoardPrefeb = billBoard;
                spawning.fuelContainerPrefeb = fuelContainer.transform;
                spawning.fuelPumpPrefeb = fuelPump.transform;
                spawning.sparkPrefab = spark;
                spawning.firePrefab = fire;
                // zombieOnCar is reached through Spawning; its blood and weapons links are set
                // here because they are objects of this scene, while Vehicle set its offsets and
                // its gunfire link.
                spawning.zombieOnCar.zombieBloodPrefeb = blood.transform;
                spawning.zombieOnCar.weaponsScript = weapons;
            }
            // The road tile is a Renderer-only object turned into the template for PlaneSpawning
            // on the camera.
            follow.gameObject.AddComponent<PlaneSpawning>().planePrefeb = PlayerLoop.Prefab(Add<Renderer>("Road").gameObject);
        }

        /// <summary>
        /// A blank clip known only by its name; no sound data is loaded.
        /// </summary>
        static AudioClip Clip(string name)
        {
            return new AudioClip { name = name };
        }

        /// <summary>
        /// Returns the child so that calls chain: Child(Child(a, "b"), "c") builds the path a/b/c.
        /// </summary>
        static GameObject Child(GameObject parent, string name)
        {
            GameObject child = new GameObject(name);
            child.transform.parent = parent.transform;
            return child;
        }

        // A zombie: its animation and the health bar over its head.
        static Transform Zombie(string name)
        {
            // The Animation goes on the root, and the health bar Renderer goes on a child named
            // HealthBar.
            GameObject zombie = new GameObject(name);
            zombie.AddComponent<Animation>();
            Child(zombie, "HealthBar").AddComponent<Renderer>();
            return PlayerLoop.Prefab(zombie);
        }

        // A hurdle on the road, long along z: its two sides and its front end are the colliders the car can hit.
        static Transform Obstacle(string name, float halfWidth, float length)
        {
            GameObject obstacle = new GameObject(name);
            Collider left = Child(obstacle, "SideLeft").AddComponent<Collider>();
            left.center = new Vector3(-halfWidth, 2, 0);
            left.size = new Vector3(2, 10, length);
            Collider right = Child(obstacle, "SideRight").AddComponent<Collider>();
            right.center = new Vector3(halfWidth, 2, 0);
            right.size = new Vector3(2, 10, length);
            // The front bar sits at the -z end of the sides and spans 2*halfWidth-2, so it meets
            // the sides' inner faces. For DamageCar, with half width 4, the sides reach in to x =
            // ±3 and the bar is 6 wide.
            Collider center = Child(obstacle, "Center").AddComponent<Collider>();
            center.center = new Vector3(0, 2, -length / 2);
            center.size = new Vector3(2 * halfWidth - 2, 10, 2);
            return PlayerLoop.Prefab(obstacle);
        }

        // A vehicle: the four muzzle flashes, the body the zombies ride on (child 4, two levels down), the wheels,
        // and the scripts that drive it, pool its hurdles and fire its guns.
        static Transform Vehicle(string name)
        {
            GameObject vehicle = new GameObject(name);
            vehicle.AddComponent<Animation>();
            // A 6 by 4 by 10 body collider sits on the root.
            vehicle.AddComponent<Collider>().size = new Vector3(6, 4, 10);
            vehicleMovementPC movement = vehicle.AddComponent<vehicleMovementPC>();
            // The four muzzles are added first, so Body becomes child 4 and Wheels child 5; adding
            // any child before Body moves those indexes.
            foreach (string muzzle in new[] { "_LeftFront", "_LeftBack", "_RightFront", "_RightBack" })
                Child(vehicle, muzzle).AddComponent<Renderer>();
            Child(Child(Child(vehicle, "Body"), "Model"), "Chassis");
            GameObject wheels = Child(vehicle, "Wheels");
            foreach (string wheel in new[] { "WheelLeftFront", "WheelLeftBack", "WheelRightFront", "WheelRightBack" })
                Child(wheels, wheel).AddComponent<WheelRotation>();
            Spawning spawning = vehicle.AddComponent<Spawning>();
            spawning.vehicleMovementPCScript = movement;
            spawning.sparkEffect = new Hurdle(string.Empty, null);
            // The ride offsets for zombies on the car are the same for every vehicle.
            spawning.zombieOnCar.zombieOnCarX = 2.5f;
            spawning.zombieOnCar.zombieOnCarFrontY = -2.5f;
            spawning.zombieOnCar.zombieOnCarRearY = -1.5f;
            spawning.zombieOnCar.zombieOnCarZ = 2f;
            // Gunfire and Spawning point at each other: through gunfire.spawnScript one way and
            // zombieOnCar.gunFireScript the other.
            Gunfire gunfire = vehicle.AddComponent<Gunfire>();
            gunfire.spawnScript = spawning;
            spawning.zombieOnCar.gunFireScript = gunfire;
            return PlayerLoop.Prefab(vehicle);
        }
    }
}
