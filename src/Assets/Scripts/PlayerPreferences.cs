/*
 * Keeps the player's save data in static fields and moves it between those fields and PreviewLabs
 * PlayerPrefs storage. Load either seeds first-run defaults or reads every stored key, then
 * normalises the tutorial state and calls itemsLockCheck. Save writes the fields back and flushes
 * them. Owned vehicles and weapons sit in VehiclesPool and weaponsPool as item-name character sums
 * XOR-combined with deviceID, so an entry decodes correctly only with the same deviceID it was
 * encoded with; deviceID is set in Main. The update methods bump counters, append encoded entries
 * and recompute progress, while Awake tags the device identifier and picks the coin package name
 * from the build flags.
 */
using UnityEngine;
using PreviewLabs;
using System;
using PlayerPrefs = PreviewLabs.PlayerPrefs;

/// <summary>
/// Nearly all state here is static, so it is shared by every instance of the component and lasts
/// for the whole process; Unity does not serialize static fields.
/// </summary>
[Serializable]
public class PlayerPreferences : MonoBehaviour {

	public static Converter converterScript;
	/// <summary>
	/// Build flag read by Awake, Load, Save and Main; it changes the default weapon counts, the
	/// starting coins, the Python and M60 keys and the total weapon count.
	/// </summary>
	public static bool paidVersion1 = false;

	//database changes
	public static string userName;
	public static string gID;
	public static float sound;
	public static float totalMiles;
	public static int totalKills;
	public static float bestMiles;
	public static int bestKills;
	public static int totalCars = 7;


	public static int totalWeapons;

	public static float milesBfRevive;
	public static int killsBfRevive;
	public static int diffLevelBfRivive;
	public static bool isRevived=false;
	public static bool reviveFromTutorial = false;
	public static int difficultyLvlBfRevive;
	public static float distanceConverdBfRevive;
	public static int levelBfRevive;
	public static int maxItemsOnScreenBfRevive;
	public static bool isHomePressed=false;
	public static int carsAvailable;
	public static int weaponsAvailable;
	public static int carsUnlocked;
	public static int weaponsUnlocked;
	public static int carsPurchased;
	public static int weaponsPurchased;
	public static float progress;

	/// <summary>
	/// Set from getIMEI in Main and may get a pro or free suffix in Awake; deviceID is derived from
	/// it only in Main, so a later suffix does not change deviceID.
	/// </summary>
	public static string deviceUniqueIdentifier;
	/// <summary>
	/// Character sum of deviceUniqueIdentifier, used as the XOR key for every pool entry.
	/// </summary>
	public static int deviceID;

	/// <summary>
	/// Changed only on Amazon builds, where Awake sets it from paidVersion1.
	/// </summary>
	public static string packageName = "coinspkg";
	public static  bool JeepLock;
	public static  bool SportsCarLock;
	public static  bool Formula1Lock;
	public static  bool PickupLock;
	public static  bool SportyTruckLock;
	public static  bool AmericanClassicLock;
	public static  bool CopCarLock;
	public static  bool MerchandisedPackageLock;
	public static int tutorialStep = 0;
	public static bool isTutorialStepOne = false;
	public static bool isTutorialStepTwo = false;
	public static bool isTutorialStepThree = false;
	public static bool isTutorialStepFour = false;
	public static bool isTutorialStepFive = false;
	public static bool isTutorialStepSix = false;
	public static bool isTutorialStepSeven = false;
	public static bool isTutorial;
	public static bool firstTimeDataInsertion;
	/// <summary>
	/// Receives the pool length returned by each push; nothing in this class reads it.
	/// </summary>
	public static int newLength;
	public static bool isReviewed=false;
	public static bool firstLaunch = true;
	/// <summary>
	/// Each entry is encrypt(stringtointConvertor(name), deviceID) for an owned vehicle. Save and
	/// itemsLockCheck index it from 0 to carsAvailable - 1, so its length has to keep pace with
	/// carsAvailable.
	/// </summary>
	public static UnityScript.Lang.Array VehiclesPool = new UnityScript.Lang.Array();
	/// <summary>
	/// Matches the 24 ACH lock flags; updateProgress divides by it.
	/// </summary>
	public static float totalAchievements = 24;
	public static float doneAchievements = 0;
	public static int coinCount;

	/// <summary>
	/// Same encoding as VehiclesPool, indexed up to weaponsAvailable - 1.
	/// </summary>
	public static UnityScript.Lang.Array weaponsPool = new UnityScript.Lang.Array();

	public static bool isGetProgress= false;
	public static bool PistolLock=false;
	public static bool SMGLock=false;
	public static bool AK47Lock=false;
	public static bool M16NLock=false;
	public static bool MiniGunLock=false;
	public static bool SniperLock=false;
	public static bool PythonLock=false;
	public static bool M60Lock=false;
	public static bool ACH1Lock=false;
	public static bool ACH2Lock=false;
	public static bool ACH3Lock=false;
	public static bool ACH4Lock=false;
	public static bool ACH5Lock=false;
	public static bool ACH6Lock=false;
	public static bool ACH7Lock=false;
	public static bool ACH8Lock=false;
	public static bool ACH9Lock=false;
	public static bool ACH10Lock=false;
	public static bool ACH11Lock=false;
	public static bool ACH12Lock=false;
	public static bool ACH13Lock=false;
	public static bool ACH14Lock=false;
	public static bool ACH15Lock=false;
	public static bool ACH16Lock=false;
	public static bool ACH17Lock=false;
	public static bool ACH18Lock=false;
	public static bool ACH19Lock=false;
	public static bool ACH20Lock=false;
	public static bool ACH21Lock=false;
	public static bool ACH22Lock=false;
	public static bool ACH23Lock=false;
	public static bool ACH24Lock=false;
	public static bool allGunsEmpty = false;
	public static bool joatJeepLock = false;
	public static bool joatSportsCarLock = false;
	public static bool joatFormula1Lock = false;
	public static bool joatPickupLock = false;
	public static bool joatSportyTruckLock = false;
	public static bool joatAmericanClassicLock = false;
	public static bool joatCopCarLock = false;
	
