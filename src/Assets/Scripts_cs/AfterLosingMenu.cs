/*
 * Drives the screen shown after a run ends. While GameState is GameOver, OnGUI first offers a paid
 * revive with a countdown, then runs the end-of-run bookkeeping once. After that it shows, in
 * order of priority, a username prompt, a review prompt, each newly earned achievement in turn,
 * and finally the run's stats with navigation buttons. Progress moves through shared fields rather
 * than calls: checkGameOver steps 0→1→2, Update copies tempAchNameX into achNameX and turns
 * checkDialouge off once no achievement is left, and the static response carries server replies
 * back to OnGUI. Server calls are WWW form posts with XML replies; failed achievement, package and
 * coin-spend calls are appended to PlayerPreferences.pendingCallRequest, which SyncRequest resends
 * at Start.
 */
using UnityEngine;
using System;
using System.IO;
using System.Xml;
using System.Collections;

[Serializable]
public class AfterLosingMenu : MonoBehaviour {
	
	public PlayerPreferences playerPreferencesScript;
	
	/// <summary>
	/// Source of the run's milesDriven, zombiesKilled and coinsEarned. If it is not assigned in the
	/// inspector, Start looks it up on the GameObject named HUD. Every branch past the revive offer
	/// reads it, as do the purchase callback and the score request.
	/// </summary>
	public HUD HUDScript;
	
	public GUIStyle leftSidelabel;
	public GUIStyle notelabel;
	public GUIStyle msglabel;
	public GUIStyle bkgImage;
	public GUIStyle bkgImageRevive;
	public GUIStyle shareProgressbtn;
	public GUIStyle logoStyle;
	public GUIStyle noteStyle;
	public GUIStyle responseStyle;
	/// <summary>
	/// Character limit handed to the username TextField, which stops accepting input once the text
	/// reaches this length.
	/// </summary>
	public int maxNameLength = 20;
	public GUIStyle savebtn;
	public GUIStyle tryVehicle;
	public GUIStyle rateApp;
	public GUIStyle skip;
	public GUIStyle okbtn;
	public GUIStyle Background;
	public GUIStyle backbtn;
	public GUIStyle tryAgainbtn;
	public GUIStyle myarsenalbtn;
	public GUIStyle mygaragebtn;
	public GUIStyle currentStatsStyle;
	public GUIStyle bestStatsStyle;
	
	
	/// <summary>
	/// Phase of the end-of-run flow. 0 means the revive offer may still show and the bookkeeping
	/// has not run. 1 means the bookkeeping is done and the score still has to be sent; a rejected
	/// name also sets it back to 1 so the score is sent again. 2 means the score Request has been
	/// started.
	/// </summary>
	public int checkGameOver = 0;
	/// <summary>
	/// Gate checked at the top of Request and nameEntryRequest. It must be set true before
	/// StartCoroutine, or the coroutine does nothing; each coroutine clears it once its reply or
	/// error has been handled.
	/// </summary>
	public bool requestStatus = false;
	public bool achRequestStatus = false;
	/// <summary>
	/// Static, so it is shared by every instance and survives scene loads. zero means no reply is
	/// waiting. one and four mark the name as accepted, and four is also what any network error
	/// produces. two means the name is taken and three means the data was rejected; the GUI resets
	/// both back to zero after showing them.
	/// </summary>
	public static Response response = Response.zero;
	/// <summary>
	/// False while the player still uses a placeholder identity. While it is false, the username
	/// prompt takes precedence over every other post-run panel.
	/// </summary>
	public bool isNameSaved = false;
	public bool nameChanged = false;
	/// <summary>
	/// True while the achievement stage may still run. Update clears it once tempCheckDialouge
	/// reports that no achievement is left, and that is what lets the stats panel draw.
	/// </summary>
	public bool checkDialouge = false;
	/// <summary>
	/// Live contents of the username text field. It is cleared after each save attempt and after
	/// each rejection.
	/// </summary>
	public string tempNameData;
	/// <summary>
	/// Message shown under the name field: a prompt, "Please Wait..." while a request is in flight,
	/// or the server's rejection reason.
	/// </summary>
	public string tempNameResponse;
	
	public Font font1small;
	public Font font2small;
	public Font font3small;
	public Font font4small;
	public Font font5small;
	public Font font6small;
	public Font font7small;
	public Font font1large;
	public Font font2large;
	public Font font3large;
	public Font font4large;
	public Font font5large;
	public Font font6large;
	public Font font7large;
	/// <summary>
	/// Number 1–24 of the achievement picked for the open dialog. showAchievement,
	/// AchievementRequest and the share button all branch on it, so it must not change while a
	/// dialog is showing.
	/// </summary>
	public int caseTurn = 0;
	
	public GUIStyle shareAchievementBtn;
	public GUIStyle continueBtn;
	public GUIStyle achImageStyle;
	public Texture achImage;
	public GUIStyle achHeadingStyle;
	public GUIStyle achNameStyle;
	public GUIStyle achDescriptionStyle;
	/// <summary>
	/// Makes the reward part of showAchievement run once per dialog even though OnGUI calls it on
	/// every GUI pass; Continue releases it.
	/// </summary>
	public bool AchievementRequestLocked = false;
	
	/// <summary>
	/// Dialog body texts for achievements 1–24, numbered the same way as caseTurn; OnGUI copies the
	/// matching one into achDescriptionX.
	/// </summary>
	string achDescription1 = "You have completed the Tutorial and have earned the License to Kill achievement.", achDescription2 = "You have driven over 10 miles in total and have earned the Basic Training achievement.", achDescription3 = "You have driven over 50 miles in total and have earned the Officer School achievement.", achDescription4 = "You have driven over 500 miles in total and have earned the Ground Commander achievement.", achDescription5 = "You have driven over 2,451 miles in total and have earned the Route 66 achievement.",
				achDescription6 = "You have killed over 50 zombies and have earned the Deputy achievement.", achDescription7 = "You have killed over 500 zombies and have earned the Sheriff achievement.", achDescription8 = "You have killed over 2,000 zombies and have earned the Detective achievement.", achDescription9 = "You have killed over 10,000 zombies and have earned the Captain achievement.", achDescription10 = "You have killed over 200,000 zombies and have earned the Chief achievement.",
				achDescription11 = "You have emptied all 3 weapons while driving and have earned the Marksman achievement.", achDescription12 = "You have driven over 5 miles in a single run and have earned the Starter Racer achievement.", achDescription13 = "You have driven over 10 miles in a single run and have earned the Intermediate Racer achievement.", achDescription14 = "You have driven over 20 miles in a single run and have earned the Advanced Racer achievement.", achDescription15 = "You have driven over 50 miles in a single run and have earned the Expert Racer achievement.",
				achDescription16 = "You have driven over 100 miles in a single run and have earned the Centurion achievement.", achDescription17 = "You have driven over 10 miles, each, with all vehicles and have earned the Jack of All Cars achievement.", achDescription18 = "You have killed over 5,000 zombies with the minigun and have earned the Minigunner achievement.", achDescription19 = "You have played DwZ 7 days in a row and have earned the Survivalist achievement.", achDescription20 = "You have driven over 5 miles daily, 5 days in a row and have earned the Five Stars achievement.",
				achDescription21 = "You have killed over 1,000 zombies by driving over them and have earned the Knockover achievement.", achDescription22 = "You have liked DwZ on Facebook and have earned the SocialMaster achievement.", achDescription23 = "You have followed DwZ on Twitter and have earned the BuzzMaster achievement.", achDescription24 = "You have shared your success on Facebook and have earned the ShareMaster achievement. You've also earned 5 Coins!";
	/// <summary>
	/// Style for the closing "You've also earned N Coins!" line of the achievement dialog; Start
	/// picks its font by screen width.
	/// </summary>
	public GUIStyle coinsStyle;
	
	public Texture icon9a;
	public Texture icon9b;
	public Texture icon9c;
	public Texture icon9d;
	public Texture icon11;
	public Texture icon12a;
	public Texture icon12b;
	public Texture icon12c;
	public Texture icon12d;
	public Texture icon12e;
	public Texture icon1a;
	public Texture icon1b;
	public Texture icon1c;
	public Texture icon1d;
	public Texture icon1e;
	public Texture icon13a;
	public Texture icon13b;
	public Texture icon3;
	public Texture iconfb;
	public Texture icontw;
	public Texture iconmg;
	public Texture iconct;
	public Texture iconhg;
	public Texture icon15;
	
	public string achievidACH = string.Empty, gainedCoinsACH = string.Empty;
	
	// multiple achievements parameters
	public Texture achImageX;
	/// <summary>
	/// "-999" is the sentinel for "no achievement dialog open". OnGUI only picks a new achievement
	/// while achNameX holds it, and Continue writes it back.
	/// </summary>
	public string achNameX = "-999";
	/// <summary>
	/// Staging copy of the chosen achievement name. OnGUI writes it and Update copies it into
	/// achNameX, so the dialog opens on the frame after the pick.
	/// </summary>
	public string tempAchNameX = "-999";
	/// <summary>
	/// Filled together with tempAchNameX when an achievement is picked, then passed unchanged to
	/// showAchievement.
	/// </summary>
	public string achDescriptionX;
	/// <summary>
	/// Coin reward of the picked achievement; showAchievement adds it to the balance, to the HUD
	/// total and to the server request.
	/// </summary>
	public int coinsX;
	/// <summary>
	/// True when the miles accumulated toward today's five-mile goal (PlayerPreferences.dtm) reach
	/// 5 or more.
	/// </summary>
	public bool dailyCheck = false;
	
	//revive parameters
	public GUIStyle reviveMainTextStyle;
	public GUIStyle reviveCounterStyle;
	public GUIStyle reviveBtnStyle;
	public GUIStyle reviveCancelStyle;
	public Texture ImageReviveTexture;
	public GUIStyle crashPictureStyle;
	/// <summary>
	/// Set when the countdown runs out or the player presses Continue on the revive offer. Either
	/// way the offer disappears and the normal post-run flow takes over.
	/// </summary>
	public bool isReviveCanceled = false;
	/// <summary>
	/// Seconds left on the revive offer. ReviveCountDown subtracts one per call, and the label
	/// shows the value with no decimals.
	/// </summary>
	float reviveCountDown = 10;
	public GUIStyle reviveNowStyle;
	public Texture carCrashTexture;
	public Texture byZombiesTexture;
	public Texture runOutOfGasTexture;
	public Texture outOfRangeTexture;
	/// <summary>
	/// Set when a revive is paid for on this screen. OnGUI then skips the bookkeeping and the
	/// post-run panels for the frames before the game scene reloads.
	/// </summary>
	public bool localReviveCheck = false;
	
	/// <summary>
	/// Raised by OnGUI when no further achievement qualifies. Update then turns checkDialouge off,
	/// which moves the flow on to the stats panel.
	/// </summary>
	public bool tempCheckDialouge = false;
	
