/*
 * Places, recycles and reacts to the obstacles, zombies and fuel items on the road ahead of the
 * car, and tracks fuel and difficulty by distance along z. Start fills fixed pools of pre-made
 * objects wrapped in Hurdle records. Each frame PlaceHurdles measures distance, places fuel,
 * raises the tier and asks Spawnner for a group, which moves pooled items into screenObjectsList.
 * clearScreenElements sends items that fall behind the camera back to their pools by name.
 * LateUpdate lets a near zombie jump on, OnTriggerEnter handles scrapes, crashes and refuels, and
 * applyJolt runs on a timer. gameOverCar saves the values that Start restores after a revive.
 */
using UnityEngine;

[System.Serializable]
public class Spawning : MonoBehaviour
{
	public PlayerPreferences playerPreferencesScript;
	/// <summary>
	/// Receives carTravelFactor changes from fuel use, scrapes and game over, and
	/// applyJoltAnimation calls when zombies land on the car or jolt it.
	/// </summary>
	public vehicleMovementPC vehicleMovementPCScript;
	public GUIMaker GUIScript;
	/// <summary>
	/// HUD used for fuel consumption amounts, refills and zombie kill counts; Start looks it up by
	/// the object name "HUD" when the inspector leaves it empty.
	/// </summary>
	public HUD screenHUD;
	/// <summary>
	/// Instantiated at the car for a centre crash and, when fuel remains, at game over; it is never
	/// pooled.
	/// </summary>
	public Transform firePrefab;
	/// <summary>
	/// Each pool holds idle Hurdle records of one kind. Start fills it with unshift, spawners take
	/// from the front with shift, and clearScreenElements appends returned items at the back, so
	/// the item that has been idle longest is used next.
	/// </summary>
	public UnityScript.Lang.Array coachPool;
	public Transform coachPrefeb;
	public UnityScript.Lang.Array zombiesPool;
	public Transform zombiePrefeb;
	public UnityScript.Lang.Array femaleZombiesPool;
	public Transform femaleZombiePrefeb;
	public UnityScript.Lang.Array fatZombiesPool;
	public Transform fatZombiePrefeb;
	public UnityScript.Lang.Array signBoardsPool;
	public Transform signBoardsPrefeb;
	public UnityScript.Lang.Array damageCarPool;
	public Transform damageCarPrefeb;
	public UnityScript.Lang.Array fuelContainerPool;
	public Transform fuelContainerPrefeb;
	public UnityScript.Lang.Array fuelPumpPool;
	public Transform fuelPumpPrefeb;
	/// <summary>
	/// Spark emitters are pooled as well: OnTriggerEnter borrows the front one for every collision
	/// and appends it back at the end of the same call.
	/// </summary>
	public Transform sparkPrefab;
	public UnityScript.Lang.Array sparkPrefabPool;
	public UnityScript.Lang.Array billBoardPool;
	public Transform billBoardPrefeb;
	public UnityScript.Lang.Array vanPool;
	public Transform vanPrefeb;
	/// <summary>
	/// Every hurdle currently placed on the road, in the order spawned. Spawners normally place
	/// each group at or beyond lastSpawnItemPosition and push its items nearest first, so earlier
	/// entries lie nearer the car; clearScreenElements relies on this to stop at the first entry
	/// still ahead of the camera. ZombieMovement removes zombies that land on the car.
	/// </summary>
	public UnityScript.Lang.Array screenObjectsList;
	/// <summary>
	/// Set to 1 after gameOverCar runs, so Update calls it only once while the state stays
	/// GameOver.
	/// </summary>
	public int GameOver;
	/// <summary>
	/// Set when a SideLeft scrape drops the engine pitch; while it is true, Update raises the pitch
	/// ten times faster (0.05 instead of 0.005 per frame) and clears it once the pitch reaches
	/// tempCarSoundPitch. Static, so it is shared by every instance; Start resets it.
	/// </summary>
	[System.NonSerialized]
	public static bool onHit;
	/// <summary>
	/// Target engine pitch, read in Start from the SoundManagerCar audio while the game is Ready
	/// with sound on; Update ramps the pitch back up to it after every drop.
	/// </summary>
	public float tempCarSoundPitch;
	public float hurdleHitAngle;
	/// <summary>
	/// Cap on the length of screenObjectsList checked by spawnChecker. It is set per tier in
	/// difficultyCheck, restored after a revive, and set to 0 by gameOverCar to stop spawning. Fuel
	/// items ignore it because spawnFuelContainerOrPump does not call spawnChecker.
	/// </summary>
	private int maxItemsOnScreen;
	/// <summary>
	/// Z of the farthest item placed so far. Most spawners put their first item
	/// initialSpawnDistance beyond it and then move it to their last item, so groups form a chain
	/// ahead of the car.
	/// </summary>
	private float lastSpawnItemPosition;
	/// <summary>
	/// Car z sampled in PlaceHurdles or in the tutorial branch of Update; ZombieMovement compares
	/// zombie z against it.
	/// </summary>
	private float vehicleZ;
	/// <summary>
	/// Car z on the first Normal or Resume frame; all run distances are measured from here.
	/// </summary>
	private float vehicleZatStart;
	/// <summary>
	/// Distance driven since vehicleZatStart, plus the saved distance after a revive; it drives the
	/// tiers, fuel spawning and fuel burn.
	/// </summary>
	private float vehicleZdiff;
	private int milesCovered;
	/// <summary>
	/// Integer value of UserPrefs.speed read in Start, used as the divisor for milesCovered.
	/// </summary>
	private int vehicleTravelFactor;
	/// <summary>
	/// This run's distance without the revive offset; gameOverCar stores it for the next revive.
	/// </summary>
	public float vehicleZRevive;
	/// <summary>
	/// Current difficulty tier, 0 to 5, passed to Spawnner to choose which formations can appear.
	/// </summary>
	private int Level;
	/// <summary>
	/// Guard that lets each tier's branch in difficultyCheck run once. It holds the tier whose
	/// setup is still pending, advancing 0, 1, 2 ... 5 and wrapping back to 0 when tier 5 is set.
	/// </summary>
	private int LevelCheck;
	private int MaxLevel;
	/// <summary>
	/// Gap added after lastSpawnItemPosition before the next group. It is loaded per tier from
	/// GUIMaker and, past 18000 units, cut by 5 at a time until it is no longer above 65.
	/// </summary>
	private int initialSpawnDistance;
	/// <summary>
	/// Index of the 2500-unit band in which initialSpawnDistance was last cut, so each band cuts it
	/// at most once.
	/// </summary>
	private int distanceCutInterval;
	/// <summary>
	/// Pool sizes set in the constructor. Start instantiates exactly this many objects per kind and
	/// the pools never grow, so a formation needing more idle items than remain returns false.
	/// </summary>
	private int zombiePoolSize;
	private int femaleZombiePoolSize;
	private int fatZombiePoolSize;
	private int coachPoolSize;
	private int signboardPoolSize;
	private int damageCarPoolSize;
	private int billBoardPoolSize;
	private int fuelContainerPoolSize;
	private int sparkPrefabPoolSize;
	private int fuelPumpPoolSize;
	private int vanPoolSize;
	/// <summary>
	/// Delay and repeat interval, in seconds, for the InvokeRepeating of applyJolt set up in Main.
	/// </summary>
	private int applyJoltFirstTime;
	private int applyJoltRepeatAfter;
	/// <summary>
	/// Side that applyJolt shakes next; it flips after each jolt that has force and switches when
	/// the chosen side has no riders.
	/// </summary>
	public bool joltLeft;
	public GUIMaker GUIMakerscript;
	/// <summary>
	/// Height at which every zombie is parked and placed.
	/// </summary>
	public float zombieYaxis;
	/// <summary>
	/// True when the first playing frame was in the tutorial, so the first Normal frame does not
	/// drop the engine pitch a second time.
	/// </summary>
	public bool fromTutorial;
	[System.NonSerialized]
	public static bool gameOver;
	/// <summary>
	/// Z of the last zombie, coach and fuel can spawned by the tutorial; Update waits until the car
	/// is a set distance past each before spawning the next.
	/// </summary>
	public float zombieTPos;
	public float coachTPos;
	public float fuelTPos;
	public GameObject soundMangerObject;
	public GameObject fuelCollectSound;
	public GameObject soundMangerCarObject;
	/// <summary>
	/// Tutorial markers. Start parks both at z -1000, spawncoach moves one beside the coach in
	/// tutorial steps 5 and 6, and ObstclePointArrow makes them blink.
	/// </summary>
	public GameObject obstclePointArrow;
	public GameObject obstclePointCross;
	/// <summary>
	/// Fuel bar textures, enabled in Start and disabled in gameOverCar.
	/// </summary>
	public GameObject FuelGrayBar;
	public GameObject FuelGuageBar;
	/// <summary>
	/// Set by the first fuel container pickup; after that animateFuelContainer moves any attached
	/// container every frame.
	/// </summary>
	public bool isCollide;
	/// <summary>
	/// Per-tier value from GUIMaker from which avgFuelTime is computed.
	/// </summary>
	public int fuelLevel;
	/// <summary>
	/// Distance into the current fuel window at which the next fuel group spawns; a window lasts
	/// six times this. Computed as 3000 / fuelLevel / 6 with integer division: fuelLevel 5 gives
	/// 600 / 6 = 100, fuelLevel 7 gives 428 / 6 = 71.
	/// </summary>
	public float avgFuelTime;
	/// <summary>
	/// vehicleZdiff at which the current fuel window began.
	/// </summary>
	public float disCoverd;
	/// <summary>
	/// Distance driven in the current fuel window.
	/// </summary>
	public float fuelTime;
	/// <summary>
	/// True while the current window still owes a fuel spawn; any fuel spawner that succeeds clears
	/// it.
	/// </summary>
	public bool isFuelContainer;
	/// <summary>
	/// Fuel amount shared with other scripts. It starts at the floored tank capacity, falls in
	/// fuelGuageMeter and rises on pickups, clamped to that capacity.
	/// </summary>
	[System.NonSerialized]
	public static float fuelGuage;
	/// <summary>
	/// vehicleZdiff at the last fuel deduction; fuelConsumed is the distance driven since then.
	/// </summary>
	public float distCoverInFuel;
	public float fuelConsumed;
	/// <summary>
	/// Up to two collected containers can be animated at once; a pickup while both slots are busy
	/// is not attached to the car.
	/// </summary>
	public Transform fuelAnimateTransfrom;
	public Transform fuelAnimateTransfromTwo;
	/// <summary>
	/// Spark most recently borrowed by OnTriggerEnter; Update stops its emission while the game is
	/// paused or Ready.
	/// </summary>
	public Hurdle sparkEffect;
	/// <summary>
	/// Scrape debounce. The car z at the first scrape of a series is stored, later scrapes within
	/// 10 units do not knock zombies off again, and Update clears the flag once the car is more
	/// than 10 past the stored z.
	/// </summary>
	public bool istriggerRight;
	public int distTrvlAftrTriggerRight;
	public bool istriggerLeft;
	public int distTrvlAftrTriggerLeft;
	public float lastFuelContainerPosition;
	/// <summary>
	/// Holds the four rider slots read in applyJolt and reUseZombiesKnockedOff; leftFront is
	/// reached through the ZombiesOnCar type, the other three through this instance.
	/// </summary>
	public ZombiesOnCar zombieOnCar;
	/// <summary>
	/// Sets pool sizes, jolt timings and zombie height before Start runs; Start reads the sizes to
	/// decide how many objects of each kind to instantiate.
	/// </summary>
	public Spawning() : base()
	{
		this.MaxLevel = 3;
		this.zombiePoolSize = 4;
		this.femaleZombiePoolSize = 4;
		this.fatZombiePoolSize = 4;
		this.coachPoolSize = 4;
		this.signboardPoolSize = 2;
		this.damageCarPoolSize = 4;
		this.billBoardPoolSize = 2;
		this.fuelContainerPoolSize = 6;
		this.sparkPrefabPoolSize = 6;
		this.vanPoolSize = 2;
		this.applyJoltFirstTime = 2;
		this.applyJoltRepeatAfter = 5;
		this.zombieYaxis = 1.75f;
		this.zombieOnCar = new ZombiesOnCar();
	}
	/// <summary>
	/// Static with an initialiser, so Start never resets it; Update uses it for one-off setup on
	/// the first tutorial frame or the first Normal or Resume frame.
	/// </summary>
	[System.NonSerialized]
	public static bool firstTime = true;
	/// <summary>
	/// Resets run state, instantiates every pool, finds scene objects by name and, after a revive,
	/// restores the tier saved by gameOverCar. Pooled objects are parked at z between 0 and -80,
	/// spaced 10 apart in x, until a spawner moves them.
	/// </summary>
	public virtual void Start()
	{
		this.isCollide = false;
		this.fromTutorial = false;
		this.disCoverd = 0;
		// Update treats a timeScale of 0 like a pause, so play starts with time running.
		Time.timeScale = 1;
		this.soundMangerObject = GameObject.Find("SoundManager");
		this.fuelCollectSound = GameObject.Find("FuelCollectSound");
		this.fuelLevel = GUIMaker.fuelContainerLvl_0;
		// The capacity is floored so the gauge starts at a whole number; the refill clamps in
		// OnTriggerEnter floor it the same way.
		Spawning.fuelGuage = Mathf.FloorToInt(GUIMaker.fuelTankCapacity);
		// Both operands are int, so this is integer division; a fuelLevel of 0 here or in
		// difficultyCheck throws DivideByZeroException.
		this.avgFuelTime = 3000 / this.fuelLevel / 6;
		this.distCoverInFuel = 0;
		this.fuelConsumed = 0;
		this.isFuelContainer = true;
		this.soundMangerCarObject = GameObject.Find("SoundManagerCar");
		this.GameOver = 0;
		Spawning.onHit = false;
		this.lastFuelContainerPosition = 0;
		// The first group can be no nearer than 150 ahead of the car; the first Normal or Resume
		// frame moves this mark to 200 ahead.
		this.lastSpawnItemPosition = this.transform.position.z + 150;
		this.coachPool = new UnityScript.Lang.Array();
		this.zombiesPool = new UnityScript.Lang.Array();
		this.femaleZombiesPool = new UnityScript.Lang.Array();
		this.fatZombiesPool = new UnityScript.Lang.Array();
		this.signBoardsPool = new UnityScript.Lang.Array();
		this.damageCarPool = new UnityScript.Lang.Array();
		this.billBoardPool = new UnityScript.Lang.Array();
		this.fuelContainerPool = new UnityScript.Lang.Array();
		this.sparkPrefabPool = new UnityScript.Lang.Array();
		this.fuelPumpPool = new UnityScript.Lang.Array();
		this.vanPool = new UnityScript.Lang.Array();
		this.screenObjectsList = new UnityScript.Lang.Array();
		this.vehicleZatStart = 0;
		this.vehicleTravelFactor = (int)UserPrefs.speed;
		this.joltLeft = false;
		// Each zombie is created with toggleHealthBar(false) and a Posture animation, then wrapped
		// in a Hurdle whose name string is the key clearScreenElements uses to return it to the
		// right pool.
		for (int i = 0; i < this.zombiePoolSize; i++)
		{
			Transform zombieTransform = Instantiate(this.zombiePrefeb, new Vector3(10 * i, this.zombieYaxis, 0), Quaternion.identity) as Transform;
			Hurdle zombie = new Hurdle("Zombie", zombieTransform);
			this.zombieOnCar.toggleHealthBar(false, zombie.@object);
			zombie.@object.animation.Play("Posture");
			this.zombiesPool.unshift(zombie);
		}
		for (int i = 0; i < this.femaleZombiePoolSize; i++)
		{
			Transform zombieTransform = Instantiate(this.femaleZombiePrefeb, new Vector3(10 * i, this.zombieYaxis, -10), Quaternion.identity) as Transform;
			Hurdle zombie = new Hurdle("femaleZombie", zombieTransform);
			this.zombieOnCar.toggleHealthBar(false, zombie.@object);
			zombie.@object.animation.Play("Posture");
			this.femaleZombiesPool.unshift(zombie);
		}
		for (int i = 0; i < this.fatZombiePoolSize; i++)
		{
			Transform zombieTransform = Instantiate(this.fatZombiePrefeb, new Vector3(10 * i, this.zombieYaxis, -20), Quaternion.identity) as Transform;
			Hurdle zombie = new Hurdle("fatzombie", zombieTransform);
			this.zombieOnCar.toggleHealthBar(false, zombie.@object);
			zombie.@object.animation.Play("Posture");
			this.fatZombiesPool.unshift(zombie);
		}
		// Coaches, signboards, damage cars, billboards, containers and vans get a fixed start
		// rotation; clearScreenElements reapplies the same rotation for coaches, damage cars and
		// vans before pooling them again.
		for (int i = 0; i < this.coachPoolSize; i++)
		{
			Transform coachTransform = Instantiate(this.coachPrefeb, new Vector3(10 * i, 0, -30), Quaternion.identity) as Transform;
			coachTransform.Rotate(new Vector3(270, 90, 0));
			Hurdle coach = new Hurdle("coach", coachTransform);
			this.coachPool.unshift(coach);
		}
		for (int i = 0; i < this.signboardPoolSize; i++)
		{
			Transform signBoardTransform = Instantiate(this.signBoardsPrefeb, new Vector3(10 * i, 0, -40), Quaternion.identity) as Transform;
			signBoardTransform.Rotate(new Vector3(270, 180, 0));
			Hurdle signBoard = new Hurdle("SignBoard", signBoardTransform);
			this.signBoardsPool.unshift(signBoard);
		}
		for (int i = 0; i < this.damageCarPoolSize; i++)
		{
			Transform damageCarTransform = Instantiate(this.damageCarPrefeb, new Vector3(10 * i, 3, -50), Quaternion.identity) as Transform;
			damageCarTransform.Rotate(new Vector3(270, 0, 0));
			Hurdle damageCar = new Hurdle("DamageCar", damageCarTransform);
			this.damageCarPool.unshift(damageCar);
		}
		for (int i = 0; i < this.billBoardPoolSize; i++)
		{
			Transform billBoardTransform = Instantiate(this.billBoardPrefeb, new Vector3(10 * i, 3, -60), Quaternion.identity) as Transform;
			billBoardTransform.Rotate(new Vector3(270, 180, 0));
			Hurdle billBoard = new Hurdle("Billboard", billBoardTransform);
			this.billBoardPool.unshift(billBoard);
		}
		for (int i = 0; i < this.fuelContainerPoolSize; i++)
		{
			Transform containerTransform = Instantiate(this.fuelContainerPrefeb, new Vector3(10 * i, 1, -80), Quaternion.identity) as Transform;
			containerTransform.Rotate(new Vector3(270, 120, 0));
			Hurdle container = new Hurdle("FuelContainer", containerTransform);
			this.fuelContainerPool.unshift(container);
		}
		// Sparks start with emission off; OnTriggerEnter switches one on per collision and
		// disableSparkEmitter switches off those behind the camera.
		for (int i = 0; i < this.sparkPrefabPoolSize; i++)
		{
			Transform sparkTransform = Instantiate(this.sparkPrefab, new Vector3(10 * i, 1, -80), Quaternion.identity) as Transform;
			sparkTransform.Rotate(new Vector3(0, 270, 0));
			sparkTransform.particleEmitter.emit = false;
			Hurdle spark = new Hurdle("Spark", sparkTransform);
			this.sparkPrefabPool.unshift(spark);
		}
		for (int i = 0; i < this.fuelPumpPoolSize; i++)
		{
			Transform pumpTransform = Instantiate(this.fuelPumpPrefeb, new Vector3(10 * i, 1, -80), Quaternion.identity) as Transform;
			pumpTransform.Rotate(new Vector3(0, 180, 0));
			Hurdle pump = new Hurdle("FuelPump", pumpTransform);
			this.fuelPumpPool.unshift(pump);
		}
		for (int i = 0; i < this.vanPoolSize; i++)
		{
			Transform vanTransform = Instantiate(this.vanPrefeb, new Vector3(10 * i, 3, -70), Quaternion.identity) as Transform;
			vanTransform.Rotate(new Vector3(270, 90, 0));
			Hurdle van = new Hurdle("Van", vanTransform);
			this.vanPool.unshift(van);
		}
		// The HUD is only looked up when the inspector left the field empty; if no HUD object
		// exists the field stays null.
		if (this.screenHUD == null)
		{
			GameObject hudObject = GameObject.Find("HUD");
			if (hudObject != null)
			{
				this.screenHUD = hudObject.GetComponent(typeof(HUD)) as HUD;
			}
		}
		// Captured only with sound on and the game Ready; otherwise tempCarSoundPitch keeps
		// whatever value it already has.
		if (UserPrefs.isSound && GameState.gameState == GameStatus.Ready)
		{
			GameObject carSoundObject = GameObject.Find("SoundManagerCar");
			this.tempCarSoundPitch = carSoundObject.audio.pitch;
		}
		// Both tutorial markers are moved to z -1000, far behind every spawn point, so they stay
		// out of view until spawncoach places one.
		this.obstclePointArrow = GameObject.Find("ObstclePointArrow");
		Vector3 arrowPosition = this.obstclePointArrow.transform.position;
		arrowPosition.z = -1000;
		this.obstclePointArrow.transform.position = arrowPosition;
		this.obstclePointCross = GameObject.Find("ObstclePointCross");
		Vector3 crossPosition = this.obstclePointCross.transform.position;
		crossPosition.z = -1000;
		this.obstclePointCross.transform.position = crossPosition;
		this.FuelGrayBar = GameObject.Find("FuelGrayBar");
		this.FuelGuageBar = GameObject.Find("FuelBG");
		this.FuelGrayBar.guiTexture.enabled = true;
		this.FuelGuageBar.guiTexture.enabled = true;
		// Clears the scrape debounce so the first scrape of this run always knocks zombies off.
		this.istriggerRight = false;
		this.distTrvlAftrTriggerRight = 0;
		this.istriggerLeft = false;
		this.distTrvlAftrTriggerLeft = 0;
		// gameOverCar saved LevelCheck as the next tier's pending value; stepping it back by one
		// makes difficultyCheck run the current tier's branch again and reload its GUIMaker
		// values. Example: saved Level 2 and LevelCheck 3 become LevelCheck 2, so the 6000-9000
		// branch fires again. Tier 5 saved its wrap value 0, so it becomes 5 instead of -1.
		if (PlayerPreferences.isRevived)
		{
			this.LevelCheck = PlayerPreferences.difficultyLvlBfRevive;
			this.Level = PlayerPreferences.levelBfRevive;
			if (this.Level == 5 && this.LevelCheck == 0)
			{
				this.LevelCheck = 5;
			}
			else
			{
				this.LevelCheck--;
			}
			this.maxItemsOnScreen = PlayerPreferences.maxItemsOnScreenBfRevive;
		}
	}
	/// <summary>
	/// Returns hurdles that are behind the main camera to their pools. It reads the list from the
	/// front and stops at the first item still at or ahead of the camera, so each call costs about
	/// as much as the number of items released rather than the length of the list.
	/// </summary>
	public virtual void clearScreenElements()
	{
		// The camera z is truncated to int, so an item counts as behind only when its z is below
		// that whole number.
		int cameraZ = (int)GameObject.Find("Main Camera").transform.position.z;
		Hurdle hurdle = null;
		for (int index = 0; index < this.screenObjectsList.length; index++)
		{
			hurdle = this.screenObjectsList[index] as Hurdle;
			if (hurdle.@object.position.z < cameraZ)
			{
				// Zombie records carry the state that ZombieMovement checks for OnCar after Jump;
				// setting Idle means a reused zombie starts again from Idle.
				if (hurdle.name == "Zombie")
				{
					hurdle.state = HurdleState.Idle;
					this.zombiesPool.push(hurdle);
				}
				else if (hurdle.name == "femaleZombie")
				{
					hurdle.state = HurdleState.Idle;
					this.femaleZombiesPool.push(hurdle);
				}
				else if (hurdle.name == "fatzombie")
				{
					hurdle.state = HurdleState.Idle;
					this.fatZombiesPool.push(hurdle);
				}
				else if (hurdle.name == "coach")
				{
					// Side scrapes in OnTriggerEnter tilt coaches about z by 6 degrees; clearing
					// the rotation and reapplying the Start rotation undoes any tilt before reuse.
					hurdle.@object.rotation = Quaternion.identity;
					hurdle.@object.Rotate(new Vector3(270, 90, 0));
					this.coachPool.push(hurdle);
				}
				else if (hurdle.name == "SignBoard")
				{
					this.signBoardsPool.push(hurdle);
				}
				else if (hurdle.name == "DamageCar")
				{
					// Damage cars are tilted by 15 degrees on a scrape, so they get the same reset
					// to their Start rotation (270, 0, 0).
					hurdle.@object.rotation = Quaternion.identity;
					hurdle.@object.Rotate(new Vector3(270, 0, 0));
					this.damageCarPool.push(hurdle);
				}
				else if (hurdle.name == "Billboard")
				{
					this.billBoardPool.push(hurdle);
				}
				else if (hurdle.name == "Van")
				{
					// Vans return to their Start rotation (270, 90, 0) in the same way.
					hurdle.@object.rotation = Quaternion.identity;
					hurdle.@object.Rotate(new Vector3(270, 90, 0));
					this.vanPool.push(hurdle);
				}
				else if (hurdle.name == "FuelContainer")
				{
					this.fuelContainerPool.push(hurdle);
				}
				else if (hurdle.name == "FuelPump")
				{
					this.fuelPumpPool.push(hurdle);
				}
				else if (hurdle.name == "Spark")
				{
					this.sparkPrefabPool.push(hurdle);
				}
				else
				{
					// An item with any other name is neither pooled nor removed here; the scan
					// just moves on to the next index.
					continue;
				}
				// While index is 0 the handled item is the front of the list, so shift drops it
				// and index-- brings the next pass back to index 0.
				this.screenObjectsList.shift();
				index--;
			}
			else
			{
				// The first item still at or ahead of the camera ends the scan, since items after
				// it were placed farther along.
				break;
			}
		}
	}
	/// <summary>
	/// Turns off emission on pooled sparks whose z is behind the main camera and moves each such
	/// spark from its slot to the end of the spark pool; OnTriggerEnter borrows sparks from the
	/// front.
	/// </summary>
	public virtual void disableSparkEmitter()
	{
		int cameraZ = (int)GameObject.Find("Main Camera").transform.position.z;
		Hurdle spark = null;
		for (int index = 0; index < this.sparkPrefabPool.length; index++)
		{
			spark = this.sparkPrefabPool[index] as Hurdle;
			if (spark.@object.transform.position.z < cameraZ)
			{
				spark.@object.particleEmitter.emit = false;
				this.sparkPrefabPool.push(spark);
				this.sparkPrefabPool.RemoveAt(index);
			}
		}
	}
	/// <summary>
	/// Raises the tier as vehicleZdiff crosses each 3000-unit mark. A branch needs both its
	/// distance band and LevelCheck equal to its tier, so it runs once and hands over by setting
	/// LevelCheck to the next tier. Example: at 4500 with LevelCheck 1, tier 1 loads
	/// fuelContainerLvl_1, numelem2 and distance_lvl_2 and sets LevelCheck 2; later calls in that
	/// band change nothing until 6000.
	/// </summary>
	public virtual void difficultyCheck()
	{
		if (this.vehicleZdiff >= 0 && this.vehicleZdiff < 3000 && this.LevelCheck == 0)
		{
			this.fuelLevel = GUIMaker.fuelContainerLvl_0;
			this.avgFuelTime = 3000 / this.fuelLevel / 6;
			this.Level = 0;
			this.LevelCheck = 1;
			this.maxItemsOnScreen = GUIMaker.numelem1;
			this.initialSpawnDistance = GUIMaker.distance_lvl_1;
		}
		else
		{
			if (this.vehicleZdiff >= 3000 && this.vehicleZdiff < 6000 && this.LevelCheck == 1)
			{
				this.fuelLevel = GUIMaker.fuelContainerLvl_1;
				this.avgFuelTime = 3000 / this.fuelLevel / 6;
				this.Level = 1;
				this.LevelCheck = 2;
				this.maxItemsOnScreen = GUIMaker.numelem2;
				this.initialSpawnDistance = GUIMaker.distance_lvl_2;
			}
			else
			{
				if (this.vehicleZdiff >= 6000 && this.vehicleZdiff < 9000 && this.LevelCheck == 2)
				{
					this.fuelLevel = GUIMaker.fuelContainerLvl_2;
					this.avgFuelTime = 3000 / this.fuelLevel / 6;
					this.Level = 2;
					this.LevelCheck = 3;
					this.maxItemsOnScreen = GUIMaker.numelem3;
					this.initialSpawnDistance = GUIMaker.distance_lvl_3;
				}
				else
				{
					if (this.vehicleZdiff >= 9000 && this.vehicleZdiff < 12000 && this.LevelCheck == 3)
					{
						this.fuelLevel = GUIMaker.fuelContainerLvl_3;
						this.avgFuelTime = 3000 / this.fuelLevel / 6;
						this.Level = 3;
						this.LevelCheck = 4;
						this.maxItemsOnScreen = GUIMaker.numelem4;
						this.initialSpawnDistance = GUIMaker.distance_lvl_4;
					}
					else
					{
						if (this.vehicleZdiff >= 12000 && this.vehicleZdiff < 15000 && this.LevelCheck == 4)
						{
							this.fuelLevel = GUIMaker.fuelContainerLvl_4;
							this.avgFuelTime = 3000 / this.fuelLevel / 6;
							this.Level = 4;
							this.LevelCheck = 5;
							this.maxItemsOnScreen = GUIMaker.numelem5;
							this.initialSpawnDistance = GUIMaker.distance_lvl_5;
						}
						else
						{
							if (this.vehicleZdiff >= 15000 && this.vehicleZdiff < 18000 && this.LevelCheck == 5)
							{
								this.fuelLevel = GUIMaker.fuelContainerLvl_5;
								this.avgFuelTime = 3000 / this.fuelLevel / 6;
								this.Level = 5;
								// Tier 5 wraps LevelCheck to 0; from then on only the 18000+
								// branch can match, and it needs no LevelCheck, so Level stays 5.
								this.LevelCheck = 0;
								this.maxItemsOnScreen = GUIMaker.numelem6;
								this.initialSpawnDistance = GUIMaker.distance_lvl_6;
							}
							else
							{
								// Beyond 18000 the fuel setting is reloaded on every call, and the
								// spawn gap drops by 5 once per 2500-unit band, only within the
								// first 100 units of the band and only while it is above 65.
								// Example: at 20050, 20050 % 2500 is 50 and 20050 / 2500 floors to
								// 8; if distanceCutInterval is not 8, the gap drops by 5 and 8 is
								// stored so the rest of the band skips the cut.
								if (this.vehicleZdiff >= 18000)
								{
									this.fuelLevel = GUIMaker.fuelContainerLvl_6;
									this.avgFuelTime = 3000 / this.fuelLevel / 6;
									if (Mathf.FloorToInt(this.vehicleZdiff % 2500) < 100 && this.initialSpawnDistance > 65 && this.distanceCutInterval != Mathf.FloorToInt(this.vehicleZdiff / 2500))
									{
										this.initialSpawnDistance -= 5;
										this.distanceCutInterval = Mathf.FloorToInt(this.vehicleZdiff / 2500);
									}
								}
							}
						}
					}
				}
			}
		}
	}
	/// <summary>
	/// True while fewer hurdles are placed than the tier allows. The check is made before a group
	/// is added, so a multi-item group can take the list past the cap.
	/// </summary>
	public virtual bool spawnChecker()
	{
		return this.screenObjectsList.length < this.maxItemsOnScreen;
	}
	/// <summary>
	/// Per-frame driver. While paused, asking to quit, Ready or with time stopped it only silences
	/// the current spark; otherwise it runs the tutorial or normal spawning flow, the one-time
	/// game-over handling, engine pitch recovery, the fuel pickup animation, spark cleanup and the
	/// scrape debounce reset.
	/// </summary>
	public virtual void Update()
	{
		if (GameState.gameState == GameStatus.Pause || GameState.gameState == GameStatus.AskQuit || GameState.gameState == GameStatus.Ready || Time.timeScale == 0)
		{
			if (this.sparkEffect.@object != null)
			{
				this.sparkEffect.@object.particleEmitter.emit = false;
			}
		}
		else
		{
			if (GameState.gameState == GameStatus.Tutorial)
			{
				// One-off on the first tutorial frame: the engine pitch drops to 0.15 for the ramp
				// further down to raise, and fromTutorial records that the run began in the
				// tutorial.
				if (Spawning.firstTime)
				{
					(this.soundMangerCarObject.GetComponent(typeof(SoundManagerCar)) as SoundManagerCar).audio.pitch = 0.15f;
					Spawning.firstTime = false;
					this.fromTutorial = true;
				}
				// Zombie steps spawn a new zombie 250 ahead of the car once the car is more than
				// 200 past the last one and no zombie is attached for the step. Example: with
				// zombieTPos 0 the car passing z 200 places a zombie at 450, and the next spawn
				// waits until the car passes 650.
				if (GameState.gameState == GameStatus.Tutorial && PlayerPreferences.tutorialStep == 2 && TutorialTransaction.movement == 2)
				{
					if (!(this.zombieTPos + 200 >= this.transform.position.z) && !this.zombieOnCar.zombieAttachedStepTwo)
					{
						this.spawnZombies(this.transform);
					}
				}
				if (GameState.gameState == GameStatus.Tutorial && PlayerPreferences.tutorialStep == 3 && TutorialTransaction.movement == 2)
				{
					if (!(this.zombieTPos + 200 >= this.transform.position.z) && !this.zombieOnCar.zombieAttachedStepTwo)
					{
						this.spawnZombies(this.transform);
					}
				}
				// Step 5 keeps spawning zombies until one is attached for step five, then spawns
				// coaches, again waiting until the car is more than 200 past the last coach.
				if (GameState.gameState == GameStatus.Tutorial && PlayerPreferences.tutorialStep == 5 && TutorialTransaction.movement == 2)
				{
					if (!(this.zombieTPos + 200 >= this.transform.position.z) && !this.zombieOnCar.zombieAttachedStepFive)
					{
						this.spawnZombies(this.transform);
					}
					if (this.zombieOnCar.zombieAttachedStepFive)
					{
						if (!(this.coachTPos + 200 >= this.transform.position.z))
						{
							this.spawncoach(this.transform);
						}
					}
				}
				// Resetting coachTPos to 0 makes the first movement-2 frame of step 6 spawn a
				// coach at once.
				if (GameState.gameState == GameStatus.Tutorial && PlayerPreferences.tutorialStep == 6 && TutorialTransaction.movement == 1)
				{
					this.coachTPos = 0;
				}
				// In step 6 a coach is spawned once, because spawncoach stores its non-zero z in
				// coachTPos. When the car is more than 50 past it, movement becomes 3 and the
				// completion is reported through two plugin calls.
				if (GameState.gameState == GameStatus.Tutorial && PlayerPreferences.tutorialStep == 6 && TutorialTransaction.movement == 2)
				{
					if (this.coachTPos == 0)
					{
						this.spawncoach(this.transform);
					}
					else
					{
						if (!(this.coachTPos + 50 >= this.transform.position.z))
						{
							TutorialTransaction.movement = 3;
							FlurryAndroid.logEvent("Tutorial, Step 6 (Avoid Hitting Obstacle Center) Complete");
							RRSocialNetworkPluginKit.postToApsalar("Tutorial, Step 6 (Avoid Hitting Obstacle Center) Complete");
						}
					}
				}
				// Once the car is more than 150 past the last fuel can, the gray fuel inset width
				// is set to -50 and a new can is placed 200 ahead.
				if (GameState.gameState == GameStatus.Tutorial && PlayerPreferences.tutorialStep == 7 && TutorialTransaction.movement == 2)
				{
					if (!(this.fuelTPos + 150 >= this.transform.position.z))
					{
						Rect grayInset = HUD.fuelConsumedGray.guiTexture.pixelInset;
						grayInset.width = -50;
						HUD.fuelConsumedGray.guiTexture.pixelInset = grayInset;
						this.spawnFuelCan(this.transform);
					}
				}
				// PlaceHurdles, which normally refreshes vehicleZ, does not run in the tutorial,
				// and ZombieMovement in LateUpdate reads it.
				this.vehicleZ = this.transform.position.z;
				this.clearScreenElements();
			}
			else
			{
				if (GameState.gameState == GameStatus.Normal || GameState.gameState == GameStatus.Resume)
				{
					// One-off on the first Normal or Resume frame: distances start from the car's
					// current z, the first group is placed at least 200 ahead, and the engine
					// pitch drops to 0.15 unless the tutorial already did this.
					if (Spawning.firstTime)
					{
						this.coachTPos = 1f;
						this.zombieTPos = 1f;
						this.vehicleZatStart = this.transform.position.z;
						this.lastSpawnItemPosition = this.transform.position.z + 200;
						Spawning.firstTime = false;
						if (!this.fromTutorial)
						{
							(this.soundMangerCarObject.GetComponent(typeof(SoundManagerCar)) as SoundManagerCar).audio.pitch = 0.15f;
						}
					}
					this.PlaceHurdles();
					this.clearScreenElements();
				}
				else
				{
					// GameOver keeps gameOverCar to a single call even though the game state stays
					// GameOver on later frames.
					if (GameState.gameState == GameStatus.GameOver && this.GameOver == 0)
					{
						this.gameOverCar(this.gameObject.transform);
						this.GameOver = 1;
					}
				}
			}
			// While driving with sound on, the engine pitch climbs back toward tempCarSoundPitch
			// by 0.05 per frame after a flagged hit and by 0.005 otherwise, then snaps to the
			// target and clears onHit. Example: from 0.15 to a target of 1.0 at 0.005 per frame
			// takes 170 frames.
			if (UserPrefs.isSound)
			{
				if (GameState.gameState == GameStatus.Normal || GameState.gameState == GameStatus.Resume || GameState.gameState == GameStatus.Tutorial)
				{
					float currentPitch = this.soundMangerCarObject.audio.pitch;
					if (!(this.tempCarSoundPitch <= currentPitch))
					{
						if (Spawning.onHit)
						{
							this.soundMangerCarObject.audio.pitch = this.soundMangerCarObject.audio.pitch + 0.05f;
						}
						else
						{
							this.soundMangerCarObject.audio.pitch = this.soundMangerCarObject.audio.pitch + 0.005f;
						}
					}
					else
					{
						this.soundMangerCarObject.audio.pitch = this.tempCarSoundPitch;
						Spawning.onHit = false;
					}
				}
			}
			// These run on every unpaused frame, including after game over.
			this.animateFuelContainer();
			this.disableSparkEmitter();
			// Clears each scrape flag once the car is more than 10 past the z stored at the start
			// of that scrape series, so the next scrape on that side knocks zombies off again.
			if (!(this.transform.position.z <= this.distTrvlAftrTriggerLeft + 10))
			{
				this.istriggerLeft = false;
			}
			if (!(this.transform.position.z <= this.distTrvlAftrTriggerRight + 10))
			{
				this.istriggerRight = false;
			}
		}
	}
	/// <summary>
	/// Moves each collected container, parented to the car by OnTriggerEnter, up 0.5 and across 0.7
	/// per frame while shrinking each scale axis by 0.015, and releases it once its y exceeds 20.
	/// Example: starting at y 0 and scale 1 it moves on 41 frames, ending near y 20.5 and scale
	/// 0.385, and is released on the next frame.
	/// </summary>
	public virtual void animateFuelContainer()
	{
		if (this.isCollide)
		{
			if (this.fuelAnimateTransfrom != null)
			{
				if (!(this.fuelAnimateTransfrom.position.y <= 20))
				{
					// Unparenting stops the container following the car, and clearing the field
					// frees the slot for the next pickup.
					this.fuelAnimateTransfrom.parent = null;
					this.fuelAnimateTransfrom = null;
				}
				else
				{
					Vector3 position = this.fuelAnimateTransfrom.position;
					position.y = this.fuelAnimateTransfrom.position.y + 0.5f;
					this.fuelAnimateTransfrom.position = position;
					position = this.fuelAnimateTransfrom.position;
					position.x = this.fuelAnimateTransfrom.position.x + 0.7f;
					this.fuelAnimateTransfrom.position = position;
					Vector3 scale = this.fuelAnimateTransfrom.localScale;
					scale.x = this.fuelAnimateTransfrom.localScale.x - 0.015f;
					this.fuelAnimateTransfrom.localScale = scale;
					scale = this.fuelAnimateTransfrom.localScale;
					scale.y = this.fuelAnimateTransfrom.localScale.y - 0.015f;
					this.fuelAnimateTransfrom.localScale = scale;
					scale = this.fuelAnimateTransfrom.localScale;
					scale.z = this.fuelAnimateTransfrom.localScale.z - 0.015f;
					this.fuelAnimateTransfrom.localScale = scale;
				}
			}
			if (this.fuelAnimateTransfromTwo != null)
			{
				if (!(this.fuelAnimateTransfromTwo.position.y <= 20))
				{
					this.fuelAnimateTransfromTwo.parent = null;
					this.fuelAnimateTransfromTwo = null;
				}
				else
				{
					Vector3 position = this.fuelAnimateTransfromTwo.position;
					position.y = this.fuelAnimateTransfromTwo.position.y + 0.5f;
					this.fuelAnimateTransfromTwo.position = position;
					position = this.fuelAnimateTransfromTwo.position;
					position.x = this.fuelAnimateTransfromTwo.position.x + 0.7f;
					this.fuelAnimateTransfromTwo.position = position;
					Vector3 scale = this.fuelAnimateTransfromTwo.localScale;
					scale.x = this.fuelAnimateTransfromTwo.localScale.x - 0.015f;
					this.fuelAnimateTransfromTwo.localScale = scale;
					scale = this.fuelAnimateTransfromTwo.localScale;
					scale.y = this.fuelAnimateTransfromTwo.localScale.y - 0.015f;
					this.fuelAnimateTransfromTwo.localScale = scale;
					scale = this.fuelAnimateTransfromTwo.localScale;
					scale.z = this.fuelAnimateTransfromTwo.localScale.z - 0.015f;
					this.fuelAnimateTransfromTwo.localScale = scale;
				}
			}
		}
	}
	/// <summary>
	/// Runs once when the state becomes GameOver. It saves distance, tier and item cap for a
	/// revive, stops looping sounds, shows a crash fire unless the fuel ran out, knocks off the
	/// riders on both sides, stops spawning and the car, and pools whatever is behind the camera.
	/// </summary>
	public virtual void gameOverCar(Transform car)
	{
		PlayerPreferences.distanceConverdBfRevive = this.vehicleZRevive;
		PlayerPreferences.difficultyLvlBfRevive = this.LevelCheck;
		PlayerPreferences.levelBfRevive = this.Level;
		PlayerPreferences.maxItemsOnScreenBfRevive = this.maxItemsOnScreen;
		(this.soundMangerObject.GetComponent(typeof(SoundManager)) as SoundManager).stopSound();
		(this.fuelCollectSound.GetComponent(typeof(FuelCollectSound)) as FuelCollectSound).stopSlurpingSound();
		// When fuel runs out, fuelGuageMeter sets the gray inset width to -200, so fuel above 0
		// together with a width above -197 limits the fire and crash sound to other kinds of
		// ending.
		if (Spawning.fuelGuage > 0)
		{
			if (!(HUD.fuelConsumedGray.guiTexture.pixelInset.width <= -197))
			{
				Instantiate(this.firePrefab, new Vector3(this.transform.position.x, 10, this.transform.position.z + 10), Quaternion.identity);
				if (UserPrefs.isSound)
				{
					(this.soundMangerObject.GetComponent(typeof(SoundManager)) as SoundManager).playCarCrash();
				}
			}
		}
		// Both sides are hit at game over; the returned codes are not passed to
		// reUseZombiesKnockedOff here, so riders are not returned to the pools.
		this.zombieOnCar.hitLeftSideZombies(10, 10, 3);
		this.zombieOnCar.hitRightSideZombies(10, 10, 3);
		// A cap of 0 makes spawnChecker return false for the rest of the run.
		this.maxItemsOnScreen = 0;
		this.FuelGrayBar.guiTexture.enabled = false;
		this.FuelGuageBar.guiTexture.enabled = false;
		PlayerPreferences.fuelAlert = false;
		this.vehicleMovementPCScript.carTravelFactor = 0;
		this.clearScreenElements();
	}
	/// <summary>
	/// LateUpdate runs after every Update of the frame, so the jump check sees the car position and
	/// the list after this frame's spawning and clearing; nothing moves once the game is over.
	/// </summary>
	public virtual void LateUpdate()
	{
		if (GameState.gameState == GameStatus.GameOver)
		{
			return;
		}
		if (GameState.gameState == GameStatus.Normal || GameState.gameState == GameStatus.Resume || GameState.gameState == GameStatus.Tutorial)
		{
			this.ZombieMovement();
		}
	}
	/// <summary>
	/// The order matters: distance first, then fuel (which also burns fuel), then difficultyCheck,
	/// so the tier's cap and gap are current before Spawnner is asked for one more group. Spawnner
	/// runs at most once per frame.
	/// </summary>
	private void PlaceHurdles()
	{
		this.vehicleZ = this.transform.position.z;
		this.vehicleZdiff = this.vehicleZ - this.vehicleZatStart;
		// milesCovered is the run distance divided by the integer speed value taken from UserPrefs
		// in Start.
		this.milesCovered = (int)(this.vehicleZdiff / this.vehicleTravelFactor);
		// Recorded before the revive offset below is added, so it holds only this run's distance.
		this.vehicleZRevive = this.vehicleZdiff;
		if (PlayerPreferences.isRevived)
		{
			// After a revive the saved distance is added so tiers and fuel windows continue from
			// where the previous run ended.
			this.vehicleZdiff += PlayerPreferences.distanceConverdBfRevive;
		}
		this.spawnFuelContainerOrPump();
		this.difficultyCheck();
		if (this.spawnChecker())
		{
			this.Spawnner(this.Level);
		}
	}
	/// <summary>
	/// Spaces fuel items by distance. A window of six times avgFuelTime restarts at disCoverd, and
	/// one fuel group is placed once the window passes avgFuelTime. Example: with avgFuelTime 100,
	/// a group is tried once 100 units into the window and the window restarts after 600. A group
	/// whose pool is too small leaves isFuelContainer true, so the try repeats every frame until it
	/// succeeds or the window restarts.
	/// </summary>
	private void spawnFuelContainerOrPump()
	{
		this.fuelTime = this.vehicleZdiff - this.disCoverd;
		if (!(this.fuelTime <= this.avgFuelTime * 6))
		{
			this.disCoverd = this.vehicleZdiff;
			this.isFuelContainer = true;
		}
		if (!(this.fuelTime <= this.avgFuelTime) && this.isFuelContainer)
		{
			// GUIMaker.isFuelPumpOrContainer selects the mix: 0 gives four container layouts, 1
			// three pump layouts, 2 all seven. Floor of Random.Range(0, 3.99f) yields 0 to 3, with
			// 3 slightly less likely because its bucket spans only 3 to 3.99.
			if (GUIMaker.isFuelPumpOrContainer == 0)
			{
				float choice = Mathf.Floor(Random.Range(0, 3.99f));
				if (choice == 0)
				{
					this.spawnFuelContainer(this.transform);
				}
				else
				{
					if (choice == 1)
					{
						this.spawnFuelContainer1(this.transform);
					}
					else
					{
						if (choice == 2)
						{
							this.spawnFuelContainer2(this.transform);
						}
						else
						{
							if (choice == 3)
							{
								this.spawnFuelContainer3(this.transform);
							}
						}
					}
				}
			}
			else
			{
				if (GUIMaker.isFuelPumpOrContainer == 1)
				{
					float choice = Mathf.Floor(Random.Range(0, 2.99f));
					if (choice == 0)
					{
						this.spawnFuelPump(this.transform);
					}
					else
					{
						if (choice == 1)
						{
							this.spawnFuelPump1(this.transform);
						}
						else
						{
							if (choice == 2)
							{
								this.spawnFuelPump2(this.transform);
							}
						}
					}
				}
				else
				{
					if (GUIMaker.isFuelPumpOrContainer == 2)
					{
						float choice = Mathf.Floor(Random.Range(0, 6.99f));
						if (choice == 0)
						{
							this.spawnFuelContainer(this.transform);
						}
						else
						{
							if (choice == 1)
							{
								this.spawnFuelPump(this.transform);
							}
							else
							{
								if (choice == 2)
								{
									this.spawnFuelContainer1(this.transform);
								}
								else
								{
									if (choice == 3)
									{
										this.spawnFuelPump1(this.transform);
									}
									else
									{
										if (choice == 4)
										{
											this.spawnFuelContainer2(this.transform);
										}
										else
										{
											if (choice == 5)
											{
												this.spawnFuelPump2(this.transform);
											}
											else
											{
												if (choice == 6)
												{
													this.spawnFuelContainer3(this.transform);
												}
											}
										}
									}
								}
							}
						}
					}
				}
			}
		}
		// Fuel burn is checked every frame that PlaceHurdles runs, whether or not fuel was placed.
		this.fuelGuageMeter();
	}
	/// <summary>
	/// Burns fuel by distance. While the HUD fuel bar is at least 7 wide and more than 100 fuel
	/// remains, 100 is taken per 100 units driven; otherwise 20 per 20 units. Every deduction also
	/// lowers carTravelFactor by the floored HUD fuelConsume amount, never below 20. Example: fuel
	/// 150 falls to 50 after 100 units, then 30, 10 and -10 in 20-unit steps, ending the run.
	/// </summary>
	private void fuelGuageMeter()
	{
		Speed speed = UserPrefs.speed;
		this.fuelConsumed = this.vehicleZdiff - this.distCoverInFuel;
		if (!(HUD.fuelConsumed.guiTexture.pixelInset.width < 7) && Spawning.fuelGuage > 100)
		{
			if (!(this.fuelConsumed <= 100))
			{
				Spawning.fuelGuage -= 100;
				this.distCoverInFuel = this.vehicleZdiff;
				this.vehicleMovementPCScript.carTravelFactor = this.vehicleMovementPCScript.carTravelFactor - Mathf.FloorToInt(this.screenHUD.fuelConsume(speed));
				if (this.vehicleMovementPCScript.carTravelFactor < 20)
				{
					this.vehicleMovementPCScript.carTravelFactor = 20;
				}
			}
		}
		else
		{
			if (!(this.fuelConsumed <= 20))
			{
				Spawning.fuelGuage -= 20;
				this.distCoverInFuel = this.vehicleZdiff;
				this.vehicleMovementPCScript.carTravelFactor = this.vehicleMovementPCScript.carTravelFactor - Mathf.FloorToInt(this.screenHUD.fuelConsume(speed));
				if (this.vehicleMovementPCScript.carTravelFactor < 20)
				{
					this.vehicleMovementPCScript.carTravelFactor = 20;
				}
			}
		}
		// The run ends as RunOutOfGas when fuel is 0 or less or the HUD bar is under 4 wide; the
		// -200 gray inset set here is what gameOverCar reads to skip the crash fire.
		if (!(Spawning.fuelGuage <= 0))
		{
			if (HUD.fuelConsumed.guiTexture.pixelInset.width >= 4)
			{
				return;
			}
		}
		GameState.gameState = GameStatus.GameOver;
		GameState.endState = EndStatus.RunOutOfGas;
		Rect grayInset = HUD.fuelConsumedGray.guiTexture.pixelInset;
		grayInset.width = -200;
		HUD.fuelConsumedGray.guiTexture.pixelInset = grayInset;
	}
	/// <summary>
	/// Handles at most one zombie per frame: the first one in the list whose z is not beyond
	/// vehicleZ plus GUIMaker.jumpRange, which includes zombies already behind the car. After Jump,
	/// a zombie whose state is OnCar is attached to its side, the car is jolted and the zombie
	/// leaves screenObjectsList, so clearScreenElements will not pool it; reUseZombiesKnockedOff
	/// returns it to a pool later.
	/// </summary>
	private void ZombieMovement()
	{
		Hurdle hurdle = null;
		for (int index = 0; index < this.screenObjectsList.length; index++)
		{
			hurdle = this.screenObjectsList[index] as Hurdle;
			if (hurdle.name == "Zombie" || hurdle.name == "femaleZombie" || hurdle.name == "fatzombie")
			{
				Transform zombieTransform = hurdle.@object;
				if (!(zombieTransform.position.z > this.vehicleZ + GUIMaker.jumpRange))
				{
					bool onLeftSide = true;
					// Spawners turn zombies at negative x to yaw 90 and those at positive x to yaw
					// 270, so a yaw below 180 marks the left side.
					if (!(zombieTransform.rotation.eulerAngles.y < 180))
					{
						onLeftSide = false;
					}
					this.zombieOnCar.Jump(hurdle, this.transform, onLeftSide);
					if (hurdle.state == HurdleState.OnCar)
					{
						if (onLeftSide)
						{
							this.zombieOnCar.AttachLeft(zombieTransform, this.transform);
							this.vehicleMovementPCScript.applyJoltAnimation(800, false, false);
						}
						else
						{
							this.zombieOnCar.AttachRight(zombieTransform, this.transform);
							this.vehicleMovementPCScript.applyJoltAnimation(900, true, false);
						}
						this.screenObjectsList.RemoveAt(index);
					}
					// The loop stops at the first zombie in range even when it did not land, so
					// zombies further down the list wait for later frames.
					break;
				}
			}
		}
	}
	/// <summary>
	/// Dispatches on the name of the collider hit: SideLeft and SideRight are scrapes, Center is a
	/// crash, FinalFuelContainer(Clone) and Pump are refuels. Every call borrows the front spark,
	/// switches its emission on and appends it back to the spark pool at the end, whatever was hit.
	/// </summary>
	public virtual void OnTriggerEnter(Collider theCollision)
	{
		// The car z is stored only at the first scrape of a series; Update clears the flags once
		// the car is more than 10 past it.
		if (!this.istriggerLeft)
		{
			this.distTrvlAftrTriggerLeft = (int)this.transform.position.z;
		}
		if (!this.istriggerRight)
		{
			this.distTrvlAftrTriggerRight = (int)this.transform.position.z;
		}
		this.sparkEffect = this.sparkPrefabPool.shift() as Hurdle;
		this.sparkEffect.@object.particleEmitter.emit = true;
		int knockedOff = 0;
		Vector3 sparkPosition;
		// The spark is placed 3 to the right of the car, 5 up and 3 ahead, and the struck object's
		// parent is tilted about z by an amount set by its clone name: 6 for a coach, 15 for a
		// damage car, 12 for truck_st.
		if (theCollision.gameObject.name == "SideLeft")
		{
			vehicleMovementPC.isCollision = true;
			sparkPosition = this.sparkEffect.@object.transform.position;
			sparkPosition.x = this.transform.position.x + 3;
			this.sparkEffect.@object.transform.position = sparkPosition;
			sparkPosition = this.sparkEffect.@object.transform.position;
			sparkPosition.y = this.transform.position.y + 5;
			this.sparkEffect.@object.transform.position = sparkPosition;
			sparkPosition = this.sparkEffect.@object.transform.position;
			sparkPosition.z = this.transform.position.z + 3;
			this.sparkEffect.@object.transform.position = sparkPosition;
			if (theCollision.gameObject.transform.parent.name == "Coach(Clone)")
			{
				theCollision.gameObject.transform.parent.Rotate(0, 0, 6);
			}
			else
			{
				if (theCollision.gameObject.transform.parent.name == "DamageCar(Clone)")
				{
					theCollision.gameObject.transform.parent.Rotate(0, 0, 15);
				}
				else
				{
					if (theCollision.gameObject.transform.parent.name == "truck_st(Clone)")
					{
						theCollision.gameObject.transform.parent.Rotate(0, 0, 12);
					}
				}
			}
			this.vehicleMovementPCScript.applyJoltAnimation(5, true, true);
			// Zombies are knocked off on the first scrape of a series or once the car is more than
			// 10 past the stored z, so a long scrape does not knock repeatedly. A SideLeft hit
			// calls hitRightSideZombies with (5, 10, 3), and the returned code selects which
			// riders go back to their pools.
			if (this.transform.position.z > this.distTrvlAftrTriggerLeft + 10 || !this.istriggerLeft)
			{
				knockedOff = this.zombieOnCar.hitRightSideZombies(5, 10, 3);
				this.reUseZombiesKnockedOff(knockedOff);
				this.istriggerLeft = true;
			}
			if (UserPrefs.isSound)
			{
				if (GameState.gameState == GameStatus.Normal || GameState.gameState == GameStatus.Resume || GameState.gameState == GameStatus.Tutorial)
				{
					(this.soundMangerObject.GetComponent(typeof(SoundManager)) as SoundManager).playCarCrashMetal();
					(this.soundMangerCarObject.GetComponent(typeof(SoundManagerCar)) as SoundManagerCar).audio.pitch = (this.soundMangerCarObject.GetComponent(typeof(SoundManagerCar)) as SoundManagerCar).audio.pitch / 1.25f;
					Spawning.onHit = true;
				}
			}
			// Each scrape cuts carTravelFactor by about 11 percent, truncated: 100 becomes 89.
			this.vehicleMovementPCScript.carTravelFactor = (int)(this.vehicleMovementPCScript.carTravelFactor / 1.12f);
		}
		else
		{
			// Mirror of SideLeft: the spark goes 3 to the left, the tilt uses the negative amounts
			// and hitLeftSideZombies is called with (10, 10, 3). The pitch drop happens here too,
			// but onHit is not set, so the recovery uses the 0.005 step.
			if (theCollision.gameObject.name == "SideRight")
			{
				sparkPosition = this.sparkEffect.@object.transform.position;
				sparkPosition.x = this.transform.position.x - 3;
				this.sparkEffect.@object.transform.position = sparkPosition;
				sparkPosition = this.sparkEffect.@object.transform.position;
				sparkPosition.y = this.transform.position.y + 5;
				this.sparkEffect.@object.transform.position = sparkPosition;
				sparkPosition = this.sparkEffect.@object.transform.position;
				sparkPosition.z = this.transform.position.z + 3;
				this.sparkEffect.@object.transform.position = sparkPosition;
				vehicleMovementPC.isCollision = true;
				if (theCollision.gameObject.transform.parent.name == "Coach(Clone)")
				{
					theCollision.gameObject.transform.parent.Rotate(0, 0, -6);
				}
				else
				{
					if (theCollision.gameObject.transform.parent.name == "DamageCar(Clone)")
					{
						theCollision.gameObject.transform.parent.Rotate(0, 0, -15);
					}
					else
					{
						if (theCollision.gameObject.transform.parent.name == "truck_st(Clone)")
						{
							theCollision.gameObject.transform.parent.Rotate(0, 0, -12);
						}
					}
				}
				this.vehicleMovementPCScript.applyJoltAnimation(5, false, true);
				if (this.transform.position.z > this.distTrvlAftrTriggerRight + 10 || !this.istriggerRight)
				{
					knockedOff = this.zombieOnCar.hitLeftSideZombies(10, 10, 3);
					this.reUseZombiesKnockedOff(knockedOff);
					this.istriggerRight = true;
				}
				if (UserPrefs.isSound)
				{
					if (GameState.gameState == GameStatus.Normal || GameState.gameState == GameStatus.Resume || GameState.gameState == GameStatus.Tutorial)
					{
						(this.soundMangerObject.GetComponent(typeof(SoundManager)) as SoundManager).playCarCrashMetal();
						(this.soundMangerCarObject.GetComponent(typeof(SoundManagerCar)) as SoundManagerCar).audio.pitch = (this.soundMangerCarObject.GetComponent(typeof(SoundManagerCar)) as SoundManagerCar).audio.pitch / 1.25f;
					}
				}
				this.vehicleMovementPCScript.carTravelFactor = (int)(this.vehicleMovementPCScript.carTravelFactor / 1.12f);
			}
			else
			{
				// A centre hit ends the run as CarCrash with two fires at the car, unless cheat
				// mode is on, in which case only the spark is shown.
				if (theCollision.gameObject.name == "Center" && !GUIMaker.CheatMode)
				{
					Instantiate(this.firePrefab, new Vector3(this.transform.position.x, 10, this.transform.position.z), Quaternion.identity);
					Instantiate(this.firePrefab, new Vector3(this.transform.position.x, 7.5f, this.transform.position.z + 5), Quaternion.identity);
					GameState.gameState = GameStatus.GameOver;
					GameState.endState = EndStatus.CarCrash;
				}
				else
				{
					// The container is parented to a fixed child path of the car (child 4, then 0,
					// then 0) so animateFuelContainer can lift it with the car. The refill adds
					// floor(GUIMaker.refill) plus 70, clamped to the floored tank capacity.
					// Example: capacity 1000, fuel 900, refill 100 gives 1070, clamped to 1000.
					if (theCollision.gameObject.name == "FinalFuelContainer(Clone)")
					{
						this.isCollide = true;
						if (this.fuelAnimateTransfrom == null)
						{
							this.fuelAnimateTransfrom = theCollision.gameObject.transform;
							this.fuelAnimateTransfrom.parent = this.transform.GetChild(4).GetChild(0).GetChild(0).transform;
						}
						else
						{
							if (this.fuelAnimateTransfromTwo == null)
							{
								this.fuelAnimateTransfromTwo = theCollision.gameObject.transform;
								this.fuelAnimateTransfromTwo.parent = this.transform.GetChild(4).GetChild(0).GetChild(0).transform;
							}
						}
						(this.soundMangerObject.GetComponent(typeof(SoundManager)) as SoundManager).playFuelSound();
						Spawning.fuelGuage = Spawning.fuelGuage + Mathf.FloorToInt(GUIMaker.refill) + 70;
						if (!(Spawning.fuelGuage <= Mathf.FloorToInt(GUIMaker.fuelTankCapacity)))
						{
							Spawning.fuelGuage = Mathf.FloorToInt(GUIMaker.fuelTankCapacity);
						}
						this.screenHUD.fuelReFill();
						// Collecting a container during tutorial step 7 completes the step and
						// reports it through two plugin calls.
						if (GameState.gameState == GameStatus.Tutorial && PlayerPreferences.tutorialStep == 7 && TutorialTransaction.movement == 2)
						{
							TutorialTransaction.movement = 3;
							FlurryAndroid.logEvent("Tutorial, Step 7 (Refill fuel to keep on driving) Complete");
							RRSocialNetworkPluginKit.postToApsalar("Tutorial, Step 7 (Refill fuel to keep on driving) Complete");
						}
					}
					else
					{
						// A pump adds floor(GUIMaker.refill) without the extra 70 that containers
						// give, with the same clamp.
						if (theCollision.gameObject.name == "Pump")
						{
							(this.soundMangerObject.GetComponent(typeof(SoundManager)) as SoundManager).playFuelSound();
							this.screenHUD.fuelReFill();
							Spawning.fuelGuage += Mathf.FloorToInt(GUIMaker.refill);
							if (!(Spawning.fuelGuage <= Mathf.FloorToInt(GUIMaker.fuelTankCapacity)))
							{
								Spawning.fuelGuage = Mathf.FloorToInt(GUIMaker.fuelTankCapacity);
							}
						}
					}
				}
			}
		}
		// The spark goes back to the end of the pool while still emitting; disableSparkEmitter
		// switches it off once the camera has passed it.
		this.sparkPrefabPool.push(this.sparkEffect);
	}
	/// <summary>
	/// Frees the riders selected by the code from the ZombiesOnCar hit methods: 1 right front, 2
	/// right rear, 3 both right, 5 left front, 6 left rear, 7 both left; any other code changes
	/// nothing. Each freed zombie is unparented, wrapped in a new Hurdle keyed by its clone name
	/// and put at the front of its pool so it is reused next, its slot is cleared and the HUD kill
	/// count rises by 1 or 2. Returns false in every case.
	/// </summary>
	public virtual bool reUseZombiesKnockedOff(int whichOne)
	{
		Hurdle hurdle = null;
		if (whichOne == 1)
		{
			// A rider whose name matches none of the three clone names is not pooled, but its slot
			// is still cleared and still counted as killed.
			this.zombieOnCar.rightFront.transform.parent = null;
			if (this.zombieOnCar.rightFront.name == "Zombie(Clone)")
			{
				hurdle = new Hurdle("Zombie", this.zombieOnCar.rightFront);
				this.zombiesPool.unshift(hurdle);
			}
			else if (this.zombieOnCar.rightFront.name == "femaleZombie(Clone)")
			{
				hurdle = new Hurdle("femaleZombie", this.zombieOnCar.rightFront);
				this.femaleZombiesPool.unshift(hurdle);
			}
			else if (this.zombieOnCar.rightFront.name == "fatzombie(Clone)")
			{
				hurdle = new Hurdle("fatzombie", this.zombieOnCar.rightFront);
				this.fatZombiesPool.unshift(hurdle);
			}
			this.zombieOnCar.rightFront = null;
			if (this.screenHUD != null)
			{
				this.screenHUD.ZombieKilled(1);
			}
		}
		else if (whichOne == 2)
		{
			this.zombieOnCar.rightRear.transform.parent = null;
			if (this.zombieOnCar.rightRear.name == "Zombie(Clone)")
			{
				hurdle = new Hurdle("Zombie", this.zombieOnCar.rightRear);
				this.zombiesPool.unshift(hurdle);
			}
			else if (this.zombieOnCar.rightRear.name == "femaleZombie(Clone)")
			{
				hurdle = new Hurdle("femaleZombie", this.zombieOnCar.rightRear);
				this.femaleZombiesPool.unshift(hurdle);
			}
			else if (this.zombieOnCar.rightRear.name == "fatzombie(Clone)")
			{
				hurdle = new Hurdle("fatzombie", this.zombieOnCar.rightRear);
				this.fatZombiesPool.unshift(hurdle);
			}
			this.zombieOnCar.rightRear = null;
			if (this.screenHUD != null)
			{
				this.screenHUD.ZombieKilled(1);
			}
		}
		else if (whichOne == 3)
		{
			this.zombieOnCar.rightFront.transform.parent = null;
			if (this.zombieOnCar.rightFront.name == "Zombie(Clone)")
			{
				hurdle = new Hurdle("Zombie", this.zombieOnCar.rightFront);
				this.zombiesPool.unshift(hurdle);
			}
			else if (this.zombieOnCar.rightFront.name == "femaleZombie(Clone)")
			{
				hurdle = new Hurdle("femaleZombie", this.zombieOnCar.rightFront);
				this.femaleZombiesPool.unshift(hurdle);
			}
			else if (this.zombieOnCar.rightFront.name == "fatzombie(Clone)")
			{
				hurdle = new Hurdle("fatzombie", this.zombieOnCar.rightFront);
				this.fatZombiesPool.unshift(hurdle);
			}
			this.zombieOnCar.rightFront = null;
			this.zombieOnCar.rightRear.transform.parent = null;
			if (this.zombieOnCar.rightRear.name == "Zombie(Clone)")
			{
				hurdle = new Hurdle("Zombie", this.zombieOnCar.rightRear);
				this.zombiesPool.unshift(hurdle);
			}
			else if (this.zombieOnCar.rightRear.name == "femaleZombie(Clone)")
			{
				hurdle = new Hurdle("femaleZombie", this.zombieOnCar.rightRear);
				this.femaleZombiesPool.unshift(hurdle);
			}
			else if (this.zombieOnCar.rightRear.name == "fatzombie(Clone)")
			{
				hurdle = new Hurdle("fatzombie", this.zombieOnCar.rightRear);
				this.fatZombiesPool.unshift(hurdle);
			}
			this.zombieOnCar.rightRear = null;
			if (this.screenHUD != null)
			{
				this.screenHUD.ZombieKilled(2);
			}
		}
		else if (whichOne == 5)
		{
			ZombiesOnCar.leftFront.transform.parent = null;
			if (ZombiesOnCar.leftFront.name == "Zombie(Clone)")
			{
				hurdle = new Hurdle("Zombie", ZombiesOnCar.leftFront);
				this.zombiesPool.unshift(hurdle);
			}
			else if (ZombiesOnCar.leftFront.name == "femaleZombie(Clone)")
			{
				hurdle = new Hurdle("femaleZombie", ZombiesOnCar.leftFront);
				this.femaleZombiesPool.unshift(hurdle);
			}
			else if (ZombiesOnCar.leftFront.name == "fatzombie(Clone)")
			{
				hurdle = new Hurdle("fatzombie", ZombiesOnCar.leftFront);
				this.fatZombiesPool.unshift(hurdle);
			}
			ZombiesOnCar.leftFront = null;
			if (this.screenHUD != null)
			{
				this.screenHUD.ZombieKilled(1);
			}
		}
		else if (whichOne == 6)
		{
			this.zombieOnCar.leftRear.transform.parent = null;
			if (this.zombieOnCar.leftRear.name == "Zombie(Clone)")
			{
				hurdle = new Hurdle("Zombie", this.zombieOnCar.leftRear);
				this.zombiesPool.unshift(hurdle);
			}
			else if (this.zombieOnCar.leftRear.name == "femaleZombie(Clone)")
			{
				hurdle = new Hurdle("femaleZombie", this.zombieOnCar.leftRear);
				this.femaleZombiesPool.unshift(hurdle);
			}
			else if (this.zombieOnCar.leftRear.name == "fatzombie(Clone)")
			{
				hurdle = new Hurdle("fatzombie", this.zombieOnCar.leftRear);
				this.fatZombiesPool.unshift(hurdle);
			}
			this.zombieOnCar.leftRear = null;
			if (this.screenHUD != null)
			{
				this.screenHUD.ZombieKilled(1);
			}
		}
		else if (whichOne == 7)
		{
			ZombiesOnCar.leftFront.transform.parent = null;
			if (ZombiesOnCar.leftFront.name == "Zombie(Clone)")
			{
				hurdle = new Hurdle("Zombie", ZombiesOnCar.leftFront);
				this.zombiesPool.unshift(hurdle);
			}
			else if (ZombiesOnCar.leftFront.name == "femaleZombie(Clone)")
			{
				hurdle = new Hurdle("femaleZombie", ZombiesOnCar.leftFront);
				this.femaleZombiesPool.unshift(hurdle);
			}
			else if (ZombiesOnCar.leftFront.name == "fatzombie(Clone)")
			{
				hurdle = new Hurdle("fatzombie", ZombiesOnCar.leftFront);
				this.fatZombiesPool.unshift(hurdle);
			}
			ZombiesOnCar.leftFront = null;
			this.zombieOnCar.leftRear.transform.parent = null;
			if (this.zombieOnCar.leftRear.name == "Zombie(Clone)")
			{
				hurdle = new Hurdle("Zombie", this.zombieOnCar.leftRear);
				this.zombiesPool.unshift(hurdle);
			}
			else if (this.zombieOnCar.leftRear.name == "femaleZombie(Clone)")
			{
				hurdle = new Hurdle("femaleZombie", this.zombieOnCar.leftRear);
				this.femaleZombiesPool.unshift(hurdle);
			}
			else if (this.zombieOnCar.leftRear.name == "fatzombie(Clone)")
			{
				hurdle = new Hurdle("fatzombie", this.zombieOnCar.leftRear);
				this.fatZombiesPool.unshift(hurdle);
			}
			this.zombieOnCar.leftRear = null;
			if (this.screenHUD != null)
			{
				this.screenHUD.ZombieKilled(2);
			}
		}
		return false;
	}
	/// <summary>
	/// Called on a timer set up in Main. It picks the side to shake, then asks ZombiesOnCar for
	/// that side's force angle. Only a positive angle has an effect: each rider plays a sound
	/// matched to its clone name and the jolt animation at 1.5 speed, the car gets
	/// applyJoltAnimation with the angle, and the next call targets the other side. With no force
	/// the side is kept.
	/// </summary>
	public virtual void applyJolt()
	{
		if (GameState.gameState == GameStatus.Normal || GameState.gameState == GameStatus.Resume || GameState.gameState == GameStatus.Tutorial)
		{
			int forceAngle = 0;
			// The chosen side switches when it has no riders. When both sides are empty the flag
			// simply flips on every call.
			if (this.joltLeft && (ZombiesOnCar.leftFront == null && this.zombieOnCar.leftRear == null))
			{
				this.joltLeft = false;
			}
			else
			{
				if (!this.joltLeft && this.zombieOnCar.rightFront == null && this.zombieOnCar.rightRear == null)
				{
					this.joltLeft = true;
				}
			}
			if (this.joltLeft)
			{
				forceAngle = this.zombieOnCar.getLeftForceAngle();
				if (forceAngle > 0)
				{
					if (UserPrefs.isSound)
					{
						if (GameState.gameState == GameStatus.Normal || GameState.gameState == GameStatus.Resume || GameState.gameState == GameStatus.Tutorial)
						{
							// The sound follows the rider type: playCarJolt1 for a plain zombie, 2
							// for a female zombie, 3 for a fat zombie; with two riders both sounds
							// play.
							if (ZombiesOnCar.leftFront)
							{
								if (ZombiesOnCar.leftFront.name == "Zombie(Clone)")
								{
									(this.soundMangerObject.GetComponent(typeof(SoundManager)) as SoundManager).playCarJolt1();
								}
								else
								{
									if (ZombiesOnCar.leftFront.name == "femaleZombie(Clone)")
									{
										(this.soundMangerObject.GetComponent(typeof(SoundManager)) as SoundManager).playCarJolt2();
									}
									else
									{
										if (ZombiesOnCar.leftFront.name == "fatzombie(Clone)")
										{
											(this.soundMangerObject.GetComponent(typeof(SoundManager)) as SoundManager).playCarJolt3();
										}
									}
								}
							}
							if (this.zombieOnCar.leftRear)
							{
								if (this.zombieOnCar.leftRear.name == "Zombie(Clone)")
								{
									(this.soundMangerObject.GetComponent(typeof(SoundManager)) as SoundManager).playCarJolt1();
								}
								else
								{
									if (this.zombieOnCar.leftRear.name == "femaleZombie(Clone)")
									{
										(this.soundMangerObject.GetComponent(typeof(SoundManager)) as SoundManager).playCarJolt2();
									}
									else
									{
										if (this.zombieOnCar.leftRear.name == "fatzombie(Clone)")
										{
											(this.soundMangerObject.GetComponent(typeof(SoundManager)) as SoundManager).playCarJolt3();
										}
									}
								}
							}
						}
					}
					if (ZombiesOnCar.leftFront)
					{
						ZombiesOnCar.leftFront.animation["jolt"].speed = 1.5f;
						ZombiesOnCar.leftFront.animation.Play("jolt");
						// PlayQueued with CompleteOthers starts idleHold once the jolt clip has
						// finished.
						ZombiesOnCar.leftFront.animation.PlayQueued("idleHold", QueueMode.CompleteOthers);
					}
					if (this.zombieOnCar.leftRear)
					{
						this.zombieOnCar.leftRear.animation["jolt"].speed = 1.5f;
						this.zombieOnCar.leftRear.animation.Play("jolt");
						this.zombieOnCar.leftRear.animation.PlayQueued("idleHold", QueueMode.CompleteOthers);
					}
					this.vehicleMovementPCScript.applyJoltAnimation(forceAngle, true, false);
					this.joltLeft = false;
				}
			}
			else
			{
				forceAngle = this.zombieOnCar.getRightForceAngle();
				if (forceAngle > 0)
				{
					if (UserPrefs.isSound)
					{
						if (GameState.gameState == GameStatus.Normal || GameState.gameState == GameStatus.Resume || GameState.gameState == GameStatus.Tutorial)
						{
							if (this.zombieOnCar.rightFront)
							{
								if (this.zombieOnCar.rightFront.name == "Zombie(Clone)")
								{
									(this.soundMangerObject.GetComponent(typeof(SoundManager)) as SoundManager).playCarJolt1();
								}
								else
								{
									if (this.zombieOnCar.rightFront.name == "femaleZombie(Clone)")
									{
										(this.soundMangerObject.GetComponent(typeof(SoundManager)) as SoundManager).playCarJolt2();
									}
									else
									{
										if (this.zombieOnCar.rightFront.name == "fatzombie(Clone)")
										{
											(this.soundMangerObject.GetComponent(typeof(SoundManager)) as SoundManager).playCarJolt3();
										}
									}
								}
							}
							if (this.zombieOnCar.rightRear)
							{
								if (this.zombieOnCar.rightRear.name == "Zombie(Clone)")
								{
									(this.soundMangerObject.GetComponent(typeof(SoundManager)) as SoundManager).playCarJolt1();
								}
								else
								{
									if (this.zombieOnCar.rightRear.name == "femaleZombie(Clone)")
									{
										(this.soundMangerObject.GetComponent(typeof(SoundManager)) as SoundManager).playCarJolt2();
									}
									else
									{
										if (this.zombieOnCar.rightRear.name == "fatzombie(Clone)")
										{
											(this.soundMangerObject.GetComponent(typeof(SoundManager)) as SoundManager).playCarJolt3();
										}
									}
								}
							}
						}
					}
					if (this.zombieOnCar.rightFront)
					{
						this.zombieOnCar.rightFront.animation["jolt"].speed = 1.5f;
						this.zombieOnCar.rightFront.animation.Play("jolt");
						this.zombieOnCar.rightFront.animation.PlayQueued("idleHold", QueueMode.CompleteOthers);
					}
					if (this.zombieOnCar.rightRear)
					{
						this.zombieOnCar.rightRear.animation["jolt"].speed = 1.5f;
						this.zombieOnCar.rightRear.animation.Play("jolt");
						this.zombieOnCar.rightRear.animation.PlayQueued("idleHold", QueueMode.CompleteOthers);
					}
					this.vehicleMovementPCScript.applyJoltAnimation(forceAngle, false, false);
					this.joltLeft = true;
				}
			}
		}
	}
	/// <summary>
	/// Chooses one group per call by tier: tier 0 draws 0-4, tiers 1 and 2 draw 10-17, tiers 3 to 5
	/// draw 20-24, and an empty plain-zombie pool overrides all of these with 25-29, whose groups
	/// use no zombies. Floor of Random.Range(a, b.99f) yields the integers a to b. A group returns
	/// false when a pool lacks what it needs; nothing is placed then, and PlaceHurdles calls again
	/// next frame while under the cap.
	/// </summary>
	public virtual void Spawnner(int level)
	{
		float choice = 0;
		bool spawned = false;
		if (this.zombiesPool.length > 0)
		{
			if (level == 0)
			{
				choice = Mathf.Floor(Random.Range(0, 4.99f));
			}
			else
			{
				if (level == 1 || level == 2)
				{
					choice = Mathf.Floor(Random.Range(10, 17.99f));
				}
				else
				{
					if (level == 3 || level == 4)
					{
						choice = Mathf.Floor(Random.Range(20, 24.99f));
					}
					else
					{
						if (level == 5)
						{
							choice = Mathf.Floor(Random.Range(20, 24.99f));
						}
					}
				}
			}
		}
		else
		{
			choice = Mathf.Floor(Random.Range(25, 29.99f));
		}
		// Codes 0-4 map to the simple groups, 10-17 to formations 10-17, 20-24 to formations
		// 20-24, and 25-29 reuse spawncoach, spawnSignBoardcoach and formations 15, 16 and 23.
		float selected = choice;
		if (selected == 0)
		{
			spawned = this.spawnZombiesDamageCar(this.transform);
			if (!spawned)
			{
				choice = Mathf.Floor(Random.Range(25, 28.99f));
			}
		}
		else
		{
			if (selected == 1)
			{
				spawned = this.spawncoach(this.transform);
				if (!spawned)
				{
					choice = Mathf.Floor(Random.Range(25, 28.99f));
				}
			}
			else
			{
				if (selected == 2)
				{
					spawned = this.spawnSignBoardcoach(this.transform);
					if (!spawned)
					{
						choice = Mathf.Floor(Random.Range(25, 28.99f));
					}
				}
				else
				{
					if (selected == 3)
					{
						spawned = this.spawnFormation1(this.transform);
						if (!spawned)
						{
							choice = Mathf.Floor(Random.Range(25, 28.99f));
						}
					}
					else
					{
						if (selected == 4)
						{
							spawned = this.spawnFormation2(this.transform);
							if (!spawned)
							{
								choice = Mathf.Floor(Random.Range(25, 28.99f));
							}
						}
						else
						{
							if (selected == 10)
							{
								spawned = this.spawnFormation10(this.transform);
								if (!spawned)
								{
									choice = Mathf.Floor(Random.Range(0, 4.99f));
								}
							}
							else
							{
								if (selected == 11)
								{
									spawned = this.spawnFormation11(this.transform);
									if (!spawned)
									{
										choice = Mathf.Floor(Random.Range(0, 4.99f));
									}
								}
								else
								{
									if (selected == 12)
									{
										spawned = this.spawnFormation12(this.transform);
										if (!spawned)
										{
											choice = Mathf.Floor(Random.Range(0, 4.99f));
										}
									}
									else
									{
										if (selected == 13)
										{
											spawned = this.spawnFormation13(this.transform);
											if (!spawned)
											{
												choice = Mathf.Floor(Random.Range(0, 4.99f));
											}
										}
										else
										{
											if (selected == 14)
											{
												spawned = this.spawnFormation14(this.transform);
												if (!spawned)
												{
													choice = Mathf.Floor(Random.Range(0, 4.99f));
												}
											}
											else
											{
												if (selected == 15)
												{
													spawned = this.spawnFormation15(this.transform);
													if (!spawned)
													{
														choice = Mathf.Floor(Random.Range(0, 4.99f));
													}
												}
												else
												{
													if (selected == 16)
													{
														spawned = this.spawnFormation16(this.transform);
														if (!spawned)
														{
															choice = Mathf.Floor(Random.Range(0, 4.99f));
														}
													}
													else
													{
														if (selected == 17)
														{
															spawned = this.spawnFormation17(this.transform);
															if (!spawned)
															{
																choice = Mathf.Floor(Random.Range(0, 4.99f));
															}
														}
														else
														{
															if (selected == 20)
															{
																spawned = this.spawnFormation20(this.transform);
																if (!spawned)
																{
																	choice = Mathf.Floor(Random.Range(10, 17.99f));
																}
															}
															else
															{
																if (selected == 21)
																{
																	spawned = this.spawnFormation21(this.transform);
																	if (!spawned)
																	{
																		choice = Mathf.Floor(Random.Range(10, 17.99f));
																	}
																}
																else
																{
																	if (selected == 22)
																	{
																		spawned = this.spawnFormation22(this.transform);
																		if (!spawned)
																		{
																			choice = Mathf.Floor(Random.Range(10, 17.99f));
																		}
																	}
																	else
																	{
																		if (selected == 23)
																		{
																			spawned = this.spawnFormation23(this.transform);
																			if (!spawned)
																			{
																				choice = Mathf.Floor(Random.Range(10, 17.99f));
																			}
																		}
																		else
																		{
																			if (selected == 24)
																			{
																				spawned = this.spawnFormation24(this.transform);
																				if (!spawned)
																				{
																					choice = Mathf.Floor(Random.Range(10, 17.99f));
																				}
																			}
																			else
																			{
																				if (selected == 25)
																				{
																					spawned = this.spawncoach(this.transform);
																					if (!spawned)
																					{
																						choice = Mathf.Floor(Random.Range(26, 28.99f));
																					}
																				}
																				else
																				{
																					if (selected == 26)
																					{
																						spawned = this.spawnSignBoardcoach(this.transform);
																						if (!spawned)
																						{
																							choice = Mathf.Floor(Random.Range(25, 28.99f));
																						}
																					}
																					else
																					{
																						if (selected == 27)
																						{
																							spawned = this.spawnFormation15(this.transform);
																							if (!spawned)
																							{
																								choice = Mathf.Floor(Random.Range(25, 26.99f));
																							}
																						}
																						else
																						{
																							if (selected == 28)
																							{
																								spawned = this.spawnFormation16(this.transform);
																								if (!spawned)
																								{
																									choice = Mathf.Floor(Random.Range(25, 27.99f));
																								}
																							}
																							else
																							{
																								if (selected == 29)
																								{
																									spawned = this.spawnFormation23(this.transform);
																									if (!spawned)
																									{
																										choice = Mathf.Floor(Random.Range(25, 28.99f));
																									}
																								}
																							}
																						}
																					}
																				}
																			}
																		}
																	}
																}
															}
														}
													}
												}
											}
										}
									}
								}
							}
						}
					}
				}
			}
		}
	}
	/// <summary>
	/// Tutorial zombie: placed 250 ahead of the car at x -15 with yaw 90, the left side for
	/// ZombieMovement. It ignores lastSpawnItemPosition but updates it and zombieTPos so Update can
	/// time the next one.
	/// </summary>
	public virtual bool spawnZombies(Transform car)
	{
		Hurdle zombie = null;
		bool spawned = false;
		if (this.zombiesPool.length > 0)
		{
			zombie = this.zombiesPool.shift() as Hurdle;
			this.zombieOnCar.toggleHealthBar(false, zombie.@object);
			Vector3 position = zombie.@object.position;
			position.z = car.transform.position.z + 250;
			zombie.@object.position = position;
			position = zombie.@object.position;
			position.y = this.zombieYaxis;
			zombie.@object.position = position;
			position = zombie.@object.position;
			position.x = -15;
			zombie.@object.position = position;
			zombie.@object.rotation = Quaternion.Euler(new Vector3(0, 90, 0));
			zombie.@object.animation.Play("idle");
			this.lastSpawnItemPosition = zombie.@object.position.z;
			this.zombieTPos = zombie.@object.position.z;
			this.screenObjectsList.push(zombie);
			spawned = true;
		}
		return spawned;
	}
	/// <summary>
	/// A zombie on the car's own side of the road (x -15 with yaw 90 when the car x is negative, x
	/// 18 with yaw 270 otherwise) and a damage car in the middle 10 further on. Nothing is taken
	/// from either pool unless both have an item.
	/// </summary>
	public virtual bool spawnZombiesDamageCar(Transform car)
	{
		Hurdle zombie = null;
		Hurdle damageCar = null;
		bool spawned = false;
		if (this.zombiesPool.length > 0 && this.damageCarPool.length > 0)
		{
			zombie = this.zombiesPool.shift() as Hurdle;
			damageCar = this.damageCarPool.shift() as Hurdle;
			this.zombieOnCar.toggleHealthBar(false, zombie.@object);
			Vector3 position = zombie.@object.position;
			position.z = this.lastSpawnItemPosition + this.initialSpawnDistance;
			zombie.@object.position = position;
			position = zombie.@object.position;
			position.y = this.zombieYaxis;
			zombie.@object.position = position;
			if (!(car.position.x >= 0))
			{
				position = zombie.@object.position;
				position.x = -15;
				zombie.@object.position = position;
				zombie.@object.rotation = Quaternion.Euler(new Vector3(0, 90, 0));
			}
			else
			{
				position = zombie.@object.position;
				position.x = 18;
				zombie.@object.position = position;
				zombie.@object.rotation = Quaternion.Euler(new Vector3(0, 270, 0));
			}
			// Zombies placed while the game is Ready stand still; otherwise they play idle.
			if (GameState.gameState != GameStatus.Ready)
			{
				zombie.@object.animation.Play("idle");
			}
			else
			{
				zombie.@object.animation.Stop();
			}
			damageCar.@object.position = new Vector3(0, 0, this.lastSpawnItemPosition + this.initialSpawnDistance + 10);
			this.lastSpawnItemPosition = damageCar.@object.position.z;
			// Pushed nearest first, zombie before car, which keeps screenObjectsList in z order
			// for clearScreenElements.
			this.screenObjectsList.push(zombie);
			this.screenObjectsList.push(damageCar);
			spawned = true;
		}
		return spawned;
	}
	/// <summary>
	/// In tutorial steps 5 and 6 the coach is placed at x -25, 250 ahead of the car, the step's
	/// marker is moved 15 before it and 3 up (3 to the right for the cross in step 6, 15 for the
	/// arrow in step 5), and coachTPos is stored for Update. Otherwise the coach goes on the car's
	/// side, x 25 for positive car x and -25 for zero or negative, one gap beyond
	/// lastSpawnItemPosition.
	/// </summary>
	public virtual bool spawncoach(Transform car)
	{
		Hurdle coach = null;
		bool spawned = false;
		if (this.coachPool.length > 0)
		{
			coach = this.coachPool.shift() as Hurdle;
			if (GameState.gameState == GameStatus.Tutorial && (PlayerPreferences.tutorialStep == 5 || PlayerPreferences.tutorialStep == 6) && TutorialTransaction.movement == 2)
			{
				coach.@object.position = new Vector3(-25, 0, car.transform.position.z + 250);
				Vector3 markerPosition;
				if (PlayerPreferences.tutorialStep == 6)
				{
					this.obstclePointCross.transform.position = coach.@object.position;
					markerPosition = this.obstclePointCross.transform.position;
					markerPosition.z = this.obstclePointCross.transform.position.z - 15;
					this.obstclePointCross.transform.position = markerPosition;
					this.coachTPos = coach.@object.position.z;
					markerPosition = this.obstclePointCross.transform.position;
					markerPosition.x = this.obstclePointCross.transform.position.x + 3;
					this.obstclePointCross.transform.position = markerPosition;
					markerPosition = this.obstclePointCross.transform.position;
					markerPosition.y = this.obstclePointCross.transform.position.y + 3;
					this.obstclePointCross.transform.position = markerPosition;
				}
				if (PlayerPreferences.tutorialStep == 5)
				{
					this.obstclePointArrow.transform.position = coach.@object.position;
					markerPosition = this.obstclePointArrow.transform.position;
					markerPosition.z = this.obstclePointArrow.transform.position.z - 15;
					this.obstclePointArrow.transform.position = markerPosition;
					this.coachTPos = coach.@object.position.z;
					markerPosition = this.obstclePointArrow.transform.position;
					markerPosition.x = this.obstclePointArrow.transform.position.x + 15;
					this.obstclePointArrow.transform.position = markerPosition;
					markerPosition = this.obstclePointArrow.transform.position;
					markerPosition.y = this.obstclePointArrow.transform.position.y + 3;
					this.obstclePointArrow.transform.position = markerPosition;
				}
			}
			else
			{
				if (!(car.position.x <= 0))
				{
					coach.@object.position = new Vector3(25, 0, this.lastSpawnItemPosition + this.initialSpawnDistance);
				}
				else
				{
					if (!(car.position.x > 0))
					{
						coach.@object.position = new Vector3(-25, 0, this.lastSpawnItemPosition + this.initialSpawnDistance);
					}
				}
			}
			this.lastSpawnItemPosition = coach.@object.position.z;
			this.screenObjectsList.push(coach);
			spawned = true;
		}
		return spawned;
	}
	/// <summary>
	/// A signboard at x 40 and a coach at x -25 just 2 further on; the signboard only changes z and
	/// x, keeping its pooled height and rotation.
	/// </summary>
	public virtual bool spawnSignBoardcoach(Transform car)
	{
		Hurdle signBoard = null;
		Hurdle coach = null;
		bool spawned = false;
		if (this.signBoardsPool.length > 0 && this.coachPool.length > 0)
		{
			signBoard = this.signBoardsPool.shift() as Hurdle;
			coach = this.coachPool.shift() as Hurdle;
			Vector3 position = signBoard.@object.position;
			position.z = this.lastSpawnItemPosition + this.initialSpawnDistance;
			signBoard.@object.position = position;
			position = signBoard.@object.position;
			position.x = 40;
			signBoard.@object.position = position;
			coach.@object.position = new Vector3(-25, 0, this.lastSpawnItemPosition + this.initialSpawnDistance + 2);
			this.lastSpawnItemPosition = coach.@object.position.z;
			this.screenObjectsList.push(signBoard);
			this.screenObjectsList.push(coach);
			spawned = true;
		}
		return spawned;
	}
	/// <summary>
	/// Tutorial step 7 can: placed 200 ahead of the car at -GUIMaker.fuelContainerPositionX;
	/// fuelTPos lets Update space the next one.
	/// </summary>
	public virtual bool spawnFuelCan(Transform car)
	{
		Hurdle fuelCan = null;
		bool spawned = false;
		if (this.fuelContainerPool.length > 0)
		{
			fuelCan = this.fuelContainerPool.shift() as Hurdle;
			Vector3 position = fuelCan.@object.position;
			position.z = car.transform.position.z + 200;
			fuelCan.@object.position = position;
			position = fuelCan.@object.position;
			position.x = -GUIMaker.fuelContainerPositionX;
			fuelCan.@object.position = position;
			this.lastSpawnItemPosition = fuelCan.@object.position.z;
			this.fuelTPos = fuelCan.@object.position.z;
			this.screenObjectsList.push(fuelCan);
			spawned = true;
		}
		return spawned;
	}
	/// <summary>
	/// Y is reset to 0 and scale to 1 because animateFuelContainer lifts and shrinks containers
	/// that were collected before they return to the pool. Floor of Random.Range(0, 1.99f) picks 0
	/// or 1 for the side, 0 slightly more often.
	/// </summary>
	public virtual bool spawnFuelContainer(Transform car)
	{
		Hurdle container = null;
		bool spawned = false;
		if (this.fuelContainerPool.length > 0)
		{
			container = this.fuelContainerPool.shift() as Hurdle;
			Vector3 position = container.@object.position;
			position.z = this.lastSpawnItemPosition + this.initialSpawnDistance;
			container.@object.position = position;
			position = container.@object.position;
			position.y = 0;
			container.@object.position = position;
			container.@object.localScale = new Vector3(1, 1, 1);
			if (Mathf.Floor(Random.Range(0, 1.99f)) == 0)
			{
				position = container.@object.position;
				position.x = GUIMaker.fuelContainerPositionX;
				container.@object.position = position;
			}
			else
			{
				position = container.@object.position;
				position.x = -GUIMaker.fuelContainerPositionX;
				container.@object.position = position;
			}
			this.lastSpawnItemPosition = container.@object.position.z;
			this.screenObjectsList.push(container);
			spawned = true;
			this.isFuelContainer = false;
		}
		return spawned;
	}
	/// <summary>
	/// Two containers on the same random side, 40 apart; the pool must hold at least two, otherwise
	/// nothing is taken.
	/// </summary>
	public virtual bool spawnFuelContainer1(Transform car)
	{
		Hurdle first = null;
		Hurdle second = null;
		bool spawned = false;
		if (this.fuelContainerPool.length > 1)
		{
			first = this.fuelContainerPool.shift() as Hurdle;
			second = this.fuelContainerPool.shift() as Hurdle;
			Vector3 position = first.@object.position;
			position.y = 0;
			first.@object.position = position;
			position = second.@object.position;
			position.y = 0;
			second.@object.position = position;
			first.@object.localScale = new Vector3(1, 1, 1);
			second.@object.localScale = new Vector3(1, 1, 1);
			position = first.@object.position;
			position.z = this.lastSpawnItemPosition + this.initialSpawnDistance;
			first.@object.position = position;
			position = second.@object.position;
			position.z = this.lastSpawnItemPosition + this.initialSpawnDistance + 40;
			second.@object.position = position;
			if (Mathf.Floor(Random.Range(0, 1.99f)) == 0)
			{
				position = first.@object.position;
				position.x = GUIMaker.fuelContainerPositionX;
				first.@object.position = position;
				position = second.@object.position;
				position.x = GUIMaker.fuelContainerPositionX;
				second.@object.position = position;
			}
			else
			{
				position = first.@object.position;
				position.x = -GUIMaker.fuelContainerPositionX;
				first.@object.position = position;
				position = second.@object.position;
				position.x = -GUIMaker.fuelContainerPositionX;
				second.@object.position = position;
			}
			this.lastSpawnItemPosition = second.@object.position.z;
			this.screenObjectsList.push(first);
			this.screenObjectsList.push(second);
			spawned = true;
			this.isFuelContainer = false;
		}
		return spawned;
	}
	/// <summary>
	/// Two containers 40 apart on opposite sides, with a random choice of which side comes first.
	/// </summary>
	public virtual bool spawnFuelContainer2(Transform car)
	{
		Hurdle first = null;
		Hurdle second = null;
		bool spawned = false;
		if (this.fuelContainerPool.length > 1)
		{
			first = this.fuelContainerPool.shift() as Hurdle;
			second = this.fuelContainerPool.shift() as Hurdle;
			Vector3 position = first.@object.position;
			position.y = 0;
			first.@object.position = position;
			position = second.@object.position;
			position.y = 0;
			second.@object.position = position;
			first.@object.localScale = new Vector3(1, 1, 1);
			second.@object.localScale = new Vector3(1, 1, 1);
			position = first.@object.position;
			position.z = this.lastSpawnItemPosition + this.initialSpawnDistance;
			first.@object.position = position;
			position = second.@object.position;
			position.z = this.lastSpawnItemPosition + this.initialSpawnDistance + 40;
			second.@object.position = position;
			if (Mathf.Floor(Random.Range(0, 1.99f)) == 0)
			{
				position = first.@object.position;
				position.x = -GUIMaker.fuelContainerPositionX;
				first.@object.position = position;
				position = second.@object.position;
				position.x = GUIMaker.fuelContainerPositionX;
				second.@object.position = position;
			}
			else
			{
				position = first.@object.position;
				position.x = GUIMaker.fuelContainerPositionX;
				first.@object.position = position;
				position = second.@object.position;
				position.x = -GUIMaker.fuelContainerPositionX;
				second.@object.position = position;
			}
			this.lastSpawnItemPosition = second.@object.position.z;
			this.screenObjectsList.push(first);
			this.screenObjectsList.push(second);
			spawned = true;
			this.isFuelContainer = false;
		}
		return spawned;
	}
	/// <summary>
	/// Two containers side by side at the same z, one on each side of the road.
	/// </summary>
	public virtual bool spawnFuelContainer3(Transform car)
	{
		Hurdle first = null;
		Hurdle second = null;
		bool spawned = false;
		if (this.fuelContainerPool.length > 1)
		{
			first = this.fuelContainerPool.shift() as Hurdle;
			second = this.fuelContainerPool.shift() as Hurdle;
			Vector3 position = first.@object.position;
			position.y = 0;
			first.@object.position = position;
			position = second.@object.position;
			position.y = 0;
			second.@object.position = position;
			first.@object.localScale = new Vector3(1, 1, 1);
			second.@object.localScale = new Vector3(1, 1, 1);
			position = first.@object.position;
			position.z = this.lastSpawnItemPosition + this.initialSpawnDistance;
			first.@object.position = position;
			position = second.@object.position;
			position.z = this.lastSpawnItemPosition + this.initialSpawnDistance;
			second.@object.position = position;
			position = first.@object.position;
			position.x = -GUIMaker.fuelContainerPositionX;
			first.@object.position = position;
			position = second.@object.position;
			position.x = GUIMaker.fuelContainerPositionX;
			second.@object.position = position;
			this.lastSpawnItemPosition = second.@object.position.z;
			this.screenObjectsList.push(first);
			this.screenObjectsList.push(second);
			spawned = true;
			this.isFuelContainer = false;
		}
		return spawned;
	}
	/// <summary>
	/// A single pump at plus or minus GUIMaker.fuelPumpPositionX on a random side; only its z is
	/// stored in lastSpawnItemPosition, so setting it before choosing the side gives the same
	/// result.
	/// </summary>
	public virtual bool spawnFuelPump(Transform car)
	{
		Hurdle pump = null;
		bool spawned = false;
		if (this.fuelPumpPool.length > 0)
		{
			pump = this.fuelPumpPool.shift() as Hurdle;
			Vector3 position = pump.@object.position;
			position.z = this.lastSpawnItemPosition + this.initialSpawnDistance;
			pump.@object.position = position;
			this.lastSpawnItemPosition = pump.@object.position.z;
			if (Mathf.Floor(Random.Range(0, 1.99f)) == 0)
			{
				position = pump.@object.position;
				position.x = GUIMaker.fuelPumpPositionX;
				pump.@object.position = position;
			}
			else
			{
				position = pump.@object.position;
				position.x = -GUIMaker.fuelPumpPositionX;
				pump.@object.position = position;
			}
			this.screenObjectsList.push(pump);
			spawned = true;
			this.isFuelContainer = false;
		}
		return spawned;
	}
	/// <summary>
	/// Two pumps level with each other, one on each side.
	/// </summary>
	public virtual bool spawnFuelPump1(Transform car)
	{
		Hurdle first = null;
		Hurdle second = null;
		bool spawned = false;
		if (this.fuelPumpPool.length > 1)
		{
			first = this.fuelPumpPool.shift() as Hurdle;
			second = this.fuelPumpPool.shift() as Hurdle;
			Vector3 position = first.@object.position;
			position.z = this.lastSpawnItemPosition + this.initialSpawnDistance;
			first.@object.position = position;
			position = second.@object.position;
			position.z = this.lastSpawnItemPosition + this.initialSpawnDistance;
			second.@object.position = position;
			this.lastSpawnItemPosition = second.@object.position.z;
			position = first.@object.position;
			position.x = GUIMaker.fuelPumpPositionX;
			first.@object.position = position;
			position = second.@object.position;
			position.x = -GUIMaker.fuelPumpPositionX;
			second.@object.position = position;
			this.screenObjectsList.push(first);
			this.screenObjectsList.push(second);
			spawned = true;
			this.isFuelContainer = false;
		}
		return spawned;
	}
	/// <summary>
	/// Two pumps 60 apart on opposite sides, with a random choice of which side comes first.
	/// </summary>
	public virtual bool spawnFuelPump2(Transform car)
	{
		Hurdle first = null;
		Hurdle second = null;
		bool spawned = false;
		if (this.fuelPumpPool.length > 1)
		{
			first = this.fuelPumpPool.shift() as Hurdle;
			second = this.fuelPumpPool.shift() as Hurdle;
			Vector3 position = first.@object.position;
			position.z = this.lastSpawnItemPosition + this.initialSpawnDistance;
			first.@object.position = position;
			position = second.@object.position;
			position.z = this.lastSpawnItemPosition + this.initialSpawnDistance + 60;
			second.@object.position = position;
			if (Mathf.Floor(Random.Range(0, 1.99f)) == 0)
			{
				position = first.@object.position;
				position.x = -GUIMaker.fuelPumpPositionX;
				first.@object.position = position;
				position = second.@object.position;
				position.x = GUIMaker.fuelPumpPositionX;
				second.@object.position = position;
			}
			else
			{
				position = first.@object.position;
				position.x = GUIMaker.fuelPumpPositionX;
				first.@object.position = position;
				position = second.@object.position;
				position.x = -GUIMaker.fuelPumpPositionX;
				second.@object.position = position;
			}
			this.lastSpawnItemPosition = second.@object.position.z;
			this.screenObjectsList.push(first);
			this.screenObjectsList.push(second);
			spawned = true;
			this.isFuelContainer = false;
		}
		return spawned;
	}
	/// <summary>
	/// A zombie on the side opposite the car (x 15 when the car x is negative, -15 otherwise) and a
	/// coach on the car's side 10 further on.
	/// </summary>
	public virtual bool spawnFormation1(Transform car)
	{
		Hurdle zombie = null;
		Hurdle coach = null;
		bool spawned = false;
		if (this.coachPool.length > 0 && this.zombiesPool.length > 0)
		{
			coach = this.coachPool.shift() as Hurdle;
			zombie = this.zombiesPool.shift() as Hurdle;
			this.zombieOnCar.toggleHealthBar(false, zombie.@object);
			if (!(car.position.x >= 0))
			{
				zombie.@object.position = new Vector3(15, this.zombieYaxis, this.lastSpawnItemPosition + this.initialSpawnDistance);
				zombie.@object.rotation = Quaternion.Euler(new Vector3(0, 270, 0));
				if (GameState.gameState != GameStatus.Ready)
				{
					zombie.@object.animation.Play("idle");
				}
				else
				{
					zombie.@object.animation.Stop();
				}
				coach.@object.position = new Vector3(-25, 0, this.lastSpawnItemPosition + this.initialSpawnDistance + 10);
			}
			else
			{
				if (!(car.position.x < 0))
				{
					zombie.@object.position = new Vector3(-15, this.zombieYaxis, this.lastSpawnItemPosition + this.initialSpawnDistance);
					zombie.@object.rotation = Quaternion.Euler(new Vector3(0, 90, 0));
					if (GameState.gameState != GameStatus.Ready)
					{
						zombie.@object.animation.Play("idle");
					}
					else
					{
						zombie.@object.animation.Stop();
					}
					coach.@object.position = new Vector3(25, 0, this.lastSpawnItemPosition + this.initialSpawnDistance + 10);
				}
			}
			this.lastSpawnItemPosition = coach.@object.position.z;
			this.screenObjectsList.push(zombie);
			this.screenObjectsList.push(coach);
			spawned = true;
		}
		return spawned;
	}
	/// <summary>
	/// A zombie opposite the car (x 15 or -13) and a damage car on the car's side (x -15 or 15) 50
	/// further on.
	/// </summary>
	public virtual bool spawnFormation2(Transform car)
	{
		Hurdle zombie = null;
		Hurdle damageCar = null;
		bool spawned = false;
		if (this.damageCarPool.length > 0 && this.zombiesPool.length > 0)
		{
			damageCar = this.damageCarPool.shift() as Hurdle;
			zombie = this.zombiesPool.shift() as Hurdle;
			this.zombieOnCar.toggleHealthBar(false, zombie.@object);
			if (!(car.position.x >= 0))
			{
				zombie.@object.position = new Vector3(15, this.zombieYaxis, this.lastSpawnItemPosition + this.initialSpawnDistance);
				zombie.@object.rotation = Quaternion.Euler(new Vector3(0, 270, 0));
				if (GameState.gameState != GameStatus.Ready)
				{
					zombie.@object.animation.Play("idle");
				}
				else
				{
					zombie.@object.animation.Stop();
				}
				damageCar.@object.position = new Vector3(-15, 0, this.lastSpawnItemPosition + this.initialSpawnDistance + 50);
			}
			else
			{
				if (!(car.position.x < 0))
				{
					zombie.@object.position = new Vector3(-13, this.zombieYaxis, this.lastSpawnItemPosition + this.initialSpawnDistance);
					zombie.@object.rotation = Quaternion.Euler(new Vector3(0, 90, 0));
					if (GameState.gameState != GameStatus.Ready)
					{
						zombie.@object.animation.Play("idle");
					}
					else
					{
						zombie.@object.animation.Stop();
					}
					damageCar.@object.position = new Vector3(15, 0, this.lastSpawnItemPosition + this.initialSpawnDistance + 50);
				}
			}
			this.lastSpawnItemPosition = damageCar.@object.position.z;
			this.screenObjectsList.push(zombie);
			this.screenObjectsList.push(damageCar);
			spawned = true;
		}
		return spawned;
	}
	/// <summary>
	/// Coach at x -25, zombie at x 20 with yaw 270 after 50, second coach at x 25 after 100; needs
	/// two idle coaches and one zombie.
	/// </summary>
	public virtual bool spawnFormation10(Transform car)
	{
		Hurdle zombie = null;
		Hurdle firstCoach = null;
		Hurdle secondCoach = null;
		bool spawned = false;
		if (this.coachPool.length > 1 && this.zombiesPool.length > 0)
		{
			firstCoach = this.coachPool.shift() as Hurdle;
			secondCoach = this.coachPool.shift() as Hurdle;
			zombie = this.zombiesPool.shift() as Hurdle;
			this.zombieOnCar.toggleHealthBar(false, zombie.@object);
			firstCoach.@object.position = new Vector3(-25, 0, this.lastSpawnItemPosition + this.initialSpawnDistance);
			zombie.@object.position = new Vector3(20, this.zombieYaxis, this.lastSpawnItemPosition + this.initialSpawnDistance + 50);
			zombie.@object.rotation = Quaternion.Euler(new Vector3(0, 270, 0));
			if (GameState.gameState != GameStatus.Ready)
			{
				zombie.@object.animation.Play("idle");
			}
			else
			{
				zombie.@object.animation.Stop();
			}
			secondCoach.@object.position = new Vector3(25, 0, this.lastSpawnItemPosition + this.initialSpawnDistance + 100);
			this.lastSpawnItemPosition = secondCoach.@object.position.z;
			this.screenObjectsList.push(firstCoach);
			this.screenObjectsList.push(zombie);
			this.screenObjectsList.push(secondCoach);
			spawned = true;
		}
		return spawned;
	}
	/// <summary>
	/// All three on the car's side: zombie, coach after 50, zombie after 100. The positive side is
	/// chosen only when the car x is above 0.
	/// </summary>
	public virtual bool spawnFormation11(Transform car)
	{
		Hurdle coach = null;
		Hurdle firstZombie = null;
		Hurdle secondZombie = null;
		bool spawned = false;
		if (this.coachPool.length > 0 && this.zombiesPool.length > 1)
		{
			coach = this.coachPool.shift() as Hurdle;
			firstZombie = this.zombiesPool.shift() as Hurdle;
			secondZombie = this.zombiesPool.shift() as Hurdle;
			this.zombieOnCar.toggleHealthBar(false, firstZombie.@object);
			this.zombieOnCar.toggleHealthBar(false, secondZombie.@object);
			if (!(car.position.x <= 0))
			{
				firstZombie.@object.position = new Vector3(15, this.zombieYaxis, this.lastSpawnItemPosition + this.initialSpawnDistance);
				firstZombie.@object.rotation = Quaternion.Euler(new Vector3(0, 270, 0));
				if (GameState.gameState != GameStatus.Ready)
				{
					firstZombie.@object.animation.Play("idle");
				}
				else
				{
					firstZombie.@object.animation.Stop();
				}
				coach.@object.position = new Vector3(25, 0, this.lastSpawnItemPosition + this.initialSpawnDistance + 50);
				secondZombie.@object.position = new Vector3(18, this.zombieYaxis, this.lastSpawnItemPosition + this.initialSpawnDistance + 100);
				secondZombie.@object.rotation = Quaternion.Euler(new Vector3(0, 270, 0));
				if (GameState.gameState != GameStatus.Ready)
				{
					secondZombie.@object.animation.Play("idle");
				}
				else
				{
					secondZombie.@object.animation.Stop();
				}
			}
			else
			{
				firstZombie.@object.position = new Vector3(-15, this.zombieYaxis, this.lastSpawnItemPosition + this.initialSpawnDistance);
				firstZombie.@object.rotation = Quaternion.Euler(new Vector3(0, 90, 0));
				if (GameState.gameState != GameStatus.Ready)
				{
					firstZombie.@object.animation.Play("idle");
				}
				else
				{
					firstZombie.@object.animation.Stop();
				}
				coach.@object.position = new Vector3(-25, 0, this.lastSpawnItemPosition + this.initialSpawnDistance + 50);
				secondZombie.@object.position = new Vector3(-18, this.zombieYaxis, this.lastSpawnItemPosition + this.initialSpawnDistance + 100);
				secondZombie.@object.rotation = Quaternion.Euler(new Vector3(0, 90, 0));
				if (GameState.gameState != GameStatus.Ready)
				{
					secondZombie.@object.animation.Play("idle");
				}
				else
				{
					secondZombie.@object.animation.Stop();
				}
			}
			this.lastSpawnItemPosition = secondZombie.@object.position.z;
			this.screenObjectsList.push(firstZombie);
			this.screenObjectsList.push(coach);
			this.screenObjectsList.push(secondZombie);
			spawned = true;
		}
		return spawned;
	}
	/// <summary>
	/// Uses the female zombie pool: zombies at x -15 and 15 at offsets 0 and 80, with a damage car
	/// centred at 40.
	/// </summary>
	public virtual bool spawnFormation12(Transform car)
	{
		Hurdle damageCar = null;
		Hurdle firstZombie = null;
		Hurdle secondZombie = null;
		bool spawned = false;
		if (this.damageCarPool.length > 0 && this.femaleZombiesPool.length > 1)
		{
			damageCar = this.damageCarPool.shift() as Hurdle;
			firstZombie = this.femaleZombiesPool.shift() as Hurdle;
			secondZombie = this.femaleZombiesPool.shift() as Hurdle;
			this.zombieOnCar.toggleHealthBar(false, firstZombie.@object);
			this.zombieOnCar.toggleHealthBar(false, secondZombie.@object);
			firstZombie.@object.position = new Vector3(-15, this.zombieYaxis, this.lastSpawnItemPosition + this.initialSpawnDistance);
			firstZombie.@object.rotation = Quaternion.Euler(new Vector3(0, 90, 0));
			if (GameState.gameState != GameStatus.Ready)
			{
				firstZombie.@object.animation.Play("idle");
			}
			else
			{
				firstZombie.@object.animation.Stop();
			}
			damageCar.@object.position = new Vector3(0, 0, this.lastSpawnItemPosition + this.initialSpawnDistance + 40);
			secondZombie.@object.position = new Vector3(15, this.zombieYaxis, this.lastSpawnItemPosition + this.initialSpawnDistance + 80);
			secondZombie.@object.rotation = Quaternion.Euler(new Vector3(0, 270, 0));
			if (GameState.gameState != GameStatus.Ready)
			{
				secondZombie.@object.animation.Play("idle");
			}
			else
			{
				secondZombie.@object.animation.Stop();
			}
			this.lastSpawnItemPosition = secondZombie.@object.position.z;
			this.screenObjectsList.push(firstZombie);
			this.screenObjectsList.push(damageCar);
			this.screenObjectsList.push(secondZombie);
			spawned = true;
		}
		return spawned;
	}
	/// <summary>
	/// A female zombie at x -15, then damage cars at x 20 and -20 after 50 and 100.
	/// </summary>
	public virtual bool spawnFormation13(Transform car)
	{
		Hurdle firstCar = null;
		Hurdle secondCar = null;
		Hurdle zombie = null;
		bool spawned = false;
		if (this.damageCarPool.length > 1 && this.femaleZombiesPool.length > 0)
		{
			firstCar = this.damageCarPool.shift() as Hurdle;
			secondCar = this.damageCarPool.shift() as Hurdle;
			zombie = this.femaleZombiesPool.shift() as Hurdle;
			this.zombieOnCar.toggleHealthBar(false, zombie.@object);
			zombie.@object.position = new Vector3(-15, this.zombieYaxis, this.lastSpawnItemPosition + this.initialSpawnDistance);
			zombie.@object.rotation = Quaternion.Euler(new Vector3(0, 90, 0));
			if (GameState.gameState != GameStatus.Ready)
			{
				zombie.@object.animation.Play("idle");
			}
			else
			{
				zombie.@object.animation.Stop();
			}
			firstCar.@object.position = new Vector3(20, 0, this.lastSpawnItemPosition + this.initialSpawnDistance + 50);
			secondCar.@object.position = new Vector3(-20, 0, this.lastSpawnItemPosition + this.initialSpawnDistance + 100);
			this.lastSpawnItemPosition = secondCar.@object.position.z;
			this.screenObjectsList.push(zombie);
			this.screenObjectsList.push(firstCar);
			this.screenObjectsList.push(secondCar);
			spawned = true;
		}
		return spawned;
	}
	/// <summary>
	/// A damage car at x 20, a zombie at x 20 after 50, and a damage car at x -20 after 100.
	/// </summary>
	public virtual bool spawnFormation14(Transform car)
	{
		Hurdle firstCar = null;
		Hurdle secondCar = null;
		Hurdle zombie = null;
		bool spawned = false;
		if (this.damageCarPool.length > 1 && this.zombiesPool.length > 0)
		{
			firstCar = this.damageCarPool.shift() as Hurdle;
			secondCar = this.damageCarPool.shift() as Hurdle;
			zombie = this.zombiesPool.shift() as Hurdle;
			this.zombieOnCar.toggleHealthBar(false, zombie.@object);
			firstCar.@object.position = new Vector3(20, 0, this.lastSpawnItemPosition + this.initialSpawnDistance);
			zombie.@object.position = new Vector3(20, this.zombieYaxis, this.lastSpawnItemPosition + this.initialSpawnDistance + 50);
			zombie.@object.rotation = Quaternion.Euler(new Vector3(0, 270, 0));
			if (GameState.gameState != GameStatus.Ready)
			{
				zombie.@object.animation.Play("idle");
			}
			else
			{
				zombie.@object.animation.Stop();
			}
			secondCar.@object.position = new Vector3(-20, 0, this.lastSpawnItemPosition + this.initialSpawnDistance + 100);
			this.lastSpawnItemPosition = secondCar.@object.position.z;
			this.screenObjectsList.push(firstCar);
			this.screenObjectsList.push(zombie);
			this.screenObjectsList.push(secondCar);
			spawned = true;
		}
		return spawned;
	}
	/// <summary>
	/// A damage car centred and a billboard far out at x 65 after 60; the billboard's rotation is
	/// set on every use because formation 23 gives billboards a different one.
	/// </summary>
	public virtual bool spawnFormation15(Transform car)
	{
		Hurdle damageCar = null;
		Hurdle billBoard = null;
		bool spawned = false;
		if (this.damageCarPool.length > 0 && this.billBoardPool.length > 0)
		{
			damageCar = this.damageCarPool.shift() as Hurdle;
			billBoard = this.billBoardPool.shift() as Hurdle;
			damageCar.@object.position = new Vector3(0, 0, this.lastSpawnItemPosition + this.initialSpawnDistance);
			billBoard.@object.position = new Vector3(65, 0, this.lastSpawnItemPosition + this.initialSpawnDistance + 60);
			billBoard.@object.rotation = Quaternion.Euler(new Vector3(270, 180, 0));
			this.lastSpawnItemPosition = billBoard.@object.position.z;
			this.screenObjectsList.push(damageCar);
			this.screenObjectsList.push(billBoard);
			spawned = true;
		}
		return spawned;
	}
	/// <summary>
	/// A van at x 15 and a damage car at x -15 after 50.
	/// </summary>
	public virtual bool spawnFormation16(Transform car)
	{
		Hurdle damageCar = null;
		Hurdle van = null;
		bool spawned = false;
		if (this.damageCarPool.length > 0 && this.vanPool.length > 0)
		{
			damageCar = this.damageCarPool.shift() as Hurdle;
			van = this.vanPool.shift() as Hurdle;
			van.@object.position = new Vector3(15, 0, this.lastSpawnItemPosition + this.initialSpawnDistance);
			damageCar.@object.position = new Vector3(-15, 0, this.lastSpawnItemPosition + this.initialSpawnDistance + 50);
			this.lastSpawnItemPosition = damageCar.@object.position.z;
			this.screenObjectsList.push(van);
			this.screenObjectsList.push(damageCar);
			spawned = true;
		}
		return spawned;
	}
	/// <summary>
	/// Two coaches and two female zombies alternating sides over 125 units: coach at -25, zombie at
	/// -15, coach at 25, zombie at 18.
	/// </summary>
	public virtual bool spawnFormation17(Transform car)
	{
		Hurdle firstCoach = null;
		Hurdle secondCoach = null;
		Hurdle firstZombie = null;
		Hurdle secondZombie = null;
		bool spawned = false;
		if (this.coachPool.length > 1 && this.femaleZombiesPool.length > 1)
		{
			firstCoach = this.coachPool.shift() as Hurdle;
			secondCoach = this.coachPool.shift() as Hurdle;
			firstZombie = this.femaleZombiesPool.shift() as Hurdle;
			secondZombie = this.femaleZombiesPool.shift() as Hurdle;
			firstCoach.@object.position = new Vector3(-25, 0, this.lastSpawnItemPosition + this.initialSpawnDistance);
			firstZombie.@object.position = new Vector3(-15, this.zombieYaxis, this.lastSpawnItemPosition + this.initialSpawnDistance + 50);
			firstZombie.@object.rotation = Quaternion.Euler(new Vector3(0, 90, 0));
			if (GameState.gameState != GameStatus.Ready)
			{
				firstZombie.@object.animation.Play("idle");
			}
			else
			{
				firstZombie.@object.animation.Stop();
			}
			secondCoach.@object.position = new Vector3(25, 0, this.lastSpawnItemPosition + this.initialSpawnDistance + 100);
			secondZombie.@object.position = new Vector3(18, this.zombieYaxis, this.lastSpawnItemPosition + this.initialSpawnDistance + 125);
			secondZombie.@object.rotation = Quaternion.Euler(new Vector3(0, 270, 0));
			if (GameState.gameState != GameStatus.Ready)
			{
				secondZombie.@object.animation.Play("idle");
			}
			else
			{
				secondZombie.@object.animation.Stop();
			}
			this.lastSpawnItemPosition = secondZombie.@object.position.z;
			this.screenObjectsList.push(firstCoach);
			this.screenObjectsList.push(firstZombie);
			this.screenObjectsList.push(secondCoach);
			this.screenObjectsList.push(secondZombie);
			spawned = true;
		}
		return spawned;
	}
	/// <summary>
	/// Seven items over 185 units: female zombies at offsets 0, 50 and 125, coaches at 60, 100 and
	/// 175 on alternating sides, and a signboard at x 40 at 185. It runs only when at least four
	/// coaches are idle, so with the constructor's pool of four no coach may be on the road.
	/// </summary>
	public virtual bool spawnFormation20(Transform car)
	{
		Hurdle firstCoach = null;
		Hurdle secondCoach = null;
		Hurdle thirdCoach = null;
		Hurdle firstZombie = null;
		Hurdle secondZombie = null;
		Hurdle thirdZombie = null;
		Hurdle signBoard = null;
		bool spawned = false;
		if (this.coachPool.length >= 4 && this.femaleZombiesPool.length >= 3 && this.signBoardsPool.length > 0)
		{
			firstCoach = this.coachPool.shift() as Hurdle;
			secondCoach = this.coachPool.shift() as Hurdle;
			thirdCoach = this.coachPool.shift() as Hurdle;
			firstZombie = this.femaleZombiesPool.shift() as Hurdle;
			secondZombie = this.femaleZombiesPool.shift() as Hurdle;
			thirdZombie = this.femaleZombiesPool.shift() as Hurdle;
			signBoard = this.signBoardsPool.shift() as Hurdle;
			this.zombieOnCar.toggleHealthBar(false, firstZombie.@object);
			this.zombieOnCar.toggleHealthBar(false, secondZombie.@object);
			this.zombieOnCar.toggleHealthBar(false, thirdZombie.@object);
			firstZombie.@object.position = new Vector3(18, this.zombieYaxis, this.lastSpawnItemPosition + this.initialSpawnDistance);
			firstZombie.@object.rotation = Quaternion.Euler(new Vector3(0, 270, 0));
			if (GameState.gameState != GameStatus.Ready)
			{
				firstZombie.@object.animation.Play("idle");
			}
			else
			{
				firstZombie.@object.animation.Stop();
			}
			secondZombie.@object.position = new Vector3(-15, this.zombieYaxis, this.lastSpawnItemPosition + this.initialSpawnDistance + 50);
			secondZombie.@object.rotation = Quaternion.Euler(new Vector3(0, 90, 0));
			if (GameState.gameState != GameStatus.Ready)
			{
				secondZombie.@object.animation.Play("idle");
			}
			else
			{
				secondZombie.@object.animation.Stop();
			}
			firstCoach.@object.position = new Vector3(25, 0, this.lastSpawnItemPosition + this.initialSpawnDistance + 60);
			secondCoach.@object.position = new Vector3(-25, 0, this.lastSpawnItemPosition + this.initialSpawnDistance + 100);
			thirdZombie.@object.position = new Vector3(20, this.zombieYaxis, this.lastSpawnItemPosition + this.initialSpawnDistance + 125);
			thirdZombie.@object.rotation = Quaternion.Euler(new Vector3(0, 270, 0));
			if (GameState.gameState != GameStatus.Ready)
			{
				thirdZombie.@object.animation.Play("idle");
			}
			else
			{
				thirdZombie.@object.animation.Stop();
			}
			thirdCoach.@object.position = new Vector3(25, 0, this.lastSpawnItemPosition + this.initialSpawnDistance + 175);
			signBoard.@object.position = new Vector3(40, 0, this.lastSpawnItemPosition + this.initialSpawnDistance + 185);
			this.lastSpawnItemPosition = signBoard.@object.position.z;
			this.screenObjectsList.push(firstZombie);
			this.screenObjectsList.push(secondZombie);
			this.screenObjectsList.push(firstCoach);
			this.screenObjectsList.push(secondCoach);
			this.screenObjectsList.push(thirdZombie);
			this.screenObjectsList.push(thirdCoach);
			this.screenObjectsList.push(signBoard);
			spawned = true;
		}
		return spawned;
	}
	/// <summary>
	/// Three damage cars first (x -20, 20 and 0 at offsets 0, 2 and 20), then a fat zombie at x -18
	/// after 50 and a coach at x -25 after 75.
	/// </summary>
	public virtual bool spawnFormation21(Transform car)
	{
		Hurdle coach = null;
		Hurdle fatZombie = null;
		Hurdle firstCar = null;
		Hurdle secondCar = null;
		Hurdle thirdCar = null;
		bool spawned = false;
		if (this.coachPool.length > 0 && this.fatZombiesPool.length > 0 && this.damageCarPool.length > 2)
		{
			coach = this.coachPool.shift() as Hurdle;
			fatZombie = this.fatZombiesPool.shift() as Hurdle;
			firstCar = this.damageCarPool.shift() as Hurdle;
			secondCar = this.damageCarPool.shift() as Hurdle;
			thirdCar = this.damageCarPool.shift() as Hurdle;
			this.zombieOnCar.toggleHealthBar(false, fatZombie.@object);
			firstCar.@object.position = new Vector3(-20, 0, this.lastSpawnItemPosition + this.initialSpawnDistance);
			secondCar.@object.position = new Vector3(20, 0, this.lastSpawnItemPosition + this.initialSpawnDistance + 2);
			thirdCar.@object.position = new Vector3(0, 0, this.lastSpawnItemPosition + this.initialSpawnDistance + 20);
			fatZombie.@object.position = new Vector3(-18, this.zombieYaxis, this.lastSpawnItemPosition + this.initialSpawnDistance + 50);
			fatZombie.@object.rotation = Quaternion.Euler(new Vector3(0, 90, 0));
			if (GameState.gameState != GameStatus.Ready)
			{
				fatZombie.@object.animation.Play("idle");
			}
			else
			{
				fatZombie.@object.animation.Stop();
			}
			coach.@object.position = new Vector3(-25, 0, this.lastSpawnItemPosition + this.initialSpawnDistance + 75);
			this.lastSpawnItemPosition = coach.@object.position.z;
			this.screenObjectsList.push(firstCar);
			this.screenObjectsList.push(secondCar);
			this.screenObjectsList.push(thirdCar);
			this.screenObjectsList.push(fatZombie);
			this.screenObjectsList.push(coach);
			spawned = true;
		}
		return spawned;
	}
	/// <summary>
	/// A zombie and a female zombie, two vans and two damage cars over 152 units; with the
	/// constructor's pool of two vans, both must be idle.
	/// </summary>
	public virtual bool spawnFormation22(Transform car)
	{
		Hurdle zombie = null;
		Hurdle femaleZombie = null;
		Hurdle firstCar = null;
		Hurdle secondCar = null;
		Hurdle firstVan = null;
		Hurdle secondVan = null;
		bool spawned = false;
		if (this.zombiesPool.length > 0 && this.femaleZombiesPool.length > 0 && this.vanPool.length > 1 && this.damageCarPool.length > 1)
		{
			zombie = this.zombiesPool.shift() as Hurdle;
			femaleZombie = this.femaleZombiesPool.shift() as Hurdle;
			firstCar = this.damageCarPool.shift() as Hurdle;
			secondCar = this.damageCarPool.shift() as Hurdle;
			firstVan = this.vanPool.shift() as Hurdle;
			secondVan = this.vanPool.shift() as Hurdle;
			this.zombieOnCar.toggleHealthBar(false, zombie.@object);
			this.zombieOnCar.toggleHealthBar(false, femaleZombie.@object);
			zombie.@object.position = new Vector3(-18, this.zombieYaxis, this.lastSpawnItemPosition + this.initialSpawnDistance);
			zombie.@object.rotation = Quaternion.Euler(new Vector3(0, 90, 0));
			if (GameState.gameState != GameStatus.Ready)
			{
				zombie.@object.animation.Play("idle");
			}
			else
			{
				zombie.@object.animation.Stop();
			}
			firstVan.@object.position = new Vector3(25, 0, this.lastSpawnItemPosition + this.initialSpawnDistance + 50);
			firstCar.@object.position = new Vector3(-25, 0, this.lastSpawnItemPosition + this.initialSpawnDistance + 100);
			secondCar.@object.position = new Vector3(0, 0, this.lastSpawnItemPosition + this.initialSpawnDistance + 102);
			femaleZombie.@object.position = new Vector3(20, this.zombieYaxis, this.lastSpawnItemPosition + this.initialSpawnDistance + 122);
			femaleZombie.@object.rotation = Quaternion.Euler(new Vector3(0, 270, 0));
			if (GameState.gameState != GameStatus.Ready)
			{
				femaleZombie.@object.animation.Play("idle");
			}
			else
			{
				femaleZombie.@object.animation.Stop();
			}
			secondVan.@object.position = new Vector3(-25, 0, this.lastSpawnItemPosition + this.initialSpawnDistance + 152);
			this.lastSpawnItemPosition = secondVan.@object.position.z;
			this.screenObjectsList.push(zombie);
			this.screenObjectsList.push(firstVan);
			this.screenObjectsList.push(firstCar);
			this.screenObjectsList.push(secondCar);
			this.screenObjectsList.push(femaleZombie);
			this.screenObjectsList.push(secondVan);
			spawned = true;
		}
		return spawned;
	}
	/// <summary>
	/// Starts 5 beyond the gap: damage cars at x -15 and 15, a billboard at x -65 with rotation
	/// (270, 0, 0) instead of the (270, 180, 0) used at positive x, and a van centred at 75.
	/// </summary>
	public virtual bool spawnFormation23(Transform car)
	{
		Hurdle firstCar = null;
		Hurdle secondCar = null;
		Hurdle van = null;
		Hurdle billBoard = null;
		bool spawned = false;
		if (this.vanPool.length > 0 && this.damageCarPool.length > 1 && this.billBoardPool.length > 0)
		{
			firstCar = this.damageCarPool.shift() as Hurdle;
			secondCar = this.damageCarPool.shift() as Hurdle;
			van = this.vanPool.shift() as Hurdle;
			billBoard = this.billBoardPool.shift() as Hurdle;
			firstCar.@object.position = new Vector3(-15, 0, this.lastSpawnItemPosition + this.initialSpawnDistance + 5);
			secondCar.@object.position = new Vector3(15, 0, this.lastSpawnItemPosition + this.initialSpawnDistance + 35);
			billBoard.@object.position = new Vector3(-65, 0, this.lastSpawnItemPosition + this.initialSpawnDistance + 55);
			billBoard.@object.rotation = Quaternion.Euler(new Vector3(270, 0, 0));
			van.@object.position = new Vector3(0, 0, this.lastSpawnItemPosition + this.initialSpawnDistance + 75);
			this.lastSpawnItemPosition = van.@object.position.z;
			this.screenObjectsList.push(firstCar);
			this.screenObjectsList.push(secondCar);
			this.screenObjectsList.push(billBoard);
			this.screenObjectsList.push(van);
			spawned = true;
		}
		return spawned;
	}
	/// <summary>
	/// Eight items taken from seven pools: signboard, van, female zombie, two damage cars, coach,
	/// fat zombie and a billboard at the same offset 157 as the fat zombie. Every listed pool must
	/// have an item and the damage car pool two.
	/// </summary>
	public virtual bool spawnFormation24(Transform car)
	{
		Hurdle femaleZombie = null;
		Hurdle fatZombie = null;
		Hurdle firstCar = null;
		Hurdle secondCar = null;
		Hurdle van = null;
		Hurdle signBoard = null;
		Hurdle billBoard = null;
		Hurdle coach = null;
		bool spawned = false;
		if (this.femaleZombiesPool.length > 0 && this.fatZombiesPool.length > 0 && this.damageCarPool.length > 1 && this.signBoardsPool.length > 0 && this.vanPool.length > 0 && this.billBoardPool.length > 0 && this.coachPool.length > 0)
		{
			femaleZombie = this.femaleZombiesPool.shift() as Hurdle;
			fatZombie = this.fatZombiesPool.shift() as Hurdle;
			firstCar = this.damageCarPool.shift() as Hurdle;
			secondCar = this.damageCarPool.shift() as Hurdle;
			van = this.vanPool.shift() as Hurdle;
			signBoard = this.signBoardsPool.shift() as Hurdle;
			billBoard = this.billBoardPool.shift() as Hurdle;
			coach = this.coachPool.shift() as Hurdle;
			this.zombieOnCar.toggleHealthBar(false, femaleZombie.@object);
			this.zombieOnCar.toggleHealthBar(false, fatZombie.@object);
			signBoard.@object.position = new Vector3(40, 0, this.lastSpawnItemPosition + this.initialSpawnDistance);
			van.@object.position = new Vector3(-20, 0, this.lastSpawnItemPosition + this.initialSpawnDistance + 5);
			femaleZombie.@object.position = new Vector3(-15, this.zombieYaxis, this.lastSpawnItemPosition + this.initialSpawnDistance + 55);
			femaleZombie.@object.rotation = Quaternion.Euler(new Vector3(0, 90, 0));
			if (GameState.gameState != GameStatus.Ready)
			{
				femaleZombie.@object.animation.Play("idle");
			}
			else
			{
				femaleZombie.@object.animation.Stop();
			}
			firstCar.@object.position = new Vector3(15, 0, this.lastSpawnItemPosition + this.initialSpawnDistance + 75);
			secondCar.@object.position = new Vector3(-15, 0, this.lastSpawnItemPosition + this.initialSpawnDistance + 77);
			coach.@object.position = new Vector3(-25, 0, this.lastSpawnItemPosition + this.initialSpawnDistance + 127);
			fatZombie.@object.position = new Vector3(18, this.zombieYaxis, this.lastSpawnItemPosition + this.initialSpawnDistance + 157);
			fatZombie.@object.rotation = Quaternion.Euler(new Vector3(0, 270, 0));
			if (GameState.gameState != GameStatus.Ready)
			{
				fatZombie.@object.animation.Play("idle");
			}
			else
			{
				fatZombie.@object.animation.Stop();
			}
			billBoard.@object.position = new Vector3(65, 0, this.lastSpawnItemPosition + this.initialSpawnDistance + 157);
			billBoard.@object.rotation = Quaternion.Euler(new Vector3(270, 180, 0));
			this.lastSpawnItemPosition = billBoard.@object.position.z;
			this.screenObjectsList.push(signBoard);
			this.screenObjectsList.push(van);
			this.screenObjectsList.push(femaleZombie);
			this.screenObjectsList.push(firstCar);
			this.screenObjectsList.push(secondCar);
			this.screenObjectsList.push(coach);
			this.screenObjectsList.push(fatZombie);
			this.screenObjectsList.push(billBoard);
			spawned = true;
		}
		return spawned;
	}
	/// <summary>
	/// Flips both markers on each call; Main runs it every 0.5 s after 2 s, so the markers blink,
	/// and because each is flipped rather than set they keep the relative phase they started with.
	/// </summary>
	public virtual void ObstclePointArrow()
	{
		this.obstclePointArrow.active = !this.obstclePointArrow.active;
		this.obstclePointCross.active = !this.obstclePointCross.active;
	}
	/// <summary>
	/// Schedules the repeating jolt and marker blink. The jolt timer is skipped only when cheat
	/// mode is on, time is stopped and the state is none of Resume, Normal or Tutorial; the first
	/// jolt comes after applyJoltFirstTime (2 s) and repeats every applyJoltRepeatAfter (5 s).
	/// InvokeRepeating finds methods by name, so renaming applyJolt or ObstclePointArrow breaks
	/// these timers.
	/// </summary>
	public virtual void Main()
	{
		if (!GUIMaker.CheatMode || Time.timeScale != 0 || GameState.gameState == GameStatus.Resume || GameState.gameState == GameStatus.Normal || GameState.gameState == GameStatus.Tutorial)
		{
			this.InvokeRepeating("applyJolt", this.applyJoltFirstTime, this.applyJoltRepeatAfter);
		}
		this.InvokeRepeating("ObstclePointArrow", 2, 0.5f);
	}
}