	public static int minigunKillCount;
	public static int driveOverCount;
	/// <summary>
	/// Saved as DateTime.ToString() text and parsed back by Converter.ConverterFunction in Load.
	/// </summary>
	public static DateTime lastGameDateTime;
	public static int lgdtDiff;
	public static DateTime lastGameDateTimeFive;
	public static int lgdtDiffFive;
	public static float dtm;
	public static bool fbLike=false;
	public static bool twLike=false;
	public static bool allACH = false;
	
	public static bool pendingCall = false;
	public static string pendingCallRequest;

	public static bool shareMaster = false;
	public static bool fuelAlert = false;
	public static bool sendEmailDialog = false;
	public static bool isAnyButtonClicked = false;
	public static bool isFlurryTest = false;
	
	public static long flurryTimeOut = 36000;
	
	public static bool isAmazon = false;
	public static bool isIOS = false;
	
	/// <summary>
	/// The suffix is added only while the identifier still equals SystemInfo's value. Once it has
	/// been appended the two differ, so a second Awake does not add it again. An identifier already
	/// replaced in Main by a different getIMEI value gets no suffix.
	/// </summary>
	public void Awake () {
		if(paidVersion1==true && isAmazon==false)
		if(deviceUniqueIdentifier == SystemInfo.deviceUniqueIdentifier)
		deviceUniqueIdentifier+="pro";
		if(paidVersion1==false &&(isAmazon==true || isIOS == true))
		if(deviceUniqueIdentifier == SystemInfo.deviceUniqueIdentifier)
		deviceUniqueIdentifier+="free";
		// Only Amazon builds override packageName; other builds keep the field's initial value.
		if(isAmazon == true) {
			if(!paidVersion1) {
				packageName = "coinspkg";
			}
			else {
			 	packageName = "paidcoinspkg";
			}
		}
	}

	// Use this for initialization
	public void Start () {
		// Start resets gID to Guest. On Amazon builds Load keeps this value, adding pro for paid
		// builds, instead of querying an account.
		gID = "Guest";
		allACH = false;
	}
	
	/// <summary>
	/// Adds up the UTF-16 code of each character. Example: "smg" gives 115 + 109 + 103 = 327. An
	/// empty string gives 0 and a null string throws. Order does not matter, so any two strings
	/// with the same character sum produce the same number.
	/// </summary>
	public static int stringtointConvertor(string data){
		int sum = 0;
		int temp = 0;
		for(int i=0;i < data.Length;i++){
			temp = data[i];
			sum = sum + temp;
		}
		return sum;
	}
	
	/// <summary>
	/// XOR with the device key. Applying it twice with the same key returns the input. Example: 327
	/// ^ 5 = 322, and decrypt(322, 5) = 327.
	/// </summary>
	public static int encrypt(int prodID,int deviceID){
		return prodID^deviceID;
	}
	
	/// <summary>
	/// Same XOR as encrypt, so it undoes an encrypt made with the same deviceID.
	/// </summary>
	public static int decrypt(int data,int deviceID){
		return data^deviceID;
	}
	