	// Use this for initialization
	public virtual void Start () {
		// Cleared on each scene start so the achievement stage runs again after every run.
		tempCheckDialouge = false;
		// Resends any queued server calls and refreshes the coin balance first. This happens
		// before anything on this screen spends or earns coins.
		StartCoroutine(SyncRequest());
		
		if(HUDScript==null){
			GameObject controlPanel =  GameObject.Find("HUD");
			if(controlPanel!=null)
				HUDScript = (HUD)controlPanel.GetComponent(typeof(HUD));
		}
		
		// A name equal to "Guest" or to the device identifier counts as no username. The prompt
		// then starts empty with "Enter Name" as its hint.
		if(PlayerPreferences.userName == "Guest" || PlayerPreferences.userName == PlayerPreferences.deviceUniqueIdentifier) {
			isNameSaved = false;
			tempNameData = string.Empty;
			tempNameResponse = "Enter Name";
		} else {
			isNameSaved = true;
			tempNameData = PlayerPreferences.userName;
		}
		nameChanged = false;
		checkDialouge = true;
		
		// Only a screen exactly 480 pixels wide gets the small font set; every other width uses
		// the large set.
		if(Screen.width==480) {
			leftSidelabel.font = font1small;
			notelabel.font = font2small;
			msglabel.font = font3small;
			noteStyle.font = font3small;
			responseStyle.font = font4small;
			currentStatsStyle.font = font1small;
			bestStatsStyle.font = font2small;
			achHeadingStyle.font = font5small;
			achNameStyle.font = font6small;
			achDescriptionStyle.font = font7small;
			coinsStyle.font = font7small;
		} else {
			leftSidelabel.font = font1large;
			notelabel.font = font2large;
			msglabel.font = font3large;
			noteStyle.font = font3large;
			responseStyle.font = font4large;
			currentStatsStyle.font = font1large;
			bestStatsStyle.font = font2large;
			achHeadingStyle.font = font5large;
			achNameStyle.font = font6large;
			achDescriptionStyle.font = font7large;
			coinsStyle.font = font7large;
		}
		// Margins are fractions of the screen size, so the layout scales. For example, on a
		// 800-pixel-tall screen the share button's top margin is 800/32 = 25.
		shareProgressbtn.margin.top = (int)(Screen.height/32f);
		noteStyle.margin.top = (int)(Screen.height/16f);
		savebtn.margin.top = (int)(Screen.height/48f);
		savebtn.margin.bottom = (int)(Screen.height/48f);
		skip.margin.top = (int)(Screen.height/31f);
		tryAgainbtn.margin.left = (int)(Screen.width/40f);
		tryAgainbtn.margin.top = (int)(Screen.height/19f);
		myarsenalbtn.margin.left = (int)(Screen.width/6.65f);
		myarsenalbtn.margin.bottom = (int)(Screen.height/19f);
		mygaragebtn.margin.left = (int)(Screen.width/10f);
		achHeadingStyle.margin.left = (int)(Screen.width/20f);
		achHeadingStyle.margin.top = (int)(Screen.height/16f);
		achImageStyle.margin.left = (int)(Screen.width/20f);
		achDescriptionStyle.margin.right = (int)(Screen.width/20f);
		// Default achievement number before OnGUI picks a real one.
		caseTurn = 1;
		achievidACH = string.Empty;
		gainedCoinsACH = string.Empty;
	}
	
	/// <summary>
	/// Counts the revive offer down by one per call. Main schedules the calls once per second, so
	/// the default of 10 lasts ten seconds. The guard repeats the conditions under which OnGUI
	/// draws the offer, so the countdown only runs while the offer is visible. At zero it cancels
	/// the offer and, for builds where both PlayerPreferences.isAmazon and paidVersion1 are false,
	/// shows an ad.
	/// </summary>
	public virtual void ReviveCountDown() {
		if(GameState.gameState==GameStatus.GameOver && !PlayerPreferences.isRevived && !isReviveCanceled && checkGameOver==0 && !PlayerPreferences.reviveFromTutorial) {
			reviveCountDown--;
			if(reviveCountDown <= 0) {
				if(!PlayerPreferences.isAmazon && !PlayerPreferences.paidVersion1)
					RRSocialNetworkPluginKit.ShowAddsSavy();
				isReviveCanceled = true;
			}
		}
	}
	
	// Update is called once per frame
	public virtual void Update () {
		// tempCheckDialouge is raised inside OnGUI. Applying it here keeps the switch from
		// achievements to the stats panel from happening in the middle of a GUI pass.
		if(tempCheckDialouge==true) checkDialouge = false;
		// Copies the staged name so that the next OnGUI pass leaves the picking branch and calls
		// showAchievement.
		if(!PlayerPreferences.allACH && checkDialouge==true && achNameX != tempAchNameX) achNameX = tempAchNameX;
	}
	
