/*
 * Drives the in-game heads-up display: it counts kills and distance and shows each as four spaced
 * digits, drains and refills a fuel bar whose pixel width is the fuel level, and returns a
 * slow-down value once fuel runs low. Each frame it also switches dialog and weapon components on
 * or off to match the shared GameState.gameState. Start must run first, because it looks up the
 * scene objects that the other methods then use without checks. Main schedules showWeaponArrow to
 * blink the tutorial arrow and fuel bar every half second. Kills and miles are counted only while
 * the state is Normal or Resume, and passing 9999 miles ends the stage.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class HUD : MonoBehaviour
{
	public PlayerPreferences playerPreferencesScript;

	public GUIMaker GUIScript;

	public vehicleMovementPC vehicleMovementPCScript;

	public SoundManager soundManagerScript;

	private int vehicleSpeed;

	/// <summary>
	/// Scale applied to every MileTravel amount; set once in Start from the stored speed setting.
	/// </summary>
	private float mileDisplayFactor;

	public int zombiesKilled;

	/// <summary>
	/// Digit slots filled by updateZombieKilledCount; from 10000 kills up the thousands slot holds
	/// the whole quotient, e.g. 12345 gives 12.
	/// </summary>
	public int thousandsKC;

	public int hundredsKC;

	public int tensKC;

	public int unitsKC;

	public float milesDriven;

	public int thousandsMC;

	public int hundredsMC;

	public int tensMC;

	public int unitsMC;

	public Transform fuelConsumedTrans;

	[NonSerialized]
	public static GameObject fuelConsumed;

	[NonSerialized]
	public static GameObject fuelConsumedGray;

	public GameObject fuelMeter;

	public int coinsEarned;

	private Transform zombiesKilledCount;

	private Transform milesTravelled;

	private Transform bestMiles;

	public GameObject distanceCovered;

	private GameObject arrowDown;

	/// <summary>
	/// Holds the last value returned from the low-fuel branch of fuelConsume; it is not reset when
	/// fuel is higher.
	/// </summary>
	public float speedSlowFactor;

	public GameObject soundMangerObject1;

	public GameObject fuelCollectSound;

	/// <summary>
	/// Limits the low-fuel slurp sound to one play per tank; fuelReFill clears it.
	/// </summary>
	public bool isSlurpingSoundPlay;

	[NonSerialized]
	public static int sleeptime = -1;

	public HUD()
	{
		zombiesKilled = 0;
		thousandsKC = 0;
		hundredsKC = 0;
		tensKC = 0;
		unitsKC = 0;
		milesDriven = 0f;
		thousandsMC = 0;
		hundredsMC = 0;
		tensMC = 0;
		unitsMC = 0;
		coinsEarned = 0;
		speedSlowFactor = 0f;
		isSlurpingSoundPlay = false;
	}

	public virtual void Awake()
	{
	}

	public virtual void Start()
	{
		FlurryAndroid.onPageView();
		isSlurpingSoundPlay = false;
		soundMangerObject1 = GameObject.Find("SoundManager");
		fuelCollectSound = GameObject.Find("FuelCollectSound");
		GameState.gameState = GameStatus.Ready;
		vehicleMovementPC.isTippingOver = false;
		// The speed setting is read only here, so later changes to UserPrefs.speed do not change
		// distance scaling in this scene.
		vehicleSpeed = (int)UserPrefs.speed;
		mileDisplayFactor = vehicleSpeed / GUIMaker.milesTravelFactorDiv;
		GameObject killCountObject = GameObject.Find("ZombieKillCount");
		if (killCountObject != null) {
			zombiesKilledCount = killCountObject.transform.FindChild("ZombieKilled");
			updateZombieKilledCount();
		}
		GameObject milesMeterObject = GameObject.Find("MilesMeter");
		if (milesMeterObject != null) {
			milesTravelled = milesMeterObject.transform.FindChild("Miles");
			updateMilesTravelled();
		}
		GameObject bestStatsObject = GameObject.Find("BestStats");
		if (bestStatsObject != null)
		{
			bestStatsObject.guiText.text = "Your Best:\n" + PlayerPreferences.bestMiles.ToString("F1") + " Miles\n" + PlayerPreferences.bestKills + " Kills";
		}
		arrowDown = GameObject.Find("Arrow Down");
		arrowDown.guiTexture.enabled = false;
		fuelConsumed = GameObject.Find("FuelBar");
		fuelConsumedGray = GameObject.Find("FuelGrayBar");
		fuelMeter = GameObject.Find("FuelBG");
		// After a revive, the totals from before it are added back and both displays are
		// refreshed, so the run carries on from its earlier score.
		if (PlayerPreferences.isRevived) {
			zombiesKilled = zombiesKilled + PlayerPreferences.killsBfRevive;
			milesDriven += PlayerPreferences.milesBfRevive;
			updateZombieKilledCount();
			updateMilesTravelled();
		}
		if (!PlayerPreferences.isTutorial) {
			PlayerPreferences.reviveFromTutorial = true;
		}
	}

	public virtual void OnApplicationFocus(bool focus)
	{
		// Gaining focus starts an analytics session with a key picked by the test, store and paid
		// flags, then sets the user ID; losing focus ends the session. isHomePressed ends up true
		// after gaining focus and false after losing it.
		if (focus)
		{
			FlurryAndroid.setContinueSessionMillis(PlayerPreferences.flurryTimeOut);
			if (PlayerPreferences.isFlurryTest == true) {
				FlurryAndroid.onStartSession("FLURRY_TEST_API_KEY");
			} else if (!PlayerPreferences.isAmazon) {
				if (PlayerPreferences.paidVersion1 == true) {
					FlurryAndroid.enableAppCircle("FLURRY_PAID_APPCIRCLE_KEY");
					FlurryAndroid.onStartSession("FLURRY_PAID_API_KEY");
				}
				else {
					FlurryAndroid.enableAppCircle("FLURRY_FREE_APPCIRCLE_KEY");
					FlurryAndroid.onStartSession("FLURRY_FREE_API_KEY");
				}
			} else if (PlayerPreferences.paidVersion1 == true) {
				FlurryAndroid.onStartSession("FLURRY_STORE_PAID_API_KEY");
			} else {
				FlurryAndroid.onStartSession("FLURRY_STORE_FREE_API_KEY");
			}
			FlurryAndroid.setUserID(PlayerPreferences.deviceUniqueIdentifier);
			PlayerPreferences.isHomePressed = true;
		}
		else
		{
			FlurryAndroid.onEndSession();
			PlayerPreferences.isHomePressed = false;
		}
	}

	public virtual void Update()
	{
		Screen.sleepTimeout = sleeptime;
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			// Back at game over returns to the main menu; at any other time it opens the quit
			// dialog and mutes the fuel sound.
			if (GameState.gameState == GameStatus.GameOver) {
				Application.LoadLevel("MainMenu");
			} else {
				GameState.gameState = GameStatus.AskQuit;
				((FuelCollectSound)fuelCollectSound.GetComponent(typeof(FuelCollectSound))).muteSound();
			}
		}
		// These objects are looked up by name every frame, and each component is enabled only
		// while the state matches, so a state change made elsewhere shows or hides it on the next
		// frame.
		GameObject countDownObject = GameObject.Find("Count Down");
		CountDown countDown = (CountDown)countDownObject.GetComponent(typeof(CountDown));
		GameObject afterLosingObject = GameObject.Find("AfterLosingDialog");
		AfterLosingMenu afterLosingMenu = (AfterLosingMenu)afterLosingObject.GetComponent(typeof(AfterLosingMenu));
		GameObject quitDialogObject = GameObject.Find("QuitConfirmationDialog");
		QuitConfirmationDialog quitConfirmationDialog = (QuitConfirmationDialog)quitDialogObject.GetComponent(typeof(QuitConfirmationDialog));
		GameObject weaponCounterObject = GameObject.Find("WeaponCounter");
		SwitchWeapon switchWeapon = (SwitchWeapon)weaponCounterObject.GetComponentInChildren(typeof(SwitchWeapon));
		if (GameState.gameState == GameStatus.SwitchWeapon) {
			switchWeapon.enabled = true;
		} else {
			switchWeapon.enabled = false;
		}
		if (GameState.gameState == GameStatus.Ready || GameState.gameState == GameStatus.Tutorial) {
			countDown.enabled = true;
		} else {
			countDown.enabled = false;
		}
		if (GameState.gameState == GameStatus.AskQuit) {
			quitConfirmationDialog.enabled = true;
		} else {
			quitConfirmationDialog.enabled = false;
		}
	}

	public virtual void showWeaponArrow()
	{
		// Runs every 0.5 s, so each toggle keeps the arrow on for half a second and off for half a
		// second.
		if (PlayerPreferences.tutorialStep == 4 && TutorialTransaction.movement == 2 && GameState.gameState == GameStatus.Tutorial) {
			arrowDown.guiTexture.enabled = !arrowDown.guiTexture.enabled;
		} else {
			arrowDown.guiTexture.enabled = false;
		}
		// The fuel bar stays lit when nearly full (45 or more) or nearly empty (5 or less) and
		// blinks in between; at game over all three parts are hidden.
		if (fuelConsumed.guiTexture.pixelInset.width >= 45 || fuelConsumed.guiTexture.pixelInset.width <= 5) {
			fuelConsumed.guiTexture.enabled = true;
			fuelConsumedGray.guiTexture.enabled = true;
			fuelMeter.guiTexture.enabled = true;
		} else {
			fuelConsumed.guiTexture.enabled = !fuelConsumed.guiTexture.enabled;
			fuelConsumedGray.guiTexture.enabled = !fuelConsumedGray.guiTexture.enabled;
			fuelMeter.guiTexture.enabled = !fuelMeter.guiTexture.enabled;
		}
		if (GameState.gameState == GameStatus.GameOver) {
			fuelConsumed.guiTexture.enabled = false;
			fuelConsumedGray.guiTexture.enabled = false;
			fuelMeter.guiTexture.enabled = false;
		}
	}

	public virtual void ZombieKilled(int count)
	{
		if (GameState.gameState == GameStatus.Normal || GameState.gameState == GameStatus.Resume) {
			zombiesKilled = zombiesKilled + count;
			updateZombieKilledCount();
		}
	}

	public virtual void MileTravel(float miles)
	{
		if (GameState.gameState == GameStatus.Normal || GameState.gameState == GameStatus.Resume) {
			milesDriven += miles * mileDisplayFactor;
			updateMilesTravelled();
		}
	}

	public virtual void updateZombieKilledCount()
	{
		// Splits the total into digits, e.g. 1234 gives 1, 2, 3, 4.
		int remaining = zombiesKilled;
		thousandsKC = remaining / 1000;
		remaining %= 1000;
		hundredsKC = remaining / 100;
		remaining %= 100;
		tensKC = remaining / 10;
		unitsKC = remaining % 10;
		zombiesKilledCount.guiText.text = thousandsKC + "   " + hundredsKC + "   " + tensKC + "    " + unitsKC;
	}

	public virtual float fuelConsume(object speed)
	{
		// The caller passes the speed boxed as a float.
		float currentSpeed = RuntimeServices.UnboxSingle(speed);
		// Per-call drain scales inversely with tank capacity: a capacity of 1000 gives 0.2, so 20
		// pixels per call, dropping to 4 pixels once the width is under 7.
		float consumption = 200f / GUIMaker.fuelTankCapacity;
		if (fuelConsumed.guiTexture.pixelInset.width >= 7) {
			Rect fuelInset = fuelConsumed.guiTexture.pixelInset;
			fuelInset.width = fuelInset.width - consumption * 100f;
			fuelConsumed.guiTexture.pixelInset = fuelInset;
			Rect grayInset = fuelConsumedGray.guiTexture.pixelInset;
			grayInset.width = grayInset.width - consumption * 100f;
			fuelConsumedGray.guiTexture.pixelInset = grayInset;
		} else {
			Rect fuelInset = fuelConsumed.guiTexture.pixelInset;
			fuelInset.width = fuelInset.width - consumption * 20f;
			fuelConsumed.guiTexture.pixelInset = fuelInset;
			Rect grayInset = fuelConsumedGray.guiTexture.pixelInset;
			grayInset.width = grayInset.width - consumption * 20f;
			fuelConsumedGray.guiTexture.pixelInset = grayInset;
		}
		// Below 10 pixels the fuel alert is raised and a slow-down value returned; with speed 50
		// and consumption 0.2 that is 50 / 10 * 20 = 100. This returns before the sound check, so
		// the slurp sound only plays from a call that leaves the width between 10 and 25.
		if (fuelConsumed.guiTexture.pixelInset.width < 10) {
			PlayerPreferences.fuelAlert = true;
			speedSlowFactor = currentSpeed / 10f * (consumption * 100f);
			return speedSlowFactor;
		}
		if (fuelConsumed.guiTexture.pixelInset.width < 25 && !isSlurpingSoundPlay) {
			((FuelCollectSound)fuelCollectSound.GetComponent(typeof(FuelCollectSound))).playSlurpingFuelSound();
			isSlurpingSoundPlay = true;
		}
		return 0f;
	}

	public virtual void fuelReFill()
	{
		// The refill is floored and integer-divided by 200 before multiplying by 10, so it adds
		// whole steps of 10 pixels: 450 adds 20, and anything under 200 adds nothing. If the
		// result would pass 200, the bar is set to exactly 200 and the gray bar to 0.
		if (fuelConsumed.guiTexture.pixelInset.width + Mathf.FloorToInt(GUIMaker.refill) / 200 * 10 <= 200) {
			Rect fuelInset = fuelConsumed.guiTexture.pixelInset;
			fuelInset.width = fuelInset.width + Mathf.FloorToInt(GUIMaker.refill) / 200 * 10;
			fuelConsumed.guiTexture.pixelInset = fuelInset;
			Rect grayInset = fuelConsumedGray.guiTexture.pixelInset;
			grayInset.width = grayInset.width + Mathf.FloorToInt(GUIMaker.refill) / 200 * 10;
			fuelConsumedGray.guiTexture.pixelInset = grayInset;
		} else {
			Rect fuelInset = fuelConsumed.guiTexture.pixelInset;
			fuelInset.width = 200;
			fuelConsumed.guiTexture.pixelInset = fuelInset;
			Rect grayInset = fuelConsumedGray.guiTexture.pixelInset;
			grayInset.width = 0;
			fuelConsumedGray.guiTexture.pixelInset = grayInset;
		}
		// Any refill clears the alert and rearms the slurp sound for the next low tank.
		PlayerPreferences.fuelAlert = false;
		isSlurpingSoundPlay = false;
		((FuelCollectSound)fuelCollectSound.GetComponent(typeof(FuelCollectSound))).stopSlurpingSound();
	}

	public virtual void updateMilesTravelled()
	{
		int remaining = Mathf.RoundToInt(milesDriven);
		// The cap test uses the unrounded value, so 9999.3 still shows 9999 while 9999.6 takes the
		// stage-end branch.
		if (milesDriven <= 9999) {
			thousandsMC = remaining / 1000;
			remaining %= 1000;
			hundredsMC = remaining / 100;
			remaining %= 100;
			tensMC = remaining / 10;
			unitsMC = remaining % 10;
			milesTravelled.guiText.text = thousandsMC + "   " + hundredsMC + "   " + tensMC + "    " + unitsMC;
		} else {
			milesTravelled.guiText.text = "9   9   9   9";
			// Preferences are saved before the scene changes so that progress is kept.
			PlayerPreferences.Save();
			GameState.gameState = GameStatus.StageEnd;
			Application.LoadLevel("LoadingScene");
		}
	}

	public virtual void Main()
	{
		// Starts at once and repeats every half second, which sets the blink rate in
		// showWeaponArrow.
		InvokeRepeating("showWeaponArrow", 0f, 0.5f);
	}
}