	/// <summary>
	/// Writes every persistent field and then flushes. The float fields are rounded in place as
	/// well, so memory and storage agree after a save.
	/// </summary>
	public  static void Save(){
		
		//non-Database changes
		PlayerPrefs.SetString ("userName", userName);
		
		// Formatting to one decimal and parsing back rounds the value, and the rounded value is
		// stored back into the field. Example: 12.345 becomes "12.3" and then 12.3.
		string floatAdjustment = sound.ToString("F1");
		sound = float.Parse(floatAdjustment);
		PlayerPrefs.SetFloat("sound",sound);

		floatAdjustment = totalMiles.ToString("F1");
		totalMiles = float.Parse(floatAdjustment);
		PlayerPrefs.SetFloat("totalMiles",totalMiles);
		

		PlayerPrefs.SetInt("totalKills",totalKills);
		
		floatAdjustment = bestMiles.ToString("F1");
		bestMiles = float.Parse(floatAdjustment);
		PlayerPrefs.SetFloat("bestMiles",bestMiles);

		PlayerPrefs.SetInt("bestKills",bestKills);
		
		
		PlayerPrefs.SetInt("carsAvailable",carsAvailable);
		
		PlayerPrefs.SetInt("weaponsAvailable",weaponsAvailable);
		

		PlayerPrefs.SetInt("carsUnlocked",carsUnlocked);
		

		PlayerPrefs.SetInt("weaponsUnlocked",weaponsUnlocked);
		

		PlayerPrefs.SetInt("carsPurchased",carsPurchased);
		

		PlayerPrefs.SetInt("weaponsPurchased",weaponsPurchased);
		
		// Stores the pool entries still encoded, under Vehicle0, Vehicle1 and so on. Load's stored
		// path reads them back using the same counts, so carsAvailable and weaponsAvailable must
		// match the pool lengths at this point.
		for (int i = 0; i < carsAvailable; i++)
			PlayerPrefs.SetInt("Vehicle" + i,(int)VehiclesPool[i]);
		
		for (int i = 0; i < weaponsAvailable; i++)
			PlayerPrefs.SetInt("Weapon" + i,(int)weaponsPool[i]);

		PlayerPrefs.SetBool("JeepLock",JeepLock);
		

		PlayerPrefs.SetBool("SportsCarLock",SportsCarLock);
		

		PlayerPrefs.SetBool("Formula1Lock",Formula1Lock);
		

		PlayerPrefs.SetBool("PickupLock",PickupLock);
		

		PlayerPrefs.SetBool("SportyTruckLock",SportyTruckLock);
		

		PlayerPrefs.SetBool("CopCarLock",CopCarLock);
		

		PlayerPrefs.SetBool("AmericanClassicLock",AmericanClassicLock);
		

		PlayerPrefs.SetBool("MerchandisedPackageLock",MerchandisedPackageLock);
		
		PlayerPrefs.SetBool("PistolLock",PistolLock);
		PlayerPrefs.SetBool("SMGLock",SMGLock);
		PlayerPrefs.SetBool("AK47Lock",AK47Lock);
		PlayerPrefs.SetBool("M16NLock",M16NLock);
		PlayerPrefs.SetBool("MiniGunLock",MiniGunLock);
		PlayerPrefs.SetBool("SniperLock",SniperLock);
		
		// Python and M60 keys are written only on paid builds, matching Load, which reads them
		// only when paid.
		if(paidVersion1==true) {
			PlayerPrefs.SetBool("PythonLock",PythonLock);
			PlayerPrefs.SetBool("M60Lock",M60Lock);
		}

		
		floatAdjustment = progress.ToString("F1");
		progress = float.Parse(floatAdjustment);
		PlayerPrefs.SetFloat("progress",progress);
		
		PlayerPrefs.SetFloat("totalAchievements",totalAchievements);
		
		PlayerPrefs.SetFloat("doneAchievements",doneAchievements);
		
		PlayerPrefs.SetInt("coinCount",coinCount);
		
		PlayerPrefs.SetInt("tutorialStep",tutorialStep);
		
		PlayerPrefs.SetBool("isTutorialStepOne",isTutorialStepOne);
		PlayerPrefs.SetBool("isTutorialStepTwo",isTutorialStepTwo);
		PlayerPrefs.SetBool("isTutorialStepThree",isTutorialStepThree);
		PlayerPrefs.SetBool("isTutorialStepFour",isTutorialStepFour);
		PlayerPrefs.SetBool("isTutorialStepFive",isTutorialStepFive);
		PlayerPrefs.SetBool("isTutorialStepSix",isTutorialStepSix);
		PlayerPrefs.SetBool("isTutorialStepSeven",isTutorialStepSeven);
		PlayerPrefs.SetBool("isTutorial",isTutorial);
		
		PlayerPrefs.SetBool("isReviewed",isReviewed);
		PlayerPrefs.SetBool("firstTimeDataInsertion",firstTimeDataInsertion);
		
		PlayerPrefs.SetBool("ACH1Lock",ACH1Lock);
		PlayerPrefs.SetBool("ACH2Lock",ACH2Lock);
		PlayerPrefs.SetBool("ACH3Lock",ACH3Lock);
		PlayerPrefs.SetBool("ACH4Lock",ACH4Lock);
		PlayerPrefs.SetBool("ACH5Lock",ACH5Lock);
		PlayerPrefs.SetBool("ACH6Lock",ACH6Lock);
		PlayerPrefs.SetBool("ACH7Lock",ACH7Lock);
		PlayerPrefs.SetBool("ACH8Lock",ACH8Lock);
		PlayerPrefs.SetBool("ACH9Lock",ACH9Lock);
		PlayerPrefs.SetBool("ACH10Lock",ACH10Lock);
		PlayerPrefs.SetBool("ACH11Lock",ACH11Lock);
		PlayerPrefs.SetBool("ACH12Lock",ACH12Lock);
		PlayerPrefs.SetBool("ACH13Lock",ACH13Lock);
		PlayerPrefs.SetBool("ACH14Lock",ACH14Lock);
		PlayerPrefs.SetBool("ACH15Lock",ACH15Lock);
		PlayerPrefs.SetBool("ACH16Lock",ACH16Lock);
		PlayerPrefs.SetBool("ACH17Lock",ACH17Lock);
		PlayerPrefs.SetBool("ACH18Lock",ACH18Lock);
		PlayerPrefs.SetBool("ACH19Lock",ACH19Lock);
		PlayerPrefs.SetBool("ACH20Lock",ACH20Lock);
		PlayerPrefs.SetBool("ACH21Lock",ACH21Lock);
		PlayerPrefs.SetBool("ACH22Lock",ACH22Lock);
		PlayerPrefs.SetBool("ACH23Lock",ACH23Lock);
		PlayerPrefs.SetBool("ACH24Lock",ACH24Lock);
		PlayerPrefs.SetBool("allGunsEmpty",allGunsEmpty);
		
		PlayerPrefs.SetBool("joatJeepLock",joatJeepLock);
		PlayerPrefs.SetBool("joatSportsCarLock",joatSportsCarLock);
		PlayerPrefs.SetBool("joatFormula1Lock",joatFormula1Lock);
		PlayerPrefs.SetBool("joatPickupLock",joatPickupLock);
		PlayerPrefs.SetBool("joatSportyTruckLock",joatSportyTruckLock);
		PlayerPrefs.SetBool("joatAmericanClassicLock",joatAmericanClassicLock);
		PlayerPrefs.SetBool("joatCopCarLock",joatCopCarLock);
		
		PlayerPrefs.SetInt("minigunKillCount",minigunKillCount);
		// DateTime text uses the current culture's format; Load parses it back with
		// Converter.ConverterFunction.
		PlayerPrefs.SetString("lastGameDateTime",lastGameDateTime.ToString());
		PlayerPrefs.SetInt("lgdtDiff",lgdtDiff);
		
		PlayerPrefs.SetString("lastGameDateTimeFive",lastGameDateTimeFive.ToString());
		PlayerPrefs.SetInt("lgdtDiffFive",lgdtDiffFive);
		PlayerPrefs.SetFloat("dtm",dtm);
		PlayerPrefs.SetBool("fbLike",fbLike);
		PlayerPrefs.SetBool("twLike",twLike);
		PlayerPrefs.SetInt("driveOverCount",driveOverCount);

		PlayerPrefs.SetBool("pendingCall",pendingCall);
		// pendingCallRequest is saved as it stands; on first run Load gives it the default
		// <Game></Game>.
		PlayerPrefs.SetString("pendingCallRequest",pendingCallRequest);

		PlayerPrefs.SetBool("isGetProgress",isGetProgress);

		// The PreviewLabs Set calls above are persisted by this Flush.
		PlayerPrefs.Flush();
	}
	