	/// <summary>
	/// Draws everything on this screen, but only while the game is in the GameOver state. The
	/// branches are exclusive and checked in order: revive offer, then the one-time bookkeeping,
	/// then username prompt, review prompt, achievement dialogs and stats panel. Each later panel
	/// appears only after the earlier one stops applying.
	/// </summary>
	public virtual void OnGUI () {
		if(GameState.gameState==GameStatus.GameOver) {
			// The revive offer needs a run that has not already been revived, an offer that has
			// not been cancelled, untouched bookkeeping (checkGameOver 0) and a run that did not
			// start from the tutorial.
			if(!PlayerPreferences.isRevived && !isReviveCanceled && checkGameOver==0 && !PlayerPreferences.reviveFromTutorial) {
				GUILayout.BeginArea(new Rect(Screen.width/5.3f, Screen.height/3.5f, Screen.width/1.6f, Screen.height/2.2f), bkgImageRevive);
				GUILayout.FlexibleSpace();
				GUILayout.BeginHorizontal();
				GUILayout.FlexibleSpace();
				GUILayout.BeginVertical();
				GUILayout.FlexibleSpace();
				GUILayout.Label("Almost there...go for the record!", reviveMainTextStyle);
				GUILayout.FlexibleSpace();
				GUILayout.EndVertical();
				GUILayout.FlexibleSpace();
				GUILayout.EndHorizontal();
				GUILayout.FlexibleSpace();
				GUILayout.BeginHorizontal();
				GUILayout.FlexibleSpace();
				GUILayout.FlexibleSpace();
				GUILayout.BeginVertical();
				GUILayout.FlexibleSpace();
				
				// The picture depends on how the run ended. Any other endState keeps whatever
				// background the style already had.
				if(GameState.endState==EndStatus.CarCrash) crashPictureStyle.normal.background = (Texture2D)carCrashTexture;
				else if(GameState.endState==EndStatus.ByZombies) crashPictureStyle.normal.background = (Texture2D)byZombiesTexture;
				else if(GameState.endState==EndStatus.RunOutOfGas) crashPictureStyle.normal.background = (Texture2D)runOutOfGasTexture;
				else if(GameState.endState==EndStatus.OutOfRange) crashPictureStyle.normal.background = (Texture2D)outOfRangeTexture;
				GUILayout.Label(ImageReviveTexture, crashPictureStyle, GUILayout.Width(Screen.width/4.2f), GUILayout.Height(Screen.height/3.7f));
				
				GUILayout.FlexibleSpace();
				GUILayout.EndVertical();
				GUILayout.FlexibleSpace();
				GUILayout.BeginVertical();
				GUILayout.FlexibleSpace();
				
				GUILayout.BeginHorizontal();
				GUILayout.FlexibleSpace();
				GUILayout.BeginVertical();
				GUILayout.FlexibleSpace();
				GUILayout.Label("Revive", reviveNowStyle);
				GUILayout.Label(" Now !", reviveNowStyle);
				GUILayout.FlexibleSpace();
				GUILayout.EndVertical();
				GUILayout.FlexibleSpace();
				GUILayout.BeginVertical();
				GUILayout.FlexibleSpace();
				// F0 prints the float countdown as a whole number, e.g. 7 rather than 7.0.
				GUILayout.Label(reviveCountDown.ToString("F0"), reviveCounterStyle, GUILayout.Width(Screen.width/12), GUILayout.Height(Screen.height/10f));
				GUILayout.FlexibleSpace();
				GUILayout.EndVertical();
				GUILayout.FlexibleSpace();
				GUILayout.EndHorizontal();
				GUILayout.FlexibleSpace();

				GUILayout.BeginHorizontal();
				GUILayout.FlexibleSpace();
				if(GUILayout.Button(string.Empty, reviveBtnStyle, GUILayout.Width(Screen.width/4.5f), GUILayout.Height(Screen.height/11f))) {

					// Pays from the balance when it covers the price. For example, with 30 coins
					// and a revive cost of 20, the revive goes ahead and leaves 10.
					if(UserPrefs.reviveCoins <= PlayerPreferences.coinCount) {
						// Rounds the run's distance to one decimal through text, e.g. 123.46
						// becomes "123.5" and then 123.5. This value and the kill count are what
						// the revived run continues from.
						PlayerPreferences.milesBfRevive = float.Parse(HUDScript.milesDriven.ToString("F1"));
						PlayerPreferences.killsBfRevive = HUDScript.zombiesKilled;
						PlayerPreferences.isRevived = true;
						// StartCoroutine runs ItemPurchaseRequest up to its first yield straight
						// away, so the request is built before the balance is reduced on the next
						// line.
						StartCoroutine(ItemPurchaseRequest("revive", UserPrefs.reviveCoins));
						PlayerPreferences.coinCount -= UserPrefs.reviveCoins;
						PlayerPreferences.Save();
						localReviveCheck = true;
						FlurryAndroid.logEvent("Revive, Revive Now");
						// isRevived is already true, so when this screen comes back after the
						// revived run, the offer is not shown a second time.
						Application.LoadLevel("Main Scene");
					} else {
						// Without enough coins, the button starts a purchase of the first coin
						// package instead. purchaseSuccessful finishes the revive if the store
						// reports success.
						if(!PlayerPreferences.isAmazon)
							RRInappBillingPluginKit.BuyProduct("coinspkg1");
						else{
							AmazonIAP.initiateItemDataRequest(null, PlayerPreferences.paidVersion1);	
							AmazonIAP.initiatePurchaseRequest(PlayerPreferences.packageName+"1");	
						}
					}
				}
				GUILayout.FlexibleSpace();
				GUILayout.EndHorizontal();
				
				GUILayout.Space(Screen.height/40f);
				
				GUILayout.BeginHorizontal();
				GUILayout.FlexibleSpace();
				if(GUILayout.Button(string.Empty, reviveCancelStyle, GUILayout.Width(Screen.width/6.5f), GUILayout.Height(Screen.height/14f))) {
					// Cancelling hides the offer for good on this screen and lets the next GUI
					// pass run the bookkeeping branch.
					isReviveCanceled = true;
					if(!PlayerPreferences.isAmazon && !PlayerPreferences.paidVersion1)
					RRSocialNetworkPluginKit.ShowAddsSavy();
					FlurryAndroid.logEvent("Revive, Continue");
				}
				GUILayout.FlexibleSpace();
				GUILayout.EndHorizontal();
				GUILayout.EndVertical();
				GUILayout.FlexibleSpace();
				GUILayout.EndHorizontal();
				GUILayout.FlexibleSpace();
				GUILayout.EndArea();
			} else if(!localReviveCheck) {
				// One-time bookkeeping for the run. checkGameOver moves to 1 at the end, so the
				// totals and streaks are updated only once even though OnGUI runs many times per
				// frame.
				if(checkGameOver == 0) {
					if(PlayerPreferences.isAmazon==true) {
						// When PlayerPreferences.isAmazon is set, the miles score goes to
						// GameCircle as a rounded whole number, e.g. 4.7 miles is sent as 5.
						GameCircle.submitScore("MILES_DRIVEN", (long)Mathf.Round(HUDScript.milesDriven*0.1f));
						GameCircle.submitScore("KILLS", HUDScript.zombiesKilled);
					}
					// Everywhere on this screen, the distance in miles is milesDriven × 0.1; for
					// example, 47 becomes 4.7 miles.
					PlayerPreferences.updateTotalMiles(HUDScript.milesDriven*0.1f);
					PlayerPreferences.updateTotalKills(HUDScript.zombiesKilled);
					// Daily streak: a game 1 to under 2 days after the last one adds a day, e.g.
					// 30 hours later moves lgdtDiff from 3 to 4. A gap of 2 days or more resets
					// the streak. A game less than a day later leaves the count alone, but
					// lastGameDateTime is updated in every case.
					TimeSpan timeFromLastGame = DateTime.Now - PlayerPreferences.lastGameDateTime;
					TimeSpan timeFromLastGameFive = DateTime.Now - PlayerPreferences.lastGameDateTimeFive;
					if(timeFromLastGame.TotalDays>=1 && timeFromLastGame.TotalDays<2) PlayerPreferences.lgdtDiff += 1;
					else if(timeFromLastGame.TotalDays>=2) PlayerPreferences.lgdtDiff = 0;
					PlayerPreferences.lastGameDateTime = DateTime.Now;
					
					// Five-mile streak: miles add up in dtm until they reach 5. A day only counts
					// if it comes more than 1 and less than 2 days after lastGameDateTimeFive.
					// Counting a day stamps the time and clears dtm, so the next day starts from
					// zero. A gap of more than 2 days resets the count but keeps dtm and the old
					// stamp.
					PlayerPreferences.dtm += HUDScript.milesDriven*0.1f;
					if(PlayerPreferences.dtm>=5) dailyCheck = true;
					else dailyCheck = false;
					if(timeFromLastGameFive.TotalDays>1 && timeFromLastGameFive.TotalDays<2 && dailyCheck==true) {
						PlayerPreferences.lgdtDiffFive += 1;
						PlayerPreferences.lastGameDateTimeFive = DateTime.Now;
						PlayerPreferences.dtm = 0;
					} else if(timeFromLastGameFive.TotalDays>2) PlayerPreferences.lgdtDiffFive = 0;
					
					// A single run of 10 miles or more clears the per-vehicle lock for the
					// selected vehicle. Achievement 17 needs all seven of these locks cleared.
					if(HUDScript.milesDriven*0.1f>=10) {
						if(PlayerPreferences.joatJeepLock==true && UserPrefs.vehicleSelected==Vehicles.Jeep) PlayerPreferences.joatJeepLock = false;
						if(PlayerPreferences.joatSportsCarLock==true && UserPrefs.vehicleSelected==Vehicles.SportsCar) PlayerPreferences.joatSportsCarLock = false;
						if(PlayerPreferences.joatFormula1Lock==true && UserPrefs.vehicleSelected==Vehicles.Formula1) PlayerPreferences.joatFormula1Lock = false;
						if(PlayerPreferences.joatPickupLock==true && UserPrefs.vehicleSelected==Vehicles.Pickup) PlayerPreferences.joatPickupLock = false;
						if(PlayerPreferences.joatSportyTruckLock==true && UserPrefs.vehicleSelected==Vehicles.SportyTruck) PlayerPreferences.joatSportyTruckLock = false;
						if(PlayerPreferences.joatAmericanClassicLock==true && UserPrefs.vehicleSelected==Vehicles.AmericanClassic) PlayerPreferences.joatAmericanClassicLock = false;
						if(PlayerPreferences.joatCopCarLock==true && UserPrefs.vehicleSelected==Vehicles.PoliceCar) PlayerPreferences.joatCopCarLock = false;
					}
					
					// Moving to phase 1 also stops the revive offer from coming back, because it
					// requires checkGameOver to be 0.
					checkGameOver = 1;
					Spawning.firstTime = true;
				}
				
				// The username prompt comes first. It keeps returning until a reply of one or four
				// marks the name as saved.
				if(!isNameSaved) {
					GUILayout.BeginArea(new Rect(Screen.width/6f, Screen.height/3f, Screen.width/1.5f, Screen.height/2.5f), bkgImage);
					GUILayout.BeginHorizontal();
					GUILayout.FlexibleSpace();
					GUILayout.Label("Please choose your username.\nUse your Twitter handle if you have one (i.e. @johnsmith).", noteStyle);
					GUILayout.FlexibleSpace();
					GUILayout.EndHorizontal();
					GUILayout.BeginHorizontal();
					GUILayout.FlexibleSpace();
					// Passing maxNameLength caps the text the player can type.
					tempNameData = GUILayout.TextField(tempNameData, maxNameLength, GUILayout.MinWidth(Screen.width/4f));
					GUILayout.FlexibleSpace();
					GUILayout.EndHorizontal();
					GUILayout.BeginHorizontal();
					GUILayout.FlexibleSpace();
					GUILayout.Label(tempNameResponse, responseStyle);
					GUILayout.FlexibleSpace();
					GUILayout.EndHorizontal();
					
					// Replies to the name request. A network error (four) also counts as saved
					// here. A taken or invalid name clears the field, shows the reason, and resets
					// response so the message is not handled twice.
					if(response==Response.one || response==Response.four) {
						isNameSaved = true;
						tempNameResponse = string.Empty;
					} else if(response==Response.two || response==Response.three) {
						isNameSaved = false;
						if(response==Response.two) {
							tempNameResponse = "Name already exists";
							tempNameData = string.Empty;
						} else if(response==Response.three) {
							tempNameResponse = "Re-enter Name";
							tempNameData = string.Empty;
						}
						response = Response.zero;
					}
					GUILayout.BeginHorizontal();
					GUILayout.FlexibleSpace();
					// The button is ignored while the field holds one of the status messages.
					// Because the check runs after GUILayout.Button, the button is still drawn
					// either way.
					if(GUILayout.Button(string.Empty, savebtn, GUILayout.Width(Screen.width/10f), GUILayout.Height(Screen.height/12f)) && tempNameData!="Enter Name" && tempNameData!="Please Wait..." && tempNameData!="Name already exists" && tempNameData!="Re-enter Name") {
						FlurryAndroid.logEvent("Post-Lose, Save Username");
						RRSocialNetworkPluginKit.postToApsalar("Post-Lose, Save Username");
						// An empty field leaves userName as it was, but the request is still sent.
						if(tempNameData!=string.Empty)
						PlayerPreferences.userName = tempNameData;
						requestStatus = true;
						// The coroutine builds its form from tempNameData before its first yield,
						// so the form has the typed name even though the field is cleared two
						// lines later.
						StartCoroutine(nameEntryRequest());
						tempNameResponse = "Please Wait...";
						tempNameData = string.Empty;
					}
					GUILayout.FlexibleSpace();
					GUILayout.EndHorizontal();
					GUILayout.EndArea();
				} else if(!PlayerPreferences.isReviewed && HUDScript.milesDriven*0.1f>=2.5f && !PlayerPreferences.isIOS) {
					GUILayout.BeginArea(new Rect(Screen.width/6f, Screen.height/3f, Screen.width/1.5f, Screen.height/2.25f), bkgImage);
					GUILayout.BeginHorizontal();
					GUILayout.FlexibleSpace();
					GUILayout.Label("\nPlease show us some love by giving us a 5 star review :)", noteStyle);
					GUILayout.FlexibleSpace();
					GUILayout.EndHorizontal();
					
					// A nested area, so these coordinates are relative to the outer panel: the
					// buttons start one sixth of the screen height below the panel's top.
					GUILayout.BeginArea(new Rect(0, Screen.height/6f, Screen.width/1.5f, Screen.height/3f));
					GUILayout.BeginHorizontal();
					GUILayout.FlexibleSpace();
					// The rate button opens a store page that depends on two flags,
					// PlayerPreferences.isAmazon and paidVersion1. It then marks the prompt as
					// done so it does not show again.
					if(GUILayout.Button(string.Empty, rateApp, GUILayout.Width(Screen.width/5.35f), GUILayout.Height(Screen.height/10f))) {
						FlurryAndroid.logEvent("Post-Lose, Rate App");
						RRSocialNetworkPluginKit.postToApsalar("Post-Lose, Rate App");
						if(!PlayerPreferences.isAmazon) {
							if(!PlayerPreferences.paidVersion1)
								Application.OpenURL("https://market.android.com/details?id=com.brilaro.drivingwithzombies");
							else
								Application.OpenURL("https://play.google.com/store/apps/details?id=com.brilaro.drivingwithzombiespro&feature=more_from_developer");
						} else {
							if(!PlayerPreferences.paidVersion1)
							Application.OpenURL("https://www.amazon.com/gp/mas/dl/android/com.brilaro.drivingwithzombiesfree");
							else
								Application.OpenURL("https://www.amazon.com/gp/mas/dl/android/com.brilaro.drivingwithzombies");
						}
						PlayerPreferences.isReviewed = true;
					}
					GUILayout.FlexibleSpace();
					GUILayout.EndHorizontal();
					GUILayout.BeginHorizontal();
					GUILayout.FlexibleSpace();
					// Skip also sets isReviewed, so either choice closes the prompt.
					if(GUILayout.Button(string.Empty, skip, GUILayout.Width(Screen.width/6.96f), GUILayout.Height(Screen.height/12f)))
						PlayerPreferences.isReviewed = true;
					GUILayout.FlexibleSpace();
					GUILayout.EndHorizontal();
					GUILayout.EndArea();
					
					GUILayout.EndArea();
				} else if(!PlayerPreferences.allACH && checkDialouge==true) {
					// Picks the first achievement in order 1–24 whose lock is still set and whose
					// condition is met. It only stages the name; Update copies it on the next
					// frame and showAchievement then draws the dialog. If nothing qualifies,
					// tempCheckDialouge ends the stage. While a name is staged, this branch calls
					// showAchievement instead of picking again.
					if(achNameX == "-999") {
						if(PlayerPreferences.ACH1Lock==true && PlayerPreferences.isTutorial==true) {
							caseTurn = 1;
							achImageX = icon11;
							tempAchNameX = "\n"+UserPrefs.achName1;
							achDescriptionX = achDescription1;
							coinsX = 5;
						} else if(PlayerPreferences.ACH2Lock==true && PlayerPreferences.totalMiles>=10) {
							caseTurn = 2;
							achImageX = icon9a;
							tempAchNameX = "\n"+UserPrefs.achName2;
							achDescriptionX = achDescription2;
							coinsX = 5;
						} else if(PlayerPreferences.ACH3Lock==true && PlayerPreferences.totalMiles>=50) {
							caseTurn = 3;
							achImageX = icon9b;
							tempAchNameX = "\n"+UserPrefs.achName3;
							achDescriptionX = achDescription3;
							coinsX = 10;
						} else if(PlayerPreferences.ACH4Lock==true && PlayerPreferences.totalMiles>=500) {
							caseTurn = 4;
							achImageX = icon9c;
							tempAchNameX = "\n"+UserPrefs.achName4;
							achDescriptionX = achDescription4;
							coinsX = 25;
						} else if(PlayerPreferences.ACH5Lock==true && PlayerPreferences.totalMiles>=2451) {
							caseTurn = 5;
							achImageX = icon9d;
							tempAchNameX = "\n"+UserPrefs.achName5;
							achDescriptionX = achDescription5;
							coinsX = 100;
						} else if(PlayerPreferences.ACH6Lock==true && PlayerPreferences.totalKills>=50) {
							caseTurn = 6;
							achImageX = icon12a;
							tempAchNameX = "\n"+UserPrefs.achName6;
							achDescriptionX = achDescription6;
							coinsX = 5;
						} else if(PlayerPreferences.ACH7Lock==true && PlayerPreferences.totalKills>=500) {
							caseTurn = 7;
							achImageX = icon12b;
							tempAchNameX = "\n"+UserPrefs.achName7;
							achDescriptionX = achDescription7;
							coinsX = 10;
						} else if(PlayerPreferences.ACH8Lock==true && PlayerPreferences.totalKills>=2000) {
							caseTurn = 8;
							achImageX = icon12c;
							tempAchNameX = "\n"+UserPrefs.achName8;
							achDescriptionX = achDescription8;
							coinsX = 25;
						} else if(PlayerPreferences.ACH9Lock==true && PlayerPreferences.totalKills>=10000) {
							caseTurn = 9;
							achImageX = icon12d;
							tempAchNameX = "\n"+UserPrefs.achName9;
							achDescriptionX = achDescription9;
							coinsX = 50;
						} else if(PlayerPreferences.ACH10Lock==true && PlayerPreferences.totalKills>=200000) {
							caseTurn = 10;
							achImageX = icon12e;
							tempAchNameX = "\n"+UserPrefs.achName10;
							achDescriptionX = achDescription10;
							coinsX = 100;
						} else if(PlayerPreferences.ACH11Lock==true && PlayerPreferences.allGunsEmpty==true) {
							caseTurn = 11;
							achImageX = iconhg;
							tempAchNameX = "\n"+UserPrefs.achName11;
							achDescriptionX = achDescription11;
							coinsX = 5;
						} else if(PlayerPreferences.ACH12Lock==true && (HUDScript.milesDriven*0.1f>=5 || PlayerPreferences.bestMiles>=5)) {
							caseTurn = 12;
							achImageX = icon1a;
							tempAchNameX = "\n"+UserPrefs.achName12;
							achDescriptionX = achDescription12;
							coinsX = 5;
						} else if(PlayerPreferences.ACH13Lock==true && (HUDScript.milesDriven*0.1f>=10 || PlayerPreferences.bestMiles>=10)) {
							caseTurn = 13;
							achImageX = icon1b;
							tempAchNameX = "\n"+UserPrefs.achName13;
							achDescriptionX = achDescription13;
							coinsX = 10;
						} else if(PlayerPreferences.ACH14Lock==true && (HUDScript.milesDriven*0.1f>=20 || PlayerPreferences.bestMiles>=20)) {
							caseTurn = 14;
							achImageX = icon1c;
							tempAchNameX = "\n"+UserPrefs.achName14;
							achDescriptionX = achDescription14;
							coinsX = 20;
						} else if(PlayerPreferences.ACH15Lock==true && (HUDScript.milesDriven*0.1f>=50 || PlayerPreferences.bestMiles>=50)) {
							caseTurn = 15;
							achImageX = icon1d;
							tempAchNameX = "\n"+UserPrefs.achName15;
							achDescriptionX = achDescription15;
							coinsX = 50;
						} else if(PlayerPreferences.ACH16Lock==true && (HUDScript.milesDriven*0.1f>=100 || PlayerPreferences.bestMiles>=100)) {
							caseTurn = 16;
							achImageX = icon1e;
							tempAchNameX = "\n"+UserPrefs.achName16;
							achDescriptionX = achDescription16;
							coinsX = 100;
						} else if(PlayerPreferences.ACH17Lock==true && !PlayerPreferences.joatJeepLock && !PlayerPreferences.joatSportsCarLock && !PlayerPreferences.joatFormula1Lock && !PlayerPreferences.joatPickupLock && !PlayerPreferences.joatSportyTruckLock && !PlayerPreferences.joatAmericanClassicLock && !PlayerPreferences.joatCopCarLock) {
							caseTurn = 17;
							achImageX = iconct;
							tempAchNameX = "\n"+UserPrefs.achName17;
							achDescriptionX = achDescription17;
							coinsX = 20;
						} else if(PlayerPreferences.ACH18Lock==true && PlayerPreferences.minigunKillCount>=5000) {
							caseTurn = 18;
							achImageX = iconmg;
							tempAchNameX = "\n"+UserPrefs.achName18;
							achDescriptionX = achDescription18;
							coinsX = 25;
						} else if(PlayerPreferences.ACH19Lock==true && PlayerPreferences.lgdtDiff>=7) {
							caseTurn = 19;
							achImageX = icon13a;
							tempAchNameX = "\n"+UserPrefs.achName19;
							achDescriptionX = achDescription19;
							coinsX = 10;
						} else if(PlayerPreferences.ACH20Lock==true && PlayerPreferences.lgdtDiffFive>=5) {
							caseTurn = 20;
							achImageX = icon13b;
							tempAchNameX = "\n"+UserPrefs.achName20;
							achDescriptionX = achDescription20;
							coinsX = 25;
						} else if(PlayerPreferences.ACH21Lock==true && PlayerPreferences.driveOverCount>=1000) {
							caseTurn = 21;
							achImageX = icon3;
							tempAchNameX = "\n"+UserPrefs.achName21;
							achDescriptionX = achDescription21;
							coinsX = 25;
						} else if(PlayerPreferences.ACH22Lock==true && PlayerPreferences.fbLike==true) {
							caseTurn = 22;
							achImageX = iconfb;
							tempAchNameX = "\n"+UserPrefs.achName22;
							achDescriptionX = achDescription22;
							coinsX = 5;
						} else if(PlayerPreferences.ACH23Lock==true && PlayerPreferences.twLike==true) {
							caseTurn = 23;
							achImageX = icontw;
							tempAchNameX = "\n"+UserPrefs.achName23;
							achDescriptionX = achDescription23;
							coinsX = 5;
						} else if(PlayerPreferences.ACH24Lock==true && PlayerPreferences.shareMaster==true) {
							caseTurn = 24;
							achImageX = icon15;
							tempAchNameX = "\n"+UserPrefs.achName24;
							achDescriptionX = achDescription24;
							coinsX = 5;
						} else tempCheckDialouge = true;
					} else if(achNameX != "-999") showAchievement(achImageX, achNameX, achDescriptionX, coinsX);
				} else if(checkDialouge==false ) {
					// Stats panel, drawn once the achievement stage is over. A full-screen area
					// holds two side panels and the logo button.
					GUILayout.BeginArea(new Rect(0, 0, Screen.width, Screen.height));
					GUILayout.BeginHorizontal(GUIStyle.none, GUILayout.Width(Screen.width-Screen.width/20f), GUILayout.Height(Screen.height-Screen.height/12f));
						GUILayout.BeginArea(new Rect(Screen.width/29.5f, (Screen.height/3), Screen.width/2.4f, Screen.height/2f), Background);
						GUILayout.BeginHorizontal();
							GUILayout.FlexibleSpace();
							GUILayout.Label("\nYOU DROVE ", leftSidelabel);
							// Shows this run's values. The share button below posts the stored
							// bests instead.
							GUILayout.Label("\n "+(HUDScript.milesDriven*0.1f).ToString("F1")+" MILES", currentStatsStyle);
							GUILayout.Label("\n AND", leftSidelabel);
						    GUILayout.FlexibleSpace();
						GUILayout.EndHorizontal();
						GUILayout.BeginHorizontal();
							GUILayout.FlexibleSpace();
						    GUILayout.Label("KILLED", leftSidelabel);
							GUILayout.Label(" "+HUDScript.zombiesKilled+" ZOMBIES!", currentStatsStyle);
							GUILayout.Label(" CONGRATS!", leftSidelabel);
						    GUILayout.FlexibleSpace();
						GUILayout.EndHorizontal();
						GUILayout.BeginHorizontal();
						    GUILayout.FlexibleSpace();
						    GUILayout.Label("\n(Your Best:", notelabel);
						
						// updateBestMiles receives this run's miles before bestMiles is read, so a
						// new record already shows on this pass.
						if(PlayerPreferences.updateBestMiles(HUDScript.milesDriven*0.1f))
							GUILayout.Label("\n "+PlayerPreferences.bestMiles.ToString("F1")+" Miles", bestStatsStyle);
						else
							GUILayout.Label("\n "+PlayerPreferences.bestMiles.ToString("F1")+" Miles", bestStatsStyle);
						
							GUILayout.Label("\n and", notelabel);
						
						// Like the miles record above, the kills record is updated before
						// bestKills is shown.
						if(PlayerPreferences.updateBestKills(HUDScript.zombiesKilled))
							GUILayout.Label("\n "+PlayerPreferences.bestKills+" Kills", bestStatsStyle);
						else
							GUILayout.Label("\n "+PlayerPreferences.bestKills+" Kills", bestStatsStyle);
						
							GUILayout.Label("\n)", notelabel);
							GUILayout.FlexibleSpace();
						GUILayout.EndHorizontal();
						GUILayout.BeginHorizontal();
						    GUILayout.FlexibleSpace();
						    GUILayout.Label("\nYOU EARNED ", leftSidelabel);
						    GUILayout.Label("\n "+HUDScript.coinsEarned+" COINS", currentStatsStyle);
						    GUILayout.FlexibleSpace();
						GUILayout.EndHorizontal();
						GUILayout.BeginHorizontal();
						    GUILayout.FlexibleSpace();
						    GUILayout.Label("DURING THIS DRIVE", leftSidelabel);
						    GUILayout.FlexibleSpace();
						GUILayout.EndHorizontal();
						GUILayout.BeginHorizontal();
						    GUILayout.FlexibleSpace();
							// The shared text quotes the stored best miles and kills. Its platform
							// wording depends on PlayerPreferences.isAmazon.
							if(GUILayout.Button(string.Empty, shareProgressbtn, GUILayout.Width(Screen.width/3.25f), GUILayout.Height(Screen.height/10f))) {
								FlurryAndroid.logEvent("Post-Lose, Share Progress");
								RRSocialNetworkPluginKit.postToApsalar("Post-Lose, Share Progress");
								if(!PlayerPreferences.isAmazon)
								RRSocialNetworkPluginKit.postToFacebookWall("I drove "+PlayerPreferences.bestMiles.ToString("F1")+" miles and killed "+PlayerPreferences.bestKills+" zombies in Drive with Zombies on Android.");
								else
								RRSocialNetworkPluginKit.postToFacebookWall("I drove "+PlayerPreferences.bestMiles.ToString("F1")+" miles and killed "+PlayerPreferences.bestKills+" zombies in Drive with Zombies on Kindle.");
							}
							GUILayout.FlexibleSpace();
						GUILayout.EndHorizontal();
						GUILayout.EndArea();
						
						GUILayout.BeginVertical(GUIStyle.none, GUILayout.Width(Screen.width/2.5f), GUILayout.Height(Screen.height/2f));
						GUILayout.BeginArea(new Rect(Screen.width-(Screen.width/6.5f+Screen.width/5), Screen.height/30, Screen.width/3, Screen.height/3.5f));
					    // Returning to the main menu resets the revive flags and saves, so the
					    // next run can be offered a revive again.
					    if(GUILayout.Button(string.Empty, logoStyle, GUILayout.Width(Screen.width/3), GUILayout.Height(Screen.height/3.5f))) {
							PlayerPreferences.isRevived = false;
							PlayerPreferences.reviveFromTutorial = false;
							isReviveCanceled = false;
							PlayerPreferences.Save();
					        Application.LoadLevel("MainMenu");
					    }
				        GUILayout.EndArea();

						GUILayout.BeginArea(new Rect(Screen.width/2f+Screen.width/20f, Screen.height/3f, Screen.width/2.4f, Screen.height/2f), Background);
				        // Application.LoadLevel takes effect after the current frame, so the flag
				        // resets that follow it still run.
				        if(GUILayout.Button(string.Empty, tryAgainbtn, GUILayout.Width(Screen.width/4.25f), GUILayout.Height(Screen.height/8f))) {
							FlurryAndroid.logEvent("Post-Lose, Try Again");
							RRSocialNetworkPluginKit.postToApsalar("Post-Lose, Try Again");
					        Application.LoadLevel("Main Scene");
							PlayerPreferences.isRevived = false;
							PlayerPreferences.reviveFromTutorial = false;
							isReviveCanceled = false;
				        }
				        if(GUILayout.Button(string.Empty, mygaragebtn, GUILayout.Width(Screen.width/4.25f), GUILayout.Height(Screen.height/8f))) {
							PlayerPreferences.isRevived = false;
							PlayerPreferences.reviveFromTutorial = false;
							isReviveCanceled = false;
							FlurryAndroid.logEvent("Post-Lose, My Garage");
							RRSocialNetworkPluginKit.postToApsalar("Post-Lose, My Garage");
					        Application.LoadLevel("GarageMenu");
				        }
				        if(GUILayout.Button(string.Empty, myarsenalbtn, GUILayout.Width(Screen.width/4.25f), GUILayout.Height(Screen.height/8f))) {
							PlayerPreferences.isRevived = false;
							PlayerPreferences.reviveFromTutorial = false;
							isReviveCanceled = false;
							FlurryAndroid.logEvent("Post-Lose, My Arsenal");
							RRSocialNetworkPluginKit.postToApsalar("Post-Lose, My Arsenal");
					        Application.LoadLevel("ArsenalMenu");
					    }
				        GUILayout.EndArea();
						GUILayout.EndVertical();
					GUILayout.EndHorizontal();
					GUILayout.EndArea();

				
					// Sends the score once: phase 1 becomes 2 before the request starts, so later
					// GUI passes do not send it again.
					if(checkGameOver == 1) {
						checkGameOver = 2;
						PlayerPreferences.updateProgress();
						PlayerPreferences.Save();
						requestStatus = true;
						StartCoroutine(Request());
					}
					// The score request shares the reply codes with the name request. A taken or
					// invalid name moves back to phase 1 and reopens the username prompt; once a
					// new name is saved, the score is sent again.
					if(response==Response.one || response==Response.four) {
						isNameSaved = true;
					} else if(response==Response.two || response==Response.three) {
						checkGameOver = 1;
						isNameSaved = false;
						if(response==Response.two) {
							tempNameResponse = "Name already exists";
							tempNameData = string.Empty;
						} else if(response==Response.three) {
							tempNameResponse = "Re-enter Name";
							tempNameData = string.Empty;
						}
						response = Response.zero;
					}
				}
			}
		}
	}
	