	/// <summary>
	/// Load picks between first-run defaults and stored values, fills every field, and in the
	/// stored case rebuilds the pools and checks locks. The in-memory firstTimeDataInsertion flag
	/// and the stored key together decide the path.
	/// </summary>
	public static void Load (){
		
		int storedDataState = 0;
		
		// Four cases. Field false and stored false: storedDataState 0, field set true, defaults
		// path. Field true and stored true: state 1, field set false, stored path without
		// rebuilding the pools. Field false and stored true: state 0, stored path that rebuilds
		// the pools from storage. Field true and stored false matches no branch, so the field
		// stays true and the defaults path runs.
		if(firstTimeDataInsertion == false && PlayerPrefs.GetBool("firstTimeDataInsertion") == false) {
			storedDataState = 0;
			firstTimeDataInsertion = true;
		}else if (firstTimeDataInsertion == true && PlayerPrefs.GetBool("firstTimeDataInsertion") == true){
			storedDataState = 1;
			firstTimeDataInsertion = false;
		}else if (firstTimeDataInsertion == false && PlayerPrefs.GetBool("firstTimeDataInsertion") == true){
			storedDataState = 0;
			firstTimeDataInsertion = false;
		}
		// The defaults path still prefers stored values where a key exists, since each Get has a
		// fallback. The pools, however, always get the default entries pushed onto whatever they
		// already hold; they are not cleared first.
		if(firstTimeDataInsertion == true) {
			
			//DataBase changes
			
			if(!isAmazon) {
				// A null account becomes Guest. A paid build appends pro to a real account, so one
				// account gets separate free and paid names.
				gID = RRSocialNetworkPluginKit.getGmailAccount();
				if(gID == null) {
					gID="Guest";
				} else {
					if(paidVersion1==true)
					gID+="pro";
				}
			} else {

				if(paidVersion1==true)
					gID+="pro";

			}
			// The first-run name falls back to the gID chosen above.
			userName = PlayerPrefs.GetString ("userName",gID);
			
			sound = PlayerPrefs.GetFloat ("sound", 5f);
			
			totalMiles = PlayerPrefs.GetFloat ("totalMiles", 0f);
			
			totalKills = PlayerPrefs.GetInt ("totalKills", 0);
			
			bestMiles = PlayerPrefs.GetFloat ("bestMiles", 0f);
			
			bestKills = PlayerPrefs.GetInt ("bestKills", 0);

			MerchandisedPackageLock = PlayerPrefs.GetBool("MerchandisedPackageLock",true);

			// Two cars start available and unlocked, matching the two entries pushed into
			// VehiclesPool below; JeepLock and PickupLock default to false for those two.
			carsAvailable = PlayerPrefs.GetInt ("carsAvailable", 2);
			

			carsUnlocked = PlayerPrefs.GetInt ("carsUnlocked", 2);
			

			carsPurchased = PlayerPrefs.GetInt ("carsPurchased", 0);
			
			JeepLock = PlayerPrefs.GetBool("JeepLock",false);
			
			SportsCarLock = PlayerPrefs.GetBool("SportsCarLock",true);
			
			Formula1Lock = PlayerPrefs.GetBool("Formula1Lock",true);
			
			PickupLock = PlayerPrefs.GetBool("PickupLock",false);
			
			SportyTruckLock = PlayerPrefs.GetBool("SportyTruckLock",true);
			
			AmericanClassicLock = PlayerPrefs.GetBool("AmericanClassicLock",true);
			
			CopCarLock = PlayerPrefs.GetBool("CopCarLock",true);

			// These two pushes give the pool exactly carsAvailable entries on a fresh install, so
			// Save's Vehicle loop stays in range.
			newLength = VehiclesPool.push (encrypt(stringtointConvertor("thedefender"),deviceID));
			newLength = VehiclesPool.push (encrypt(stringtointConvertor("transporter"),deviceID));

			// Paid builds start with 5 weapons and free builds with 3. The pushes below match
			// these counts: python, m60, pistol, smg, ak47 for paid, and pistol, smg, ak47 for
			// free.
			if(paidVersion1==true) {
				weaponsAvailable = PlayerPrefs.GetInt ("weaponsAvailable", 5);
				

				weaponsUnlocked = PlayerPrefs.GetInt ("weaponsUnlocked", 5);
			}else { 
				weaponsAvailable = PlayerPrefs.GetInt ("weaponsAvailable", 3);
				

				weaponsUnlocked = PlayerPrefs.GetInt ("weaponsUnlocked", 3);
			}
			
			weaponsPurchased = PlayerPrefs.GetInt ("weaponsPurchased", 0);
			
			PistolLock = PlayerPrefs.GetBool("PistolLock",false);
			
			SMGLock = PlayerPrefs.GetBool("SMGLock",false);
			
			AK47Lock = PlayerPrefs.GetBool("AK47Lock",false);
			
			M16NLock = PlayerPrefs.GetBool("M16NLock",true);
			
			MiniGunLock = PlayerPrefs.GetBool("MiniGunLock",true);
			
			SniperLock = PlayerPrefs.GetBool("SniperLock",true);
			
			// On paid builds python and m60 are pushed before the three shared weapons, so they
			// take indexes 0 and 1 in weaponsPool.
			if(paidVersion1==true) { PythonLock = PlayerPrefs.GetBool("PythonLock",false);
			

			M60Lock = PlayerPrefs.GetBool("M60Lock",false);
				newLength = weaponsPool.push (encrypt(stringtointConvertor("python"),deviceID));
				newLength = weaponsPool.push (encrypt(stringtointConvertor("m60"),deviceID));
			}
			
			newLength = weaponsPool.push (encrypt(stringtointConvertor("pistol"),deviceID));
			newLength = weaponsPool.push (encrypt(stringtointConvertor("smg"),deviceID));
			newLength = weaponsPool.push (encrypt(stringtointConvertor("ak47"),deviceID));
			
			// Both branches give the same defaults: 60 coins for paid builds and 0 otherwise.
			if(!isAmazon) {
			if(paidVersion1==true)
				coinCount = PlayerPrefs.GetInt ("coinCount", 60);
			else
				coinCount = PlayerPrefs.GetInt ("coinCount", 0);
			
			} else {
				if(paidVersion1==true)
					coinCount = PlayerPrefs.GetInt ("coinCount", 60);
				else
					coinCount = PlayerPrefs.GetInt ("coinCount", 0);
			}
			
			progress = PlayerPrefs.GetFloat ("progress", 0f);
			
			totalAchievements = PlayerPrefs.GetFloat ("totalAchievements", 24f);
			
			doneAchievements = PlayerPrefs.GetFloat ("doneAchievements", 0f);
			
			// The tutorial starts at step 1 with all seven step flags clear.
			tutorialStep = PlayerPrefs.GetInt("tutorialStep",1);
			
			isTutorialStepOne = PlayerPrefs.GetBool("isTutorialStepOne",false);
			isTutorialStepTwo = PlayerPrefs.GetBool("isTutorialStepTwo",false);
			isTutorialStepThree = PlayerPrefs.GetBool("isTutorialStepThree",false);
			isTutorialStepFour = PlayerPrefs.GetBool("isTutorialStepFour",false);
			isTutorialStepFive = PlayerPrefs.GetBool("isTutorialStepFive",false);
			isTutorialStepSix = PlayerPrefs.GetBool("isTutorialStepSix",false);
			isTutorialStepSeven = PlayerPrefs.GetBool("isTutorialStepSeven",false);
			
			isTutorial = PlayerPrefs.GetBool("isTutorial",false);
			isReviewed = PlayerPrefs.GetBool("isReviewed",false);
			
			// Replaces the value set by the state check with the stored key, or true if none
			// exists. That decides which case the next Load call hits.
			firstTimeDataInsertion = PlayerPrefs.GetBool("firstTimeDataInsertion",true);
			
			ACH1Lock = PlayerPrefs.GetBool("ACH1Lock",true);
			ACH2Lock = PlayerPrefs.GetBool("ACH2Lock",true);
			ACH3Lock = PlayerPrefs.GetBool("ACH3Lock",true);
			ACH4Lock = PlayerPrefs.GetBool("ACH4Lock",true);
			ACH5Lock = PlayerPrefs.GetBool("ACH5Lock",true);
			ACH6Lock = PlayerPrefs.GetBool("ACH6Lock",true);
			ACH7Lock = PlayerPrefs.GetBool("ACH7Lock",true);
			ACH8Lock = PlayerPrefs.GetBool("ACH8Lock",true);
			ACH9Lock = PlayerPrefs.GetBool("ACH9Lock",true);
			ACH10Lock = PlayerPrefs.GetBool("ACH10Lock",true);
			ACH11Lock = PlayerPrefs.GetBool("ACH11Lock",true);
			ACH12Lock = PlayerPrefs.GetBool("ACH12Lock",true);
			ACH13Lock = PlayerPrefs.GetBool("ACH13Lock",true);
			ACH14Lock = PlayerPrefs.GetBool("ACH14Lock",true);
			ACH15Lock = PlayerPrefs.GetBool("ACH15Lock",true);
			ACH16Lock = PlayerPrefs.GetBool("ACH16Lock",true);
			ACH17Lock = PlayerPrefs.GetBool("ACH17Lock",true);
			ACH18Lock = PlayerPrefs.GetBool("ACH18Lock",true);
			ACH19Lock = PlayerPrefs.GetBool("ACH19Lock",true);
			ACH20Lock = PlayerPrefs.GetBool("ACH20Lock",true);
			ACH21Lock = PlayerPrefs.GetBool("ACH21Lock",true);
			ACH22Lock = PlayerPrefs.GetBool("ACH22Lock",true);
			ACH23Lock = PlayerPrefs.GetBool("ACH23Lock",true);
			ACH24Lock = PlayerPrefs.GetBool("ACH24Lock",true);
			allGunsEmpty = PlayerPrefs.GetBool("allGunsEmpty",false);
			
			joatJeepLock = PlayerPrefs.GetBool("joatJeepLock",true);
			joatSportsCarLock = PlayerPrefs.GetBool("joatSportsCarLock",true);
			joatFormula1Lock = PlayerPrefs.GetBool("joatFormula1Lock",true);
			joatPickupLock = PlayerPrefs.GetBool("joatPickupLock",true);
			joatSportyTruckLock = PlayerPrefs.GetBool("joatSportyTruckLock",true);
			joatAmericanClassicLock = PlayerPrefs.GetBool("joatAmericanClassicLock",true);
			joatCopCarLock = PlayerPrefs.GetBool("joatCopCarLock",true);
			
			minigunKillCount = PlayerPrefs.GetInt("minigunKillCount",0);
			
			// On the defaults path both timestamps are set to the current time, not read from
			// storage.
			lastGameDateTime = System.DateTime.Now;
			lgdtDiff = PlayerPrefs.GetInt("lgdtDiff",1);
			
			lastGameDateTimeFive = System.DateTime.Now;
			lgdtDiffFive = PlayerPrefs.GetInt("lgdtDiffFive",1);
			
			dtm = PlayerPrefs.GetFloat("dtm",0f);
			
			fbLike = PlayerPrefs.GetBool("fbLike",false);
			twLike =PlayerPrefs.GetBool("twLike",false);
			
			driveOverCount = PlayerPrefs.GetInt("driveOverCount",0);
			
			pendingCall= PlayerPrefs.GetBool("pendingCall",false);
			pendingCallRequest  = PlayerPrefs.GetString("pendingCallRequest","<Game></Game>");

			isGetProgress = PlayerPrefs.GetBool("isGetProgress",false);
			
		} else {
			
			// non database changes
			
			userName = PlayerPrefs.GetString ("userName");
			
			// From here on every key is read without a fallback, so a key that was never written
			// gets whatever the library returns for a missing key.
			sound = PlayerPrefs.GetFloat ("sound");
			
			totalMiles = PlayerPrefs.GetFloat ("totalMiles");
			

			totalKills = PlayerPrefs.GetInt ("totalKills");
			
			bestMiles = PlayerPrefs.GetFloat ("bestMiles");
			

			bestKills = PlayerPrefs.GetInt ("bestKills");
			

			carsAvailable = PlayerPrefs.GetInt ("carsAvailable");
			

			weaponsAvailable = PlayerPrefs.GetInt ("weaponsAvailable");
			

			carsUnlocked = PlayerPrefs.GetInt ("carsUnlocked");
			

			weaponsUnlocked = PlayerPrefs.GetInt ("weaponsUnlocked");
			

			carsPurchased = PlayerPrefs.GetInt ("carsPurchased");
			

			weaponsPurchased = PlayerPrefs.GetInt ("weaponsPurchased");
			
			
			progress = PlayerPrefs.GetFloat ("progress");
			
			
			JeepLock = PlayerPrefs.GetBool("JeepLock");
			

			SportsCarLock = PlayerPrefs.GetBool("SportsCarLock");
			

			Formula1Lock = PlayerPrefs.GetBool("Formula1Lock");
			

			PickupLock = PlayerPrefs.GetBool("PickupLock");
			

			SportyTruckLock = PlayerPrefs.GetBool("SportyTruckLock");
			

			AmericanClassicLock = PlayerPrefs.GetBool("AmericanClassicLock");
			
			MerchandisedPackageLock = PlayerPrefs.GetBool("MerchandisedPackageLock");
			
			CopCarLock = PlayerPrefs.GetBool("CopCarLock");
			
			PistolLock = PlayerPrefs.GetBool("PistolLock");
			SMGLock = PlayerPrefs.GetBool("SMGLock");
			AK47Lock = PlayerPrefs.GetBool("AK47Lock");
			
			M16NLock = PlayerPrefs.GetBool("M16NLock");
			
			MiniGunLock = PlayerPrefs.GetBool("MiniGunLock");
			
			SniperLock = PlayerPrefs.GetBool("SniperLock");
			
			if(paidVersion1==true) {
				PythonLock = PlayerPrefs.GetBool("PythonLock");
			

			M60Lock = PlayerPrefs.GetBool("M60Lock");
			}
			progress = PlayerPrefs.GetFloat ("progress");
			totalAchievements = PlayerPrefs.GetFloat ("totalAchievements");
			doneAchievements = PlayerPrefs.GetFloat ("doneAchievements");
			
			coinCount = PlayerPrefs.GetInt ("coinCount");

			isTutorial = PlayerPrefs.GetBool("isTutorial");

			tutorialStep = PlayerPrefs.GetInt("tutorialStep");

			isTutorialStepOne = PlayerPrefs.GetBool("isTutorialStepOne");
			isTutorialStepTwo = PlayerPrefs.GetBool("isTutorialStepTwo");
			isTutorialStepThree = PlayerPrefs.GetBool("isTutorialStepThree");
			isTutorialStepFour = PlayerPrefs.GetBool("isTutorialStepFour");
			isTutorialStepFive = PlayerPrefs.GetBool("isTutorialStepFive");
			isTutorialStepSix = PlayerPrefs.GetBool("isTutorialStepSix");
			isTutorialStepSeven = PlayerPrefs.GetBool("isTutorialStepSeven");

			// Normalises tutorial state. A finished tutorial forces step 8 with all seven flags
			// set. Otherwise a stored step of 0, for example a missing key, restarts at step 1
			// with all flags clear, and any other step keeps its stored flags.
			if(isTutorial == true) {
				tutorialStep = 8;
				isTutorialStepOne = true;
				isTutorialStepTwo = true;
				isTutorialStepThree = true;
				isTutorialStepFour = true;
				isTutorialStepFive = true;
				isTutorialStepSix = true;
				isTutorialStepSeven = true;

			}else if(tutorialStep == 0) {
				tutorialStep = 1;
				isTutorialStepOne = false;
				isTutorialStepTwo = false;
				isTutorialStepThree = false;
				isTutorialStepFour = false;
				isTutorialStepFive = false;
				isTutorialStepSix = false;
				isTutorialStepSeven = false;
			}
			isReviewed = PlayerPrefs.GetBool("isReviewed");
			// The stored flag overrides the value chosen by the state check, which controls the
			// path on the next Load.
			firstTimeDataInsertion = PlayerPrefs.GetBool("firstTimeDataInsertion");
			
			ACH1Lock = PlayerPrefs.GetBool("ACH1Lock");
			ACH2Lock = PlayerPrefs.GetBool("ACH2Lock");
			ACH3Lock = PlayerPrefs.GetBool("ACH3Lock");
			ACH4Lock = PlayerPrefs.GetBool("ACH4Lock");
			ACH5Lock = PlayerPrefs.GetBool("ACH5Lock");
			ACH6Lock = PlayerPrefs.GetBool("ACH6Lock");
			ACH7Lock = PlayerPrefs.GetBool("ACH7Lock");
			ACH8Lock = PlayerPrefs.GetBool("ACH8Lock");
			ACH9Lock = PlayerPrefs.GetBool("ACH9Lock");
			ACH10Lock = PlayerPrefs.GetBool("ACH10Lock");
			ACH11Lock = PlayerPrefs.GetBool("ACH11Lock");
			ACH12Lock = PlayerPrefs.GetBool("ACH12Lock");
			ACH13Lock = PlayerPrefs.GetBool("ACH13Lock");
			ACH14Lock = PlayerPrefs.GetBool("ACH14Lock");
			ACH15Lock = PlayerPrefs.GetBool("ACH15Lock");
			ACH16Lock = PlayerPrefs.GetBool("ACH16Lock");
			ACH17Lock = PlayerPrefs.GetBool("ACH17Lock");
			ACH18Lock = PlayerPrefs.GetBool("ACH18Lock");
			ACH19Lock = PlayerPrefs.GetBool("ACH19Lock");
			ACH20Lock = PlayerPrefs.GetBool("ACH20Lock");
			ACH21Lock = PlayerPrefs.GetBool("ACH21Lock");
			ACH22Lock = PlayerPrefs.GetBool("ACH22Lock");
			ACH23Lock = PlayerPrefs.GetBool("ACH23Lock");
			ACH24Lock = PlayerPrefs.GetBool("ACH24Lock");
			allGunsEmpty = PlayerPrefs.GetBool("allGunsEmpty");
			
			joatJeepLock = PlayerPrefs.GetBool("joatJeepLock");
			joatSportsCarLock = PlayerPrefs.GetBool("joatSportsCarLock");
			joatFormula1Lock = PlayerPrefs.GetBool("joatFormula1Lock");
			joatPickupLock = PlayerPrefs.GetBool("joatPickupLock");
			joatSportyTruckLock = PlayerPrefs.GetBool("joatSportyTruckLock");
			joatAmericanClassicLock = PlayerPrefs.GetBool("joatAmericanClassicLock");
			joatCopCarLock = PlayerPrefs.GetBool("joatCopCarLock");
			
			minigunKillCount = PlayerPrefs.GetInt("minigunKillCount");
			
			// The date strings come from Save's DateTime.ToString() output and are parsed by the
			// Converter class.
			lastGameDateTime = Converter.ConverterFunction(PlayerPrefs.GetString("lastGameDateTime"));
			lgdtDiff = PlayerPrefs.GetInt("lgdtDiff");
			
			lastGameDateTimeFive = Converter.ConverterFunction(PlayerPrefs.GetString("lastGameDateTimeFive"));
			lgdtDiffFive = PlayerPrefs.GetInt("lgdtDiffFive");
			
			dtm = PlayerPrefs.GetFloat("dtm");
			
			fbLike = PlayerPrefs.GetBool("fbLike");
			twLike =PlayerPrefs.GetBool("twLike");
			
			driveOverCount = PlayerPrefs.GetInt("driveOverCount");
			
			pendingCall = PlayerPrefs.GetBool("pendingCall");
			pendingCallRequest = PlayerPrefs.GetString("pendingCallRequest");
			
			isGetProgress = PlayerPrefs.GetBool("isGetProgress");

			// Only state 0 rebuilds the pools, appending one stored Vehicle or Weapon value per
			// available slot. In state 1 the pools already in memory are kept.
			if(storedDataState == 0) {
				for(int i = 0 ; i< carsAvailable; i++) {
					VehiclesPool.push(PlayerPrefs.GetInt("Vehicle"+i));
				}
				
				for(int j = 0 ; j< weaponsAvailable; j++) {
					
					weaponsPool.push(PlayerPrefs.GetInt("Weapon"+j));
				}
				
			}
			// Runs after the pools and lock flags are loaded, because it decodes the pool entries
			// against the loaded lock fields.
			itemsLockCheck();
		}
		
	}
	
	/// <summary>
	/// For each pool entry it decodes the value with deviceID and finds the lock flag whose name
	/// has the same character sum.
	/// </summary>
	public static void itemsLockCheck() {
		
		// Reads indexes 0 to weaponsAvailable - 1, so weaponsPool must have at least that many
		// entries.
		for(int i = 0;  i<weaponsAvailable;i++) {
			// Example with key 5: a stored 322 decodes to 327, which equals the sum for "smg" and
			// selects the SMGLock branch.
			int tempWeaponNameInt = decrypt((int)weaponsPool[i],deviceID);
			if(tempWeaponNameInt == stringtointConvertor("pistol")) 
			{
				if(PistolLock == false)
					PistolLock = false;
				else
					PistolLock = true;
				
			}
			if(tempWeaponNameInt == stringtointConvertor("smg")) 
			{
				if(SMGLock == false)
					SMGLock = false;
				else
					SMGLock = true;
			}
			if(tempWeaponNameInt == stringtointConvertor("ak47")) 
			{
				if(AK47Lock == false)
					AK47Lock = false;
				else
					AK47Lock = true;
			}
			if(tempWeaponNameInt == stringtointConvertor("m16")) 
			{
				if(M16NLock == false)
					M16NLock = false;
				else
					M16NLock = true;
			}
			
			if(tempWeaponNameInt == stringtointConvertor("minigun")) 
			{
				if(MiniGunLock == false)
					MiniGunLock = false;
				else
					MiniGunLock = true;
			}
			if(tempWeaponNameInt == stringtointConvertor("sniper")) 
			{
				if(SniperLock == false)
					SniperLock = false;
				else
					SniperLock = true;
			}
			if(tempWeaponNameInt == stringtointConvertor("python")) 
			{
				if(PythonLock == false)
					PythonLock = false;
				else
					PythonLock = true;
			}
			if(tempWeaponNameInt == stringtointConvertor("m60")) 
			{
				if(M60Lock == false)
					M60Lock = false;
				else
					M60Lock = true;
			}
			
		}
		
		// Reads indexes 0 to carsAvailable - 1, so VehiclesPool must have at least that many
		// entries.
		for(int i = 0;  i<carsAvailable;i++) {
			// Decoding uses the current deviceID; entries encoded under a different key will not
			// match any name.
			int tempVehicleNameInt = decrypt((int)VehiclesPool[i],deviceID);
			if(tempVehicleNameInt == stringtointConvertor("thedefender")) 
			{
				if(JeepLock == false)
					JeepLock = false;
				else
					JeepLock = true;
			}
			if(tempVehicleNameInt == stringtointConvertor("gtspeedster")) 
			{
				if(SportsCarLock == false)
					SportsCarLock = false;
				else
					SportsCarLock = true;
			}
			if(tempVehicleNameInt == stringtointConvertor("formula1")) 
			{
				if(Formula1Lock == false)
					Formula1Lock = false;
				else
					Formula1Lock = true;
			}
			if(tempVehicleNameInt == stringtointConvertor("transporter")) 
			{
				if(PickupLock == false)
					PickupLock = false;
				else
					PickupLock = true;
			}
			if(tempVehicleNameInt == stringtointConvertor("transporterturbu")) 
			{
				if(SportyTruckLock == false)
					SportyTruckLock = false;
				else
					SportyTruckLock = true;
			}
			if(tempVehicleNameInt == stringtointConvertor("americanclassic")) 
			{
				if(AmericanClassicLock == false)
					AmericanClassicLock = false;
				else
					AmericanClassicLock = true;
			}
			if(tempVehicleNameInt == stringtointConvertor("merchandisedpackage")) 
			{
				if(MerchandisedPackageLock == false)
					MerchandisedPackageLock = false;
				else
					MerchandisedPackageLock = true;
			}
			if(tempVehicleNameInt == stringtointConvertor("copcar")) 
			{
				if(CopCarLock == false)
					CopCarLock = false;
				else
					CopCarLock = true;
			}
		}
	}
	