    /// <summary>
    /// Posts this run's score under the current userName and the device identifier. The reply goes
    /// into the static response, which OnGUI reads on later passes. Any transport error is reported
    /// as four.
    /// </summary>
    public virtual IEnumerator Request() {
		if(requestStatus) {
			// Cleared first so that a reply left over from an earlier request is not read as this
			// one's.
			response = Response.zero;
			string url = UserPrefs.URL;

			WWWForm form = new WWWForm();
			form.AddField("IMEI", PlayerPreferences.deviceUniqueIdentifier);
			form.AddField("PageName", "UpdateScore.aspx");
			form.AddField("USER_NAME", string.Empty+PlayerPreferences.userName+string.Empty);
			form.AddField("MILES_COUNT", string.Empty+(HUDScript.milesDriven*0.1f).ToString("F1")+string.Empty);
			form.AddField("KILLS_COUNT", string.Empty+HUDScript.zombiesKilled+string.Empty);
			// The buildType value is chosen from PlayerPreferences.isAmazon and isIOS, each
			// combined with paidVersion1; the same block is repeated in nameEntryRequest and
			// SyncRequest.
			if(PlayerPreferences.isAmazon==true){
				if(PlayerPreferences.paidVersion1==true) form.AddField("buildType", "paidamazon");
				else form.AddField("buildType", "amazon");
			}else if(PlayerPreferences.isIOS==true){
				if(PlayerPreferences.paidVersion1==true) form.AddField("buildType", "paidios");
				else form.AddField("buildType", "ios");
			}else{
				if(PlayerPreferences.paidVersion1==true) form.AddField("buildType", "paidapp1");
				else form.AddField("buildType", "android");
			}
			WWW www = new WWW(url, form);
			yield return www;
			// Scans the XML reply for a status element and maps its text to a reply code. An
			// unknown text, or a reply without a status element, leaves response at zero.
			if (www.error == null) {
				XmlTextReader reader = new XmlTextReader(new StringReader(www.text));
				reader.XmlResolver = null;
				while (reader.Read()) {
					if(reader.Name == "status") {
						string tempStatus = reader.ReadString();
						// The status texts are compared character for character, so they have to
						// match what the server sends exactly.
						if(tempStatus=="User Registered sucessfully") response = Response.one;
						else if(tempStatus=="User With this name Alreday exist") response = Response.two;
						else if(tempStatus=="Incorrect data or username empty") response = Response.three;
					}
				}
			} else response = Response.four;
			// Cleared whether the request succeeded or failed, so the next save or score
			// submission can run.
			requestStatus = false;
		}
	}
	