	public static void updateUserName(string newName){
		if(userName != newName){
			userName = newName;
		}
	}
	
	/// <summary>
	/// Replaces the level as given, with no range check.
	/// </summary>
	public static void updateSound(float newSound){
		if(newSound != sound)
			sound = newSound;
	}

	/// <summary>
	/// Adds one run's distance to the running total.
	/// </summary>
	public static void updateTotalMiles(float miles){
		totalMiles += miles;
	}

	public static void updateTotalKills(int kills){
		totalKills += kills;
	}

	/// <summary>
	/// Returns true only for a strictly larger value. Example: best 10.0 and new 10.0 returns false
	/// and leaves bestMiles unchanged.
	/// </summary>
	public static bool updateBestMiles(float newBestMiles){
		bool updatedOrNot = false;
		if(newBestMiles > bestMiles){
			bestMiles =  newBestMiles;
			updatedOrNot = true ;
		}
		return updatedOrNot;
	}

	/// <summary>
	/// Same rule as updateBestMiles: an equal count is not a new best.
	/// </summary>
	public static bool updateBestKills(int newBestKills){
		bool updatedOrNot = false;
		if(newBestKills > bestKills){
			bestKills =  newBestKills;
			updatedOrNot = true ;
		}
		return updatedOrNot;
	}