	/// <summary>
	/// Asks the server to register tempNameData for this device. It maps the reply the same way
	/// Request does, and the username prompt turns the result into a message.
	/// </summary>
	public virtual IEnumerator nameEntryRequest() {
		if(requestStatus) {
			string url = UserPrefs.URL;
			
			WWWForm form = new WWWForm();
			form.AddField("IMEI", PlayerPreferences.deviceUniqueIdentifier);
			form.AddField("PageName", "registeruser.aspx");
			// The field is read while the form is built, before the first yield. At that point it
			// still holds the typed name, because OnGUI clears it only after StartCoroutine
			// returns.
			form.AddField("USER_NAME", string.Empty+tempNameData+string.Empty);
			if(PlayerPreferences.isAmazon==true){
				if(PlayerPreferences.paidVersion1==true) form.AddField("buildType", "paidamazon");
				else form.AddField("buildType", "amazon");
			}else if(PlayerPreferences.isIOS==true){
				if(PlayerPreferences.paidVersion1==true) form.AddField("buildType", "paidios");
				else form.AddField("buildType", "ios");
			}else{
				if(PlayerPreferences.paidVersion1==true) form.AddField("buildType", "paidapp1");
				else form.AddField("buildType", "android");
			}
			
			WWW www = new WWW(url, form);
			yield return www;
			if (www.error == null) {
				XmlTextReader reader = new XmlTextReader(new StringReader(www.text));
				reader.XmlResolver = null;
				while (reader.Read()) {
					if(reader.Name == "status") {
						string tempStatus = reader.ReadString();
						if(tempStatus=="User Registered sucessfully") response = Response.one;
						else if(tempStatus=="User With this name Alreday exist") response = Response.two;
						else if(tempStatus=="Incorrect data or username empty") response = Response.three;
					}
				}
			} else response = Response.four;
			requestStatus = false;
		}
	}
	
	/// <summary>
	/// Draws the achievement dialog for the number in caseTurn. On its first call for a dialog it
	/// also grants the reward: it clears the achievement's lock, logs an event, reports the
	/// achievement to GameCircle when PlayerPreferences.isAmazon is set, and credits the coins. The
	/// dialog stays until Continue is pressed.
	/// </summary>
	public virtual void showAchievement(Texture achImage, string achName, string achDescription, int coins){
		// Skipped on later passes because the flag below stays set until Continue is pressed.
		if(!AchievementRequestLocked) {
			if(caseTurn == 1) {
				PlayerPreferences.ACH1Lock = false;
				FlurryAndroid.logEvent("Achievement, Tutorial Done");
				RRSocialNetworkPluginKit.postToApsalar("Achievement, Tutorial Done");
				if(PlayerPreferences.isAmazon==true)
					GameCircle.updateAchievementProgress("TUTORIAL", 100);
			} else if(caseTurn == 2) {
				PlayerPreferences.ACH2Lock = false;
				FlurryAndroid.logEvent("Achievement, 10 miles total");
				RRSocialNetworkPluginKit.postToApsalar("Achievement, 10 miles total");
				if(PlayerPreferences.isAmazon==true)
					GameCircle.updateAchievementProgress("BASIC_TRAINING", 100);
			} else if(caseTurn == 3) {
				PlayerPreferences.ACH3Lock = false;
				FlurryAndroid.logEvent("Achievement, 50 miles total");
				RRSocialNetworkPluginKit.postToApsalar("Achievement, 50 miles total");
				if(PlayerPreferences.isAmazon==true)
					GameCircle.updateAchievementProgress("OFFICER_SCHOOL", 100);
			} else if(caseTurn == 4) {
				PlayerPreferences.ACH4Lock = false;
				FlurryAndroid.logEvent("Achievement, 500 miles total");
				RRSocialNetworkPluginKit.postToApsalar("Achievement, 500 miles total");
				if(PlayerPreferences.isAmazon==true)
					GameCircle.updateAchievementProgress("GROUND_COMMANDER", 100);
			} else if(caseTurn == 5) {
				PlayerPreferences.ACH5Lock = false;
				FlurryAndroid.logEvent("Achievement, 2451 miles total");
				RRSocialNetworkPluginKit.postToApsalar("Achievement, 2451 miles total");
				if(PlayerPreferences.isAmazon==true)
					GameCircle.updateAchievementProgress("ROUTE_SIXTYSIX", 100);
			} else if(caseTurn == 6) {
				PlayerPreferences.ACH6Lock = false;
				FlurryAndroid.logEvent("Achievement, 50 kills");
				RRSocialNetworkPluginKit.postToApsalar("Achievement, 50 kills");
				if(PlayerPreferences.isAmazon==true)
					GameCircle.updateAchievementProgress("DEPUTY", 100);
			} else if(caseTurn == 7) {
				PlayerPreferences.ACH7Lock = false;
				FlurryAndroid.logEvent("Achievement, 500 kills");
				RRSocialNetworkPluginKit.postToApsalar("Achievement, 500 kills");
				if(PlayerPreferences.isAmazon==true)
					GameCircle.updateAchievementProgress("SHERIFF", 100);
			} else if(caseTurn == 8) {
				PlayerPreferences.ACH8Lock = false;
				FlurryAndroid.logEvent("Achievement, 2000 kills");
				RRSocialNetworkPluginKit.postToApsalar("Achievement, 2000 kills");
				if(PlayerPreferences.isAmazon==true)
					GameCircle.updateAchievementProgress("DETECTIVE", 100);
			} else if(caseTurn == 9) {
				PlayerPreferences.ACH9Lock = false;
				FlurryAndroid.logEvent("Achievement, 10000 kills");
				RRSocialNetworkPluginKit.postToApsalar("Achievement, 10000 kills");
				if(PlayerPreferences.isAmazon==true)
					GameCircle.updateAchievementProgress("CAPTAIN", 100);
			} else if(caseTurn == 10) {
				PlayerPreferences.ACH10Lock = false;
				FlurryAndroid.logEvent("Achievement, 200000 kills");
				RRSocialNetworkPluginKit.postToApsalar("Achievement, 200000 kills");
				if(PlayerPreferences.isAmazon==true)
					GameCircle.updateAchievementProgress("CHIEF", 100);
			} else if(caseTurn == 11) {
				PlayerPreferences.ACH11Lock = false;
				FlurryAndroid.logEvent("Achievement, empty 3 weapons");
				RRSocialNetworkPluginKit.postToApsalar("Achievement, empty 3 weapons");
				if(PlayerPreferences.isAmazon==true)
					GameCircle.updateAchievementProgress("MARKSMAN", 100);
			} else if(caseTurn == 12) {
				PlayerPreferences.ACH12Lock = false;
				FlurryAndroid.logEvent("Achievement, 5 mile drive");
				RRSocialNetworkPluginKit.postToApsalar("Achievement, 5 mile drive");
				if(PlayerPreferences.isAmazon==true)
					GameCircle.updateAchievementProgress("DRIVE_FIFTY_MILES", 100);
			} else if(caseTurn == 13) {
				PlayerPreferences.ACH13Lock = false;
				FlurryAndroid.logEvent("Achievement, 10 mile drive");
				RRSocialNetworkPluginKit.postToApsalar("Achievement, 10 mile drive");
				if(PlayerPreferences.isAmazon==true)
					GameCircle.updateAchievementProgress("INTERMEDIATE_RACES", 100);
			} else if(caseTurn == 14) {
				PlayerPreferences.ACH14Lock = false;
				FlurryAndroid.logEvent("Achievement, 20 mile drive");
				RRSocialNetworkPluginKit.postToApsalar("Achievement, 20 mile drive");
				if(PlayerPreferences.isAmazon==true)
					GameCircle.updateAchievementProgress("ADVANCED_RACES", 100);
			} else if(caseTurn == 15) {
				PlayerPreferences.ACH15Lock = false;
				FlurryAndroid.logEvent("Achievement, 50 mile drive");
				RRSocialNetworkPluginKit.postToApsalar("Achievement, 50 mile drive");
				if(PlayerPreferences.isAmazon==true)
					GameCircle.updateAchievementProgress("EXPERT_RACER", 100);
			} else if(caseTurn == 16) {
				PlayerPreferences.ACH16Lock = false;
				FlurryAndroid.logEvent("Achievement, 100 mile drive");
				RRSocialNetworkPluginKit.postToApsalar("Achievement, 100 mile drive");
				if(PlayerPreferences.isAmazon==true)
					GameCircle.updateAchievementProgress("CENTURION", 100);
			} else if(caseTurn == 17) {
				PlayerPreferences.ACH17Lock = false;
				FlurryAndroid.logEvent("Achievement, 10 miles each vehicle");
				RRSocialNetworkPluginKit.postToApsalar("Achievement, 10 miles each vehicle");
				if(PlayerPreferences.isAmazon==true)
					GameCircle.updateAchievementProgress("JACK_OF_ALL_CARS", 100);
			} else if(caseTurn == 18) {
				PlayerPreferences.ACH18Lock = false;
				FlurryAndroid.logEvent("Achievement, 5000 minigun kills");
				RRSocialNetworkPluginKit.postToApsalar("Achievement, 5000 minigun kills");
				if(PlayerPreferences.isAmazon==true)
					GameCircle.updateAchievementProgress("MINIGUNNER", 100);
			} else if(caseTurn == 19) {
				PlayerPreferences.ACH19Lock = false;
				FlurryAndroid.logEvent("Achievement, 7 days in row");
				RRSocialNetworkPluginKit.postToApsalar("Achievement, 7 days in row");
				if(PlayerPreferences.isAmazon==true)
					GameCircle.updateAchievementProgress("SURVIVALIST", 100);
			} else if(caseTurn == 20) {
				PlayerPreferences.ACH20Lock = false;
				FlurryAndroid.logEvent("Achievement, 5 miles 5 days in row");
				RRSocialNetworkPluginKit.postToApsalar("Achievement, 5 miles 5 days in row");
				if(PlayerPreferences.isAmazon==true)
					GameCircle.updateAchievementProgress("FIVE_STARS", 100);
			} else if(caseTurn == 21) {
				PlayerPreferences.ACH21Lock = false;
				FlurryAndroid.logEvent("Achievement, 1000 drive over kills");
				RRSocialNetworkPluginKit.postToApsalar("Achievement, 1000 drive over kills");
				if(PlayerPreferences.isAmazon==true)
					GameCircle.updateAchievementProgress("KNOCKOVER", 100);
			} else if(caseTurn == 22) {
				PlayerPreferences.ACH22Lock = false;
				FlurryAndroid.logEvent("Achievement, FB like");
				RRSocialNetworkPluginKit.postToApsalar("Achievement, FB like");
				if(PlayerPreferences.isAmazon==true)
					GameCircle.updateAchievementProgress("SOCIAL_MASTER", 100);
			} else if(caseTurn == 23) {
				PlayerPreferences.ACH23Lock = false;
				FlurryAndroid.logEvent("Achievement, Twitter follow");
				RRSocialNetworkPluginKit.postToApsalar("Achievement, Twitter follow");
				if(PlayerPreferences.isAmazon==true)
					GameCircle.updateAchievementProgress("BUZZ_MASTER", 100);
			} else if(caseTurn == 24) {
				PlayerPreferences.ACH24Lock = false;
				FlurryAndroid.logEvent("Achievement, Share to FB");
				RRSocialNetworkPluginKit.postToApsalar("Achievement, Share to FB");
				if(PlayerPreferences.isAmazon==true)
					GameCircle.updateAchievementProgress("SHARE_MASTER", 100);
			}
			// Locks before granting, so the coins are credited once. For example, 10 coins on a
			// balance of 40 gives 50 locally, and the same 10 go to the server.
			AchievementRequestLocked = true;
			// The coroutine captures caseTurn before its first yield, so a later dialog changing
			// caseTurn does not alter the queued entry.
			StartCoroutine(AchievementRequest(coins));
			PlayerPreferences.coinCount += coins;
			HUDScript.coinsEarned = HUDScript.coinsEarned + coins;
			// Counts how many achievements have been granted; it is increased once per dialog.
			PlayerPreferences.doneAchievements += 1;
		}
		// The dialog layout is drawn on every pass, even after the reward has already been
		// granted.
		GUILayout.BeginArea(new Rect(Screen.width/6f, Screen.height/5.5f, Screen.width-Screen.width/3.25f, Screen.height/1.5f), Background);
		    GUILayout.Label("NEW ACHIEVEMENT:", achHeadingStyle);
		    GUILayout.BeginHorizontal();
		        GUILayout.BeginVertical();
		        GUILayout.FlexibleSpace();
		            GUILayout.Label(achImage, achImageStyle, GUILayout.Width(Screen.width/6f), GUILayout.Height(Screen.height/4.5f));
		        GUILayout.FlexibleSpace();
		        GUILayout.EndVertical();
		        GUILayout.BeginVertical();
		            GUILayout.Label(achName, achNameStyle);
		            GUILayout.Label(coins+" COINS", achNameStyle);
		            GUILayout.Label("\n"+achDescription, achDescriptionStyle);
		            GUILayout.Label("\nYou've also earned "+coins+" Coins!", coinsStyle);
		        GUILayout.EndVertical();
		    GUILayout.EndHorizontal();
		    GUILayout.BeginHorizontal();
		    GUILayout.FlexibleSpace();
		        // Posts the wording for the current caseTurn, chosen by
		        // PlayerPreferences.isAmazon. Any share then sets shareMaster, which makes
		        // achievement 24 qualify later.
		        if(GUILayout.Button(string.Empty, shareAchievementBtn, GUILayout.Width(Screen.width/3), GUILayout.Height(Screen.height/8))) {
		            if(caseTurn == 1) {
						if(!PlayerPreferences.isAmazon)
							RRSocialNetworkPluginKit.postToFacebookWall("I have completed the Tutorial and have earned the License to Kill achievement in Drive with Zombies on Android.");
						else
							RRSocialNetworkPluginKit.postToFacebookWall("I have completed the Tutorial and have earned the License to Kill achievement in Drive with Zombies on Kindle.");
					} else if(caseTurn == 2) {
						if(!PlayerPreferences.isAmazon)
							RRSocialNetworkPluginKit.postToFacebookWall("I have driven over 10 miles in total and have earned the Basic Training achievement in Drive with Zombies on Android.");
						else
							RRSocialNetworkPluginKit.postToFacebookWall("I have driven over 10 miles in total and have earned the Basic Training achievement in Drive with Zombies on Kindle.");
					} else if(caseTurn == 3) {
						if(!PlayerPreferences.isAmazon)
							RRSocialNetworkPluginKit.postToFacebookWall("I have driven over 50 miles in total and have earned the Officer School achievement in Drive with Zombies on Android.");
						else
							RRSocialNetworkPluginKit.postToFacebookWall("I have driven over 50 miles in total and have earned the Officer School achievement in Drive with Zombies on Kindle.");
					} else if(caseTurn == 4) {
						if(!PlayerPreferences.isAmazon)
							RRSocialNetworkPluginKit.postToFacebookWall("I have driven over 500 miles in total and have earned the Ground Commander achievement in Drive with Zombies on Android.");
						else
							RRSocialNetworkPluginKit.postToFacebookWall("I have driven over 500 miles in total and have earned the Ground Commander achievement in Drive with Zombies on Kindle.");
					} else if(caseTurn == 5) {
						if(!PlayerPreferences.isAmazon)
							RRSocialNetworkPluginKit.postToFacebookWall("I have driven over 2,451 miles in total and have earned the Route 66 achievement in Drive with Zombies on Android.");
						else
							RRSocialNetworkPluginKit.postToFacebookWall("I have driven over 2,451 miles in total and have earned the Route 66 achievement in Drive with Zombies on Kindle.");
					} else if(caseTurn == 6) {
						if(!PlayerPreferences.isAmazon)
							RRSocialNetworkPluginKit.postToFacebookWall("I have killed over 50 zombies and have earned the Deputy achievement in Drive with Zombies on Android.");
						else
							RRSocialNetworkPluginKit.postToFacebookWall("I have killed over 50 zombies and have earned the Deputy achievement in Drive with Zombies on Kindle.");
					} else if(caseTurn == 7) {
						if(!PlayerPreferences.isAmazon)
							RRSocialNetworkPluginKit.postToFacebookWall("I have killed over 500 zombies and have earned the Sheriff achievement in Drive with Zombies on Android.");
						else
							RRSocialNetworkPluginKit.postToFacebookWall("I have killed over 500 zombies and have earned the Sheriff achievement in Drive with Zombies on Kindle.");
					} else if(caseTurn == 8) {
						if(!PlayerPreferences.isAmazon)
							RRSocialNetworkPluginKit.postToFacebookWall("I have killed over 2,000 zombies and have earned the Detective achievement in Drive with Zombies on Android.");
						else
							RRSocialNetworkPluginKit.postToFacebookWall("I have killed over 2,000 zombies and have earned the Detective achievement in Drive with Zombies on Kindle.");
					} else if(caseTurn == 9) {
						if(!PlayerPreferences.isAmazon)
							RRSocialNetworkPluginKit.postToFacebookWall("I have killed over 10,000 zombies and have earned the Captain achievement in Drive with Zombies on Android.");
						else
							RRSocialNetworkPluginKit.postToFacebookWall("I have killed over 10,000 zombies and have earned the Captain achievement in Drive with Zombies on Kindle.");
					} else if(caseTurn == 10) {
						if(!PlayerPreferences.isAmazon)
							RRSocialNetworkPluginKit.postToFacebookWall("I have killed over 200,000 zombies and have earned the Chief achievement in Drive with Zombies on Android.");
						else
							RRSocialNetworkPluginKit.postToFacebookWall("I have killed over 200,000 zombies and have earned the Chief achievement in Drive with Zombies on Kindle.");
					} else if(caseTurn == 11) {
						if(!PlayerPreferences.isAmazon)
							RRSocialNetworkPluginKit.postToFacebookWall("I have emptied all 3 weapons while driving and have earned the Marksman achievement in Drive with Zombies on Android.");
						else
							RRSocialNetworkPluginKit.postToFacebookWall("I have emptied all 3 weapons while driving and have earned the Marksman achievement in Drive with Zombies on Kindle.");
					} else if(caseTurn == 12) {
						if(!PlayerPreferences.isAmazon)
							RRSocialNetworkPluginKit.postToFacebookWall("I have driven over 5 miles in a single run and have earned the Starter Racer achievement in Drive with Zombies on Android.");
						else
							RRSocialNetworkPluginKit.postToFacebookWall("I have driven over 5 miles in a single run and have earned the Starter Racer achievement in Drive with Zombies on Kindle.");
					} else if(caseTurn == 13) {
						if(!PlayerPreferences.isAmazon)
							RRSocialNetworkPluginKit.postToFacebookWall("I have driven over 10 miles in a single run and have earned the Intermediate Racer achievement in Drive with Zombies on Android.");
						else
							RRSocialNetworkPluginKit.postToFacebookWall("I have driven over 10 miles in a single run and have earned the Intermediate Racer achievement in Drive with Zombies on Kindle.");
					} else if(caseTurn == 14) {
						if(!PlayerPreferences.isAmazon)
							RRSocialNetworkPluginKit.postToFacebookWall("I have driven over 20 miles in a single run and have earned the Advanced Racer achievement in Drive with Zombies on Android.");
						else
							RRSocialNetworkPluginKit.postToFacebookWall("I have driven over 20 miles in a single run and have earned the Advanced Racer achievement in Drive with Zombies on Kindle.");
					} else if(caseTurn == 15) {
						if(!PlayerPreferences.isAmazon)
							RRSocialNetworkPluginKit.postToFacebookWall("I have driven over 50 miles in a single run and have earned the Expert Racer achievement in Drive with Zombies on Android.");
						else
							RRSocialNetworkPluginKit.postToFacebookWall("I have driven over 50 miles in a single run and have earned the Expert Racer achievement in Drive with Zombies on Kindle.");
					} else if(caseTurn == 16) {
						if(!PlayerPreferences.isAmazon)
							RRSocialNetworkPluginKit.postToFacebookWall("I have driven over 100 miles in a single run and have earned the Centurion achievement in Drive with Zombies on Android.");
						else
							RRSocialNetworkPluginKit.postToFacebookWall("I have driven over 100 miles in a single run and have earned the Centurion achievement in Drive with Zombies on Kindle.");
					} else if(caseTurn == 17) {
						if(!PlayerPreferences.isAmazon)
							RRSocialNetworkPluginKit.postToFacebookWall("I have driven over 10 miles, each, with all vehicles and have earned the Jack of All Cars achievement in Drive with Zombies on Android.");
						else
							RRSocialNetworkPluginKit.postToFacebookWall("I have driven over 10 miles, each, with all vehicles and have earned the Jack of All Cars achievement in Drive with Zombies on Kindle.");
					} else if(caseTurn == 18) {
						if(!PlayerPreferences.isAmazon)
							RRSocialNetworkPluginKit.postToFacebookWall("I have killed over 5,000 zombies with the minigun and have earned the Minigunner achievement in Drive with Zombies on Android.");
						else
							RRSocialNetworkPluginKit.postToFacebookWall("I have killed over 5,000 zombies with the minigun and have earned the Minigunner achievement in Drive with Zombies on Kindle.");
					} else if(caseTurn == 19) {
						if(!PlayerPreferences.isAmazon)
							RRSocialNetworkPluginKit.postToFacebookWall("I have played DwZ 7 days in a row and have earned the Survivalist achievement in Drive with Zombies on Android.");
						else
							RRSocialNetworkPluginKit.postToFacebookWall("I have played DwZ 7 days in a row and have earned the Survivalist achievement in Drive with Zombies on Kindle.");
					} else if(caseTurn == 20) {
						if(!PlayerPreferences.isAmazon)
							RRSocialNetworkPluginKit.postToFacebookWall("I have driven over 5 miles daily, 5 days in a row and have earned the Five Stars achievement in Drive with Zombies on Android.");
						else
							RRSocialNetworkPluginKit.postToFacebookWall("I have driven over 5 miles daily, 5 days in a row and have earned the Five Stars achievement in Drive with Zombies on Kindle.");
					} else if(caseTurn == 21) {
						if(!PlayerPreferences.isAmazon)
							RRSocialNetworkPluginKit.postToFacebookWall("I have killed over 1,000 zombies by driving over them and have earned the Knockover achievement in Drive with Zombies on Android.");
						else
							RRSocialNetworkPluginKit.postToFacebookWall("I have killed over 1,000 zombies by driving over them and have earned the Knockover achievement in Drive with Zombies on Kindle.");
					} else if(caseTurn == 22) {
						if(!PlayerPreferences.isAmazon)
							RRSocialNetworkPluginKit.postToFacebookWall("I have liked DwZ on Facebook and have earned the SocialMaster achievement in Drive with Zombies on Android.");
						else
							RRSocialNetworkPluginKit.postToFacebookWall("I have liked DwZ on Facebook and have earned the SocialMaster achievement in Drive with Zombies on Kindle.");
					} else if(caseTurn == 23) {
						if(!PlayerPreferences.isAmazon)
							RRSocialNetworkPluginKit.postToFacebookWall("I have followed DwZ on Twitter and have earned the BuzzMaster achievement in Drive with Zombies on Android.");
						else
							RRSocialNetworkPluginKit.postToFacebookWall("I have followed DwZ on Twitter and have earned the BuzzMaster achievement in Drive with Zombies on Kindle.");
					} else if(caseTurn == 24) {
						if(!PlayerPreferences.isAmazon)
							RRSocialNetworkPluginKit.postToFacebookWall("I have Shared Achievement on Facebook and have earned the ShareMaster achievement in Drive with Zombies on Android.");
						else
							RRSocialNetworkPluginKit.postToFacebookWall("I have Shared Achievement on Facebook and have earned the ShareMaster achievement in Drive with Zombies on Kindle.");
					}
					PlayerPreferences.shareMaster = true;
		        }
		    GUILayout.FlexibleSpace();
		        // Continue releases the lock and writes the sentinel back into both name fields.
		        // On the next pass OnGUI picks the next achievement that qualifies, or ends the
		        // stage.
		        if(GUILayout.Button(string.Empty, continueBtn, GUILayout.Width((float)(Screen.width/5.5)), GUILayout.Height(Screen.height/9))) {
					AchievementRequestLocked = false;
					achNameX = "-999";
					tempAchNameX = "-999";
		         }
		    GUILayout.FlexibleSpace();
		    GUILayout.EndHorizontal();
		    GUILayout.FlexibleSpace();
		GUILayout.EndArea();
	}
	