	/// <summary>
	/// The available count is always rebuilt from its two parts. Example: 2 unlocked + 1 purchased
	/// gives 3.
	/// </summary>
	public static void updateCarsAvailable(){
		carsAvailable = carsUnlocked + carsPurchased;
	}

	public static void updateWeaponsAvailable(){
		weaponsAvailable = weaponsUnlocked + weaponsPurchased;
	}

	/// <summary>
	/// Increments the count, recomputes the available total, then appends one encoded entry, so the
	/// pool length grows with carsAvailable. For itemsLockCheck to recognise the entry, prodID must
	/// equal the character sum of one of the names it tests.
	/// </summary>
	public static void updateCarsUnlocked(int prodID){
		carsUnlocked ++;
		updateCarsAvailable();
		int tempFinalEncryptedVehicleNameInt = encrypt(prodID,deviceID);
		newLength = VehiclesPool.push (tempFinalEncryptedVehicleNameInt);
	}
	
	/// <summary>
	/// Same steps as updateCarsUnlocked for weapons, keeping weaponsPool in step with
	/// weaponsAvailable.
	/// </summary>
	public static void updateWeaponsUnlocked(int prodID){
		weaponsUnlocked ++;
		updateWeaponsAvailable();
		int tempFinalEncryptedWeaponNameInt = encrypt(prodID,deviceID);
		newLength = weaponsPool.push (tempFinalEncryptedWeaponNameInt);
	}