	/// <summary>
	/// Reports a granted achievement and its coins to the server. If the reply is not a true
	/// status, or the request fails, the call is appended to the pending queue for SyncRequest to
	/// resend.
	/// </summary>
	public virtual IEnumerator AchievementRequest(int coins) {
		// Copied before the yield, because a later dialog can change caseTurn while the request is
		// in flight.
		int tempCaseTurn = caseTurn;
		string url = UserPrefs.URL;
		
		WWWForm form = new WWWForm();
		form.AddField("imei", PlayerPreferences.deviceUniqueIdentifier);
		form.AddField("pageName", "availAchievement.aspx");
		form.AddField("achievid", string.Empty+caseTurn+string.Empty);
		form.AddField("gainedCoins", string.Empty+coins+string.Empty);
		
		WWW www = new WWW(url, form);
		// Starts as "false", so a TotalCoins element that comes before any Status element is
		// ignored.
		string tempStatus = "false";
		int tempTotalCoins;
		yield return www;
		if (www.error == null) {
			XmlTextReader reader = new XmlTextReader(new StringReader(www.text));
			reader.XmlResolver = null;
			while (reader.Read()) {
				if(reader.Name == "Status") {
					tempStatus = reader.ReadString();
					if(tempStatus=="true" || tempStatus=="True") {

					} else {
						// Appends to the pending queue. The queue must end with "</Game>", which
						// is 7 characters: that tag is removed, the new entry is added, and the
						// tag is closed again. For example, "<Game></Game>" becomes
						// "<Game><Achievement>…</Achievement></Game>".
						PlayerPreferences.pendingCall = true;
						int textLength = PlayerPreferences.pendingCallRequest.Length;
						PlayerPreferences.pendingCallRequest = PlayerPreferences.pendingCallRequest.Remove(textLength-7,7);
						PlayerPreferences.pendingCallRequest = PlayerPreferences.pendingCallRequest+"<Achievement>"+"<pageName>availAchievement.aspx</pageName>"+
						"<achievid>"+tempCaseTurn+"</achievid>"+"<gainedCoins>"+coins+"</gainedCoins>"+
						"</Achievement></Game>";
					}
				}
				if(reader.Name == "TotalCoins") {
					if(tempStatus=="true" || tempStatus=="True") {
						// Accepts the server's total only when it is not below the local balance.
						// The server can raise coins here but never lower them; int.Parse throws
						// on text that is not a number.
						tempTotalCoins = int.Parse(reader.ReadString());
						if(tempTotalCoins>=PlayerPreferences.coinCount) PlayerPreferences.coinCount = tempTotalCoins;
					}
				}
			}
		} else {
			// A transport error queues the call the same way as a rejected status.
			PlayerPreferences.pendingCall = true;
			int textLength = PlayerPreferences.pendingCallRequest.Length;
			PlayerPreferences.pendingCallRequest = PlayerPreferences.pendingCallRequest.Remove(textLength-7,7);
			PlayerPreferences.pendingCallRequest = PlayerPreferences.pendingCallRequest+"<Achievement>"+"<pageName>availAchievement.aspx</pageName>"+
			"<achievid>"+tempCaseTurn+"</achievid>"+"<gainedCoins>"+coins+"</gainedCoins>"+
			"</Achievement></Game>";
		} 
		// Saves in every case, so a queued entry or an updated balance is kept.
		PlayerPreferences.Save();
		yield return 0;
	}
	
	/// <summary>
	/// Sends the whole pending queue along with the build type. If the server answers with a true
	/// status, the queue is reset to the empty "&lt;Game&gt;&lt;/Game&gt;" and the server's coin
	/// total replaces the local one.
	/// </summary>
	public virtual IEnumerator SyncRequest() {
		string url = UserPrefs.URL;
		
		WWWForm form = new WWWForm();
		form.AddField("imei", PlayerPreferences.deviceUniqueIdentifier);
		form.AddField("pageName", "syncCall.aspx");
		if(PlayerPreferences.isAmazon==true){
			if(PlayerPreferences.paidVersion1==true) form.AddField("buildType", "paidamazon");
			else form.AddField("buildType", "amazon");
		}else if(PlayerPreferences.isIOS==true){
			if(PlayerPreferences.paidVersion1==true) form.AddField("buildType", "paidios");
			else form.AddField("buildType", "ios");
		}else{
			if(PlayerPreferences.paidVersion1==true) form.AddField("buildType", "paidapp1");
			else form.AddField("buildType", "android");
		}
		// The queue is sent as one XML string; each failed call above adds one child element to
		// it.
		form.AddField("pendingCalls", PlayerPreferences.pendingCallRequest);
		
		WWW www = new WWW(url, form);
		string tempStatus = "false";
		int tempTotalCoins;
		yield return www;
		if (www.error == null) {
			XmlTextReader reader = new XmlTextReader(new StringReader(www.text));
			reader.XmlResolver = null;
			while (reader.Read()) {
				if(reader.Name == "Status") {
					tempStatus = reader.ReadString();
					if(tempStatus=="true" || tempStatus=="True") {
						// Resetting to "<Game></Game>" keeps the ends-with-"</Game>" form that the
						// queueing code depends on.
						PlayerPreferences.pendingCall = false;
						PlayerPreferences.pendingCallRequest = "<Game></Game>";
					}
				}
				if(reader.Name == "TotalCoins") {
					if(tempStatus=="true" || tempStatus=="True") {
						tempTotalCoins = int.Parse(reader.ReadString());
						// Unlike the other requests, this one takes the server total even when it
						// is lower than the local balance.
						PlayerPreferences.coinCount = tempTotalCoins;
					}
				}
			}
		} 
		// Saves whether or not the sync succeeded; on failure the queue is kept as it was.
		PlayerPreferences.Save();
	}
	
	/// <summary>
	/// Subscribes to the store callbacks while this component is enabled. The events are static, so
	/// OnDisable must remove the same handlers, or they would keep firing on this instance after it
	/// is gone.
	/// </summary>
	public virtual void OnEnable() {
		RRInappBillingCallback.purchaseSuccessful += ((RRInappBillingCallback.ProductPurchasedEventHandler)purchaseSuccessful);
		RRInappBillingCallback.purchaseFailed += ((RRInappBillingCallback.StoreKitErrorEventHandler)purchaseFailed);
		RRInappBillingCallback.purchaseCancelled += ((RRInappBillingCallback.StoreKitErrorEventHandler)purchaseCancelled);
		
		AmazonIAPManager.itemDataRequestFailedEvent += itemDataRequestFailedEvent;
		AmazonIAPManager.purchaseFailedEvent += purchaseFailedEvent;
		AmazonIAPManager.purchaseSuccessfulEvent += purchaseSuccessfulEvent;
		AmazonIAPManager.purchaseUpdatesRequestFailedEvent += purchaseUpdatesRequestFailedEvent;
		AmazonIAPManager.onSdkAvailableEvent += onSdkAvailableEvent;
		AmazonIAPManager.onGetUserIdResponseEvent += onGetUserIdResponseEvent;
	}
	
	/// <summary>
	/// Removes every handler that OnEnable added; the two lists must stay in step.
	/// </summary>
	public virtual void OnDisable() {
		RRInappBillingCallback.purchaseSuccessful -= ((RRInappBillingCallback.ProductPurchasedEventHandler)purchaseSuccessful);
		RRInappBillingCallback.purchaseFailed -= ((RRInappBillingCallback.StoreKitErrorEventHandler)purchaseFailed);
		RRInappBillingCallback.purchaseCancelled -= ((RRInappBillingCallback.StoreKitErrorEventHandler)purchaseCancelled);
		
		AmazonIAPManager.itemDataRequestFailedEvent -= itemDataRequestFailedEvent;
		AmazonIAPManager.purchaseFailedEvent -= purchaseFailedEvent;
		AmazonIAPManager.purchaseSuccessfulEvent -= purchaseSuccessfulEvent;
		AmazonIAPManager.purchaseUpdatesRequestFailedEvent -= purchaseUpdatesRequestFailedEvent;
		AmazonIAPManager.onSdkAvailableEvent -= onSdkAvailableEvent;
		AmazonIAPManager.onGetUserIdResponseEvent -= onGetUserIdResponseEvent;
	}
	
	/// <summary>
	/// Completes a revive after the first coin package is bought. For stores other than the one
	/// flagged by PlayerPreferences.isAmazon, the identifier arrives as "id,second part". The
	/// second part is forwarded as the order ID, and the identifier must contain a comma or
	/// words[1] throws. Any other product is ignored here.
	/// </summary>
	public virtual void purchaseSuccessful(string productIdentifier){

		string tempPrice = string.Empty;

		if(!PlayerPreferences.isAmazon) {
			string[] words = productIdentifier.Split(new char[]{','});
			tempPrice = words[1];
			productIdentifier = words[0];
		}

		// The purchase first credits the package, then spends the revive cost. For example, 3
		// coins, a package of 50 and a cost of 20 leave 33.
		if(productIdentifier==PlayerPreferences.packageName+"1"){
			PlayerPreferences.coinCount += UserPrefs.pkg1qty;
			StartCoroutine(ProductPurchaseRequest(productIdentifier, tempPrice, UserPrefs.pkg1qty));
			// Records the same rounded distance and kills as the coin-paid revive, so the revived
			// run continues from them.
			PlayerPreferences.milesBfRevive = float.Parse(HUDScript.milesDriven.ToString("F1"));
			PlayerPreferences.killsBfRevive = HUDScript.zombiesKilled;
			PlayerPreferences.isRevived = true;
			localReviveCheck = true;
			PlayerPreferences.Save();
			StartCoroutine(ItemPurchaseRequest("revive",UserPrefs.reviveCoins));
			PlayerPreferences.coinCount -= UserPrefs.reviveCoins;
			PlayerPreferences.Save();
			FlurryAndroid.logEvent("Revive, Revive Now");
			Application.LoadLevel("Main Scene");
		}
	}
	
	/// <summary>
	/// No handling: after a failed or cancelled purchase the revive offer stays as it was.
	/// </summary>
	public virtual void purchaseFailed(string error){
	}
	
	public virtual void purchaseCancelled(string error){
	}
	
	public virtual void itemDataRequestFailedEvent(){}
	public virtual void purchaseFailedEvent( string reason ){}
	/// <summary>
	/// The receipt's sku is passed on unchanged; the comma split in purchaseSuccessful is skipped
	/// when PlayerPreferences.isAmazon is set.
	/// </summary>
	public virtual void purchaseSuccessfulEvent( AmazonReceipt receipt ){
		purchaseSuccessful(receipt.sku);
	}
	public virtual void purchaseUpdatesRequestFailedEvent(){}
	public virtual void onSdkAvailableEvent( bool isTestMode ){}
	public virtual void onGetUserIdResponseEvent( string userId ){}

	/// <summary>
	/// Reports a bought coin package with its order ID, the player's totals and the coins gained.
	/// It queues the call for SyncRequest if the status is not true or the request fails. The
	/// server total is only taken when it is at least the local balance.
	/// </summary>
	public virtual IEnumerator ProductPurchaseRequest(string productIdenitifer, string orderID, int itemCoins) {
		string url = UserPrefs.URL;
		
		WWWForm form = new WWWForm();
		form.AddField("imei", PlayerPreferences.deviceUniqueIdentifier);
		form.AddField("pageName", "availPackage.aspx");
		form.AddField("productIdenitifer", productIdenitifer);
		form.AddField("totalMiles", string.Empty+PlayerPreferences.totalMiles+string.Empty);
		form.AddField("totalKills", string.Empty+PlayerPreferences.totalKills+string.Empty);
		// For purchases that arrive through purchaseSuccessful, this is the second comma-separated
		// part of the store's identifier, or empty when PlayerPreferences.isAmazon is set.
		form.AddField("orderID", orderID);
		form.AddField("gainedCoins", string.Empty+itemCoins+string.Empty);
		
		WWW www = new WWW(url, form);
		string tempStatus = "false";
		int tempTotalCoins;
		yield return www;
		if (www.error == null) {
			XmlTextReader reader = new XmlTextReader(new StringReader(www.text));
			reader.XmlResolver = null;
			while (reader.Read()) {
				if(reader.Name == "Status") {
					tempStatus = reader.ReadString();
					if(tempStatus=="true" || tempStatus=="True") {

					} else {
						PlayerPreferences.pendingCall = true;
						int textLength = PlayerPreferences.pendingCallRequest.Length;
						PlayerPreferences.pendingCallRequest = PlayerPreferences.pendingCallRequest.Remove(textLength-7,7);
						PlayerPreferences.pendingCallRequest = PlayerPreferences.pendingCallRequest+"<Package>"+"<pageName>availPackage.aspx</pageName>"+
						"<orderID>"+orderID+"</orderID>"+"<gainedCoins>"+itemCoins+"</gainedCoins>"+
						"<productIdenitifer>"+productIdenitifer+"</productIdenitifer>"+"</Package></Game>";
					}
				}
				if(reader.Name == "TotalCoins") {
					if(tempStatus=="true" || tempStatus=="True") {
						tempTotalCoins = int.Parse(reader.ReadString());
						if(tempTotalCoins>=PlayerPreferences.coinCount) PlayerPreferences.coinCount = tempTotalCoins;
					}
				}
			}
		} else {
			PlayerPreferences.pendingCall = true;
			int textLength = PlayerPreferences.pendingCallRequest.Length;
			PlayerPreferences.pendingCallRequest = PlayerPreferences.pendingCallRequest.Remove(textLength-7,7);
			PlayerPreferences.pendingCallRequest = PlayerPreferences.pendingCallRequest+"<Package>"+"<pageName>availPackage.aspx</pageName>"+
			"<orderID>"+orderID+"</orderID>"+"<gainedCoins>"+itemCoins+"</gainedCoins>"+
			"<productIdenitifer>"+productIdenitifer+"</productIdenitifer>"+"</Package></Game>";
		} 
		PlayerPreferences.Save();
		yield return 0;
	}
	
	/// <summary>
	/// Reports coins spent on an item, such as the revive. The balance has already been reduced
	/// locally by the caller. A failed request queues the call; a reply is queued only when its
	/// status is exactly "false" or "False", and any other status text is neither accepted nor
	/// queued.
	/// </summary>
	public virtual IEnumerator ItemPurchaseRequest(string itemIdentifier, int itemCoins) {
		string url = UserPrefs.URL;
		
		WWWForm form = new WWWForm();
		form.AddField("imei", PlayerPreferences.deviceUniqueIdentifier);
		form.AddField("PageName", "productConsumed.aspx");
		form.AddField("productIdenitifer", itemIdentifier);
		form.AddField("coins", string.Empty+itemCoins+string.Empty);
		
		WWW www = new WWW(url, form);
		string tempStatus = "false";
		int tempTotalCoins;
		yield return www;
		if (www.error == null) {
			XmlTextReader reader = new XmlTextReader(new StringReader(www.text));
			reader.XmlResolver = null;
			while (reader.Read()) {
				if(reader.Name == "Status") {
					tempStatus = reader.ReadString();
					if(tempStatus=="true" || tempStatus=="True") {
						
					} else if(tempStatus=="false" || tempStatus=="False") {
						PlayerPreferences.pendingCall = true;
						int textLength = PlayerPreferences.pendingCallRequest.Length;
						PlayerPreferences.pendingCallRequest = PlayerPreferences.pendingCallRequest.Remove(textLength-7,7);
						PlayerPreferences.pendingCallRequest = PlayerPreferences.pendingCallRequest+"<Product>"+"<pageName>productConsumed.aspx</pageName>"+
						"<productIdenitifer>"+itemIdentifier+"</productIdenitifer>"+"<coins>"+itemCoins+"</coins>"+
						"</Product></Game>";
					}
				}
				// As in the other requests, the server total is used only when the status was true
				// and the total is not below the local balance.
				if(reader.Name == "TotalCoins") {
					if(tempStatus=="true" || tempStatus=="True") {
						tempTotalCoins = int.Parse(reader.ReadString());
						if(tempTotalCoins>=PlayerPreferences.coinCount) PlayerPreferences.coinCount = tempTotalCoins;
					}
				}
			}
		} else {
			PlayerPreferences.pendingCall = true;
			int textLength = PlayerPreferences.pendingCallRequest.Length;
			PlayerPreferences.pendingCallRequest = PlayerPreferences.pendingCallRequest.Remove(textLength-7,7);
			PlayerPreferences.pendingCallRequest = PlayerPreferences.pendingCallRequest+"<Product>"+"<pageName>productConsumed.aspx</pageName>"+
			"<productIdenitifer>"+itemIdentifier+"</productIdenitifer>"+"<coins>"+itemCoins+"</coins>"+
			"</Product></Game>";
		} 
		PlayerPreferences.Save();
		yield return 0;
	}

	/// <summary>
	/// Schedules ReviveCountDown once per second with no initial delay; the countdown only moves
	/// while this schedule is running.
	/// </summary>
	public virtual void Main() {
		InvokeRepeating("ReviveCountDown", 0, 1f);
	}
}