	/// <summary>
	/// Same as updateCarsUnlocked but counts a purchase; both kinds of entry go into the same pool.
	/// </summary>
	public static void updateCarsPurchased(int prodID){
		carsPurchased ++;
		updateCarsAvailable();
		int tempFinalEncryptedVehicleNameInt = encrypt(prodID,deviceID);
		newLength = VehiclesPool.push (tempFinalEncryptedVehicleNameInt);
	}
	
	/// <summary>
	/// Weapon counterpart of updateCarsPurchased.
	/// </summary>
	public static void updateWeaponsPurchased(int prodID){
		weaponsPurchased ++;
		updateWeaponsAvailable();
		int tempFinalEncryptedWeaponNameInt = encrypt(prodID,deviceID);
		newLength = weaponsPool.push (tempFinalEncryptedWeaponNameInt);
	}

	public static void updateProgress() {
		
		// The guard avoids dividing by zero. Example: 7 of 24 gives 29.17 percent, which rounds to
		// 29.
		if(totalAchievements > 0)
			progress =  Mathf.RoundToInt((doneAchievements/totalAchievements)*100);
		else progress = 0; 
		
		// Only exactly 100 sets allACH, for example 24 of 24; nothing here sets it back to false.
		if(progress == 100) allACH = true;
	}
	
	/// <summary>
	/// Sets the total weapon count from the build flag and derives the XOR key. Pool entries
	/// encoded or decoded before this runs use the earlier deviceID.
	/// </summary>
	public void Main () {
		
		if(!paidVersion1)
			totalWeapons = 6;
		else
			totalWeapons = 8;
		
		deviceUniqueIdentifier = RRSocialNetworkPluginKit.getIMEI();
		// The key is the character sum of the identifier returned by getIMEI, so two identifiers
		// with the same sum give the same key.
		deviceID = stringtointConvertor(deviceUniqueIdentifier);
	}
}
