/*
 * Drives an in-game weapon shop screen built with immediate-mode GUILayout. OnGUI redraws a
 * two-column scrollable grid of weapon cards on every GUI event. Tapping a locked card either
 * spends the saved coin balance or, when coins fall short, starts a coin-package purchase through
 * one of two billing back ends chosen by PlayerPreferences.isAmazon. The billing callbacks
 * registered in OnEnable feed purchaseSuccessful, which credits coins and then calls weaponChecker
 * to finish the unlock remembered in clickArea. Each spend or package grant is reported to a
 * server by ItemPurchaseRequest or ProductPurchaseRequest, which append a retry record to
 * PlayerPreferences.pendingCallRequest on failure and adopt a larger coin total from a good reply.
 * The flags requestStatusProduct and requestStatusPackage let at most one report of each kind run
 * at a time.
 */
using System;
using System.Collections;
using System.Xml;
using System.IO;
using UnityEngine;

[Serializable]
public class ArsenalMenu : MonoBehaviour {

	public PlayerPreferences playerPreferencesScript;
	public GUIStyle buttonStyle;
	/// <summary>
	/// Remembers which locked weapon sent the player off to buy coins: 4 for the minigun, 5 for the
	/// M-16 and 6 for the .50 caliber rifle. weaponChecker reads it after a coin purchase succeeds,
	/// and 0 matches none of its cases.
	/// </summary>
	public int clickArea = 0;
	public int WeaponCounter = 0;
	/// <summary>
	/// The number in each name does not follow the on-screen order: weaponName1 heads the first
	/// left card, weaponName3 the first right card, weaponName4 the third left card, and so on. The
	/// descriptions below use the same numbering.
	/// </summary>
	private String weaponName1 = "1911 Pistol", weaponName2 = "SMG", weaponName3 = "AK-47", weaponName4 = "M-16", weaponName5 = "Minigun", weaponName6 = ".50 Caliber Rifle", weaponName7 = "Python", weaponName8 = "M-60";
	/// <summary>
	/// Static, so every ArsenalMenu instance shares one array, and Start replaces it with a new
	/// empty one each time it runs. NonSerialized keeps Unity from storing it with the component.
	/// </summary>
	[NonSerialized]
	public static UnityScript.Lang.Array WeaponCollection;
	
	public GUIStyle bkgImageSize;
	private String weaponDesc1 = "Your standard issue gun.", weaponDesc2 = "Counter-zombie auto pistol.", weaponDesc3 = "Awesome since 1947.", weaponDesc4 = "The US's weapon of choice.", weaponDesc5 = "Not so mini once you fire.", weaponDesc6 = "Special application rifle.", weaponDesc7 = "Combat magnum handgun.", weaponDesc8 = "All-purpose machinegun.";
	public GUIStyle noteStyle, noteStyleDialogue;
	public GUIStyle itemBkg, nameStyle, weaponStyle, descStyle, detailsStyle, barsStyle;
	/// <summary>
	/// Locked textures exist for the three purchasable cards (weapon4, weapon5 and weapon6, the
	/// M-16, minigun and .50 caliber rifle). The other cards always draw their plain texture.
	/// </summary>
	public Texture weapon1, weapon2, weapon3, weapon4, weapon4locked, weapon5, weapon5locked, weapon6, weapon6locked, weapon7, weapon8;
	/// <summary>
	/// low, med, high and superhigh show a stat level on unlocked cards, and the Off set shows the
	/// same level on locked cards. The S variants overwrite both sets in Start on 480-pixel-wide
	/// screens.
	/// </summary>
	public Texture low, med, high, superhigh;
	public Texture lowOff, medOff, highOff, superhighOff;
	public Texture lowS, medS, highS, superhighS;
	public Texture lowOffS, medOffS, highOffS, superhighOffS;
	public Texture locked;
	public GUIStyle logoStyle, backbtn, previousbtn, nextbtn, lockStyle;
	
	/// <summary>
	/// Scroll offset of the weapon grid. GUILayout.BeginScrollView in OnGUI and touch dragging in
	/// Update both write to it, so the two inputs add up.
	/// </summary>
	public Vector2 scrollPosition = new Vector2(0, 0);
	public GUIStyle scrollstyle;
	
	public Font font1small, font2small, font3small, font4small;
	public Font font1large, font2large, font3large, font4large;
	
	public GUIStyle bkgImage;
	
	public GUIStyle yesbtn, cancelbtn;
	/// <summary>
	/// While either flag is true, the card buttons, the logo button and touch scrolling are
	/// ignored, and OnGUI draws the matching dialog over the grid.
	/// </summary>
	public bool askDialogue = false, tellDialogue = false;
	public GUIStyle okbtn;
	/// <summary>
	/// Price passed to confirmationDialogue by OnGUI whenever askDialogue is true.
	/// </summary>
	public int amount = 0;
	
	/// <summary>
	/// requestStatusProduct covers coin spends reported by ItemPurchaseRequest, and
	/// requestStatusPackage covers package grants reported by ProductPurchaseRequest. Each is set
	/// just before its coroutine starts and cleared by that coroutine once a reply or transport
	/// error arrives.
	/// </summary>
	public bool requestStatusProduct = false, requestStatusPackage = false;
	
	public string coinsDeducted = "Coins Deducted", coinPackage = "CoinPackage";
	/// <summary>
	/// purchaseSuccessful logs flurryPurchaseString with coinPackage as the key and the granted
	/// quantity as the value. The failure handlers log flurryErrorString with flurryErrorKey and
	/// the error text.
	/// </summary>
	public string flurryString = "Arsenal, Buy", flurryKey = "Arsenal", flurryPurchaseString = "Purchase, Success", flurryErrorString = "Purchase, Error", flurryErrorKey = "Error";
	
	/// <summary>
	/// Runs once before the first OnGUI. It resets the in-flight flags, prepares billing on the
	/// non-Amazon path, and sizes fonts, bar textures and margins to the current screen so the
	/// layout code can use the styles unchanged.
	/// </summary>
	public void Start() {
		FlurryAndroid.onPageView();
		
		// Cleared here so a freshly started menu begins with no report marked as running.
		requestStatusProduct = false;
		requestStatusPackage = false;
		
  		// Only the non-Amazon path needs setup here; the Amazon path calls AmazonIAP directly from
  		// productSuggest.
  		if(!PlayerPreferences.isAmazon)
  			RRInappBillingPluginKit.InitInAppBillingSupport();
  		
		// Starts each menu session with an empty shared collection.
		WeaponCollection = new UnityScript.Lang.Array();

 		Screen.sleepTimeout = Screen.sleepTimeout=SleepTimeout.NeverSleep;

		// A screen exactly 480 pixels wide gets the small fonts, and its S bar textures are copied
		// into the fields OnGUI draws from. Any other width keeps the large fonts and the bar
		// textures assigned in the Inspector.
		if(Screen.width == 480) {
			noteStyle.font = font1small;
			noteStyleDialogue.font = font1small;
			nameStyle.font = font2small;
			descStyle.font = font3small;
			detailsStyle.font = font4small;
			low = lowS;
			med = medS;
			high = highS;
			superhigh = superhighS;
			lowOff = lowOffS;
			medOff = medOffS;
			highOff = highOffS;
			superhighOff = superhighOffS;
		}
		else {
			noteStyle.font = font1large;
			noteStyleDialogue.font = font1large;
			nameStyle.font = font2large;
			descStyle.font = font3large;
			detailsStyle.font = font4large;
		}

		// Margins scale with the screen. On 800x480 this gives weaponStyle left 30 (800/26 = 30.8,
		// truncated) and top 5 (480/90 = 5.3). It also gives descStyle top 10 and bottom 15, and
		// barsStyle top 5.
		weaponStyle.margin.left = (int)(Screen.width/26f);
		weaponStyle.margin.top = (int)(Screen.height/90f);

		descStyle.margin.top = (int)(Screen.height/45f);
		descStyle.margin.bottom = (int)(Screen.height/31f);

		barsStyle.margin.top = (int)(Screen.height/90f);

		// Pushes dialog text down 50 pixels on a 480-pixel-high screen (480/9.6).
		noteStyleDialogue.margin.top = (int)(Screen.height/9.6f);

		// Integer division, so on a 480-pixel-high screen both dialog buttons get a top margin of
		// 15.
		yesbtn.margin.top = (Screen.height/32);
		cancelbtn.margin.top = (Screen.height/32);

	}



	/// <summary>
	/// Starts an analytics session each time the app regains focus and ends it when focus is lost.
	/// The key depends on flags checked in order: isFlurryTest takes precedence, then isAmazon
	/// picks between two key sets, and paidVersion1 picks the paid or free key within a set.
	/// </summary>
	public void OnApplicationFocus(bool focus) {
		if (focus) {
				FlurryAndroid.setContinueSessionMillis(PlayerPreferences.flurryTimeOut);
				if(PlayerPreferences.isFlurryTest == true)
					FlurryAndroid.onStartSession("FLURRY_TEST_API_KEY");
				else if (!PlayerPreferences.isAmazon) {
		     		// App circle is enabled only on the non-test, non-Amazon path.
		     		if(PlayerPreferences.paidVersion1 == true) {
		     			FlurryAndroid.enableAppCircle("APPCIRCLE_PAID_API_KEY");
						FlurryAndroid.onStartSession("FLURRY_PAID_API_KEY");
					}
		     		else {
		     			FlurryAndroid.enableAppCircle("APPCIRCLE_FREE_API_KEY");
						FlurryAndroid.onStartSession("FLURRY_FREE_API_KEY");
					}
				}
				else {
					if(PlayerPreferences.paidVersion1 == true)
						FlurryAndroid.onStartSession("FLURRY_AMAZON_PAID_API_KEY");
					else
						FlurryAndroid.onStartSession("FLURRY_AMAZON_FREE_API_KEY");
				}
				
				// The user id is set after the session starts on every path, the test path
				// included.
				FlurryAndroid.setUserID(PlayerPreferences.deviceUniqueIdentifier);
				
			// isHomePressed is true while the app has focus and false after it loses focus.
			PlayerPreferences.isHomePressed = true;
		} else {
			FlurryAndroid.onEndSession();
			
			PlayerPreferences.isHomePressed = false;
		}
	}

	/// <summary>
	/// Every handler added here is removed in OnDisable. Keeping the two lists symmetric stops the
	/// static events from calling into a disabled or destroyed menu.
	/// </summary>
	public void OnEnable()
	{
		RRInappBillingCallback.purchaseSuccessful += purchaseSuccessful;
		RRInappBillingCallback.purchaseFailed += purchaseFailed;
		RRInappBillingCallback.purchaseCancelled += purchaseCancelled;

		AmazonIAPManager.itemDataRequestFailedEvent += itemDataRequestFailedEvent;
		AmazonIAPManager.purchaseFailedEvent += purchaseFailedEvent;
		AmazonIAPManager.purchaseSuccessfulEvent += purchaseSuccessfulEvent;
		AmazonIAPManager.purchaseUpdatesRequestFailedEvent += purchaseUpdatesRequestFailedEvent;
		AmazonIAPManager.onSdkAvailableEvent += onSdkAvailableEvent;
		AmazonIAPManager.onGetUserIdResponseEvent += onGetUserIdResponseEvent;
	}

	public void OnDisable()
	{
		RRInappBillingCallback.purchaseSuccessful -= purchaseSuccessful;
		RRInappBillingCallback.purchaseFailed -= purchaseFailed;
		RRInappBillingCallback.purchaseCancelled -= purchaseCancelled;

		AmazonIAPManager.itemDataRequestFailedEvent -= itemDataRequestFailedEvent;
		AmazonIAPManager.purchaseFailedEvent -= purchaseFailedEvent;
		AmazonIAPManager.purchaseSuccessfulEvent -= purchaseSuccessfulEvent;
		AmazonIAPManager.purchaseUpdatesRequestFailedEvent -= purchaseUpdatesRequestFailedEvent;
		AmazonIAPManager.onSdkAvailableEvent -= onSdkAvailableEvent;
		AmazonIAPManager.onGetUserIdResponseEvent -= onGetUserIdResponseEvent;
	}

	/// <summary>
	/// Handles a completed coin-package purchase from either back end. It matches the identifier
	/// against PlayerPreferences.packageName plus the suffix "1", "2", "22", "3", "4" or "5", then
	/// credits the matching UserPrefs quantity and reports the grant. It then finishes any pending
	/// weapon unlock and saves. An identifier matching no suffix changes nothing.
	/// </summary>
	public void purchaseSuccessful(string productIdentifier) {

		String googlePlayPurchaseStatus = String.Empty;

		// On the non-Amazon path the identifier arrives as "productId,second" in one string. The
		// second field is later sent to the server as orderID. For "id,token", productIdentifier
		// becomes "id" and the status "token". A string with no comma makes y[1] throw
		// IndexOutOfRangeException.
		if(!PlayerPreferences.isAmazon) {
			String x = productIdentifier;
			// ","[0] is the char ',', passed to String.Split.
			String[] y = x.Split(","[0]);
			googlePlayPurchaseStatus = y[1];
			productIdentifier = y[0];
		}
		// Coins are credited before the report starts, so the local balance rises even if the
		// report is later queued for retry.
		if(productIdentifier == PlayerPreferences.packageName + "1") {
			PlayerPreferences.coinCount += UserPrefs.pkg1qty;
			// If a package report is already running, this grant is still credited and saved
			// locally but is not reported.
			if(!requestStatusPackage) {
				requestStatusPackage = true;
				StartCoroutine(ProductPurchaseRequest(productIdentifier,googlePlayPurchaseStatus,UserPrefs.pkg1qty));
			}
			FlurryCalling.flurryLogEvent(flurryPurchaseString,coinPackage,UserPrefs.pkg1qty.ToString());
			// Runs after the credit so the coins just bought can pay for the weapon recorded in
			// clickArea.
			weaponChecker();
			PlayerPreferences.Save();
		}
		else	if(productIdentifier == PlayerPreferences.packageName + "2") {
			PlayerPreferences.coinCount += UserPrefs.pkg2qty;
			if(!requestStatusPackage) {
				requestStatusPackage = true;
				StartCoroutine(ProductPurchaseRequest(productIdentifier,googlePlayPurchaseStatus,UserPrefs.pkg2qty));
			}
			FlurryCalling.flurryLogEvent(flurryPurchaseString,coinPackage,UserPrefs.pkg2qty.ToString());
			weaponChecker();
			PlayerPreferences.Save();
		}
		else if (productIdentifier == PlayerPreferences.packageName + "22")
		{
			PlayerPreferences.coinCount += UserPrefs.pkg2qty;
			if (!requestStatusPackage)
			{
				requestStatusPackage = true;
				StartCoroutine(ProductPurchaseRequest(productIdentifier, googlePlayPurchaseStatus,UserPrefs.pkg2qty));
			}
			FlurryCalling.flurryLogEvent(flurryPurchaseString, coinPackage, UserPrefs.pkg2qty.ToString());
			weaponChecker();
			PlayerPreferences.Save();
		}
		else	if(productIdentifier == PlayerPreferences.packageName + "3") {
			PlayerPreferences.coinCount += UserPrefs.pkg3qty;
			if(!requestStatusPackage) {
				requestStatusPackage = true;
				StartCoroutine(ProductPurchaseRequest(productIdentifier,googlePlayPurchaseStatus,UserPrefs.pkg3qty));
			}
			FlurryCalling.flurryLogEvent(flurryPurchaseString,coinPackage,UserPrefs.pkg3qty.ToString());
			weaponChecker();
			PlayerPreferences.Save();
		}
		else if(productIdentifier ==  PlayerPreferences.packageName + "4"){
			PlayerPreferences.coinCount += UserPrefs.pkg4qty;
			if(!requestStatusPackage) {
				requestStatusPackage = true;
				StartCoroutine(ProductPurchaseRequest(productIdentifier,googlePlayPurchaseStatus,UserPrefs.pkg4qty));
			}
			FlurryCalling.flurryLogEvent(flurryPurchaseString,coinPackage,UserPrefs.pkg4qty.ToString());
			weaponChecker();
			PlayerPreferences.Save();
		}
		else if(productIdentifier == PlayerPreferences.packageName + "5"){
			PlayerPreferences.coinCount += UserPrefs.pkg5qty;
			if(!requestStatusPackage) {
				requestStatusPackage = true;
				StartCoroutine(ProductPurchaseRequest(productIdentifier,googlePlayPurchaseStatus,UserPrefs.pkg5qty));
			}
			FlurryCalling.flurryLogEvent(flurryPurchaseString,coinPackage,UserPrefs.pkg5qty.ToString());
			weaponChecker();
			PlayerPreferences.Save();
		}
	}

	/// <summary>
	/// Only logs the error. Nothing was credited or deducted for the package, so there is nothing
	/// to undo.
	/// </summary>
	public void purchaseFailed(string error) {
		FlurryCalling.flurryLogEvent(flurryErrorString,flurryErrorKey,error);
	}

	/// <summary>
	/// Cancellation changes no coins, locks or clickArea.
	/// </summary>
	public void purchaseCancelled(string error) {

	}

	public void itemDataRequestFailedEvent() {

	}

	public void purchaseFailedEvent(string reason) {
		FlurryCalling.flurryLogEvent(flurryErrorString,flurryErrorKey,reason);
	}

	/// <summary>
	/// Forwards the receipt SKU into purchaseSuccessful. When isAmazon is set there is no comma
	/// split, so the report goes out with an empty orderID.
	/// </summary>
	public void purchaseSuccessfulEvent(AmazonReceipt receipt) {
		purchaseSuccessful(receipt.sku);
	}

	public void purchaseUpdatesRequestFailedEvent() {

	}

	public void onSdkAvailableEvent(bool isTestMode) {

	}

	public void onGetUserIdResponseEvent(string userId) {

	}
	
	public float previousDelta = 0;
	public float scrollVelocity = 0;
	
	

	/// <summary>
	/// Rebuilds the whole screen on each GUI event: back handling, the logo, the scrollable weapon
	/// grid and, last, any open dialog so it draws on top. All sizes are fractions of Screen.width
	/// and Screen.height, so the layout stretches with the display.
	/// </summary>
	public void OnGUI()	{
		// The escape key, which Android's back key maps to, saves and returns to MainMenu without
		// checking the dialog flags.
		if (Input.GetKeyDown("escape")) {
			FlurryAndroid.logEvent ("Arsenal, Back");
			RRSocialNetworkPluginKit.postToApsalar("Arsenal, Back");
			PlayerPreferences.Save();
			Application.LoadLevel("MainMenu");
		}
		
		// Every BeginArea, BeginVertical and BeginHorizontal below nests inside this area and must
		// be closed in reverse order, or GUILayout reports mismatched groups.
		GUILayout.BeginArea (new Rect (0, 0, Screen.width, Screen.height), bkgImageSize);
			
			//LOGO AND DESC
			
			GUILayout.BeginArea(new Rect(Screen.width/3.5f, (Screen.height/8), Screen.width/3, Screen.height/8));
			// The 480-wide variant of the text uses fewer leading tabs.
			if (Screen.width == 480)
				GUILayout.Label("Here's your arsenal.\n\tSome guns are available.\n\t\tOthers need to be unlocked.", noteStyle );
			else
				GUILayout.Label(" \tHere's your arsenal. \n\t\t Some guns are available. \n\t\t\t Others need to be unlocked. ", noteStyle );
			GUILayout.EndArea();
			GUILayout.BeginArea (new Rect (Screen.width-(Screen.width/6.5f+Screen.width/5), Screen.height/30, Screen.width/3, Screen.height/3.5f));
			// The logo doubles as a back button. The button result is evaluated before the dialog
			// flags, so a tap while a dialog is open does nothing.
			if (GUILayout.Button("", logoStyle, GUILayout.Width(Screen.width/3), GUILayout.Height(Screen.height/3.5f)) && !askDialogue && !tellDialogue) {
				FlurryAndroid.logEvent ("Arsenal, Back");
				RRSocialNetworkPluginKit.postToApsalar("Arsenal, Back");
				PlayerPreferences.Save();
				Application.LoadLevel("MainMenu");
			}
			GUILayout.EndArea();
			
			
			//WEAPONS
			GUILayout.BeginArea (new Rect (0, Screen.height/3, Screen.width, Screen.height));
				
				// The scroll view is two thirds of the screen tall and starts one third down. It
				// can scroll because the groups inside reserve up to a full screen height of
				// content.
				scrollPosition = GUILayout.BeginScrollView(scrollPosition, GUILayout.Width(Screen.width-1), GUILayout.Height(Screen.height/1.5f));
				
				// Two column groups sit side by side here. Their fixed sizes only reserve scroll
				// space, because each card is placed by its own absolute BeginArea rectangle.
				GUILayout.BeginHorizontal(GUIStyle.none, GUILayout.Width(Screen.width/3), GUILayout.Height(Screen.height));
				
					GUILayout.BeginVertical(GUIStyle.none, GUILayout.Width(Screen.width/3), GUILayout.Height(Screen.height));
					

						//1911
						GUILayout.BeginVertical(GUIStyle.none, GUILayout.Width(Screen.width/2.5f), GUILayout.Height(Screen.height/1.5f));
					
							// Card rectangles are absolute inside the scroll view. x is width/30
							// for the left column, and rows start at height/50 plus 0,
							// height/4.25, height/2.1 or height/1.4. Each card is width/2.15 by
							// height/4.25. On 800x480 the left x is 26.7, the row tops are 9.6,
							// 122.5, 238.2 and 352.5, and each card is 372.1 by 112.9.
							GUILayout.BeginArea(new Rect(Screen.width/30, Screen.height/50, Screen.width/2.15f, Screen.height/4.25f), itemBkg);
							
							
							GUILayout.BeginHorizontal();
							
								GUILayout.BeginVertical();
							
									GUILayout.Label(weaponName1, nameStyle);
									GUILayout.Label(weapon1, weaponStyle, GUILayout.Width(Screen.width/6f), GUILayout.Height(Screen.height/6.5f));
									
								GUILayout.EndVertical();
								
								GUILayout.BeginVertical();
							
									GUILayout.Label(weaponDesc1, descStyle);
									
									GUILayout.BeginHorizontal();
										GUILayout.Label("Fire Rate\t", detailsStyle);
										GUILayout.Label(low, barsStyle);
									GUILayout.EndHorizontal();
									
									GUILayout.BeginHorizontal();
										GUILayout.Label("Damage   \t", detailsStyle);
										GUILayout.Label(low, barsStyle);
									GUILayout.EndHorizontal();
									
									GUILayout.BeginHorizontal();
										GUILayout.Label("Capacity \t", detailsStyle);
										GUILayout.Label(med, barsStyle);
									GUILayout.EndHorizontal();
									
								GUILayout.EndVertical();
									
							GUILayout.EndHorizontal();
							
							GUILayout.EndArea();
							
						GUILayout.EndVertical();
						
						
						
						//SMG
						GUILayout.BeginVertical(GUIStyle.none, GUILayout.Width(Screen.width/2.5f), GUILayout.Height(Screen.height/3.5f));
						
							// Second row of the left column; only the y offset differs from the
							// first card.
							GUILayout.BeginArea(new Rect(Screen.width/30, (Screen.height/50)+(Screen.height/4.25f), Screen.width/2.15f, Screen.height/4.25f), itemBkg);
							
							GUILayout.BeginHorizontal();
							
								GUILayout.BeginVertical();
							
									GUILayout.Label(weaponName2, nameStyle);
									GUILayout.Label(weapon2, weaponStyle, GUILayout.Width(Screen.width/6f), GUILayout.Height(Screen.height/6.5f));
									
								GUILayout.EndVertical();
								
								GUILayout.BeginVertical();
							
									GUILayout.Label(weaponDesc2, descStyle);
									
									GUILayout.BeginHorizontal();
										GUILayout.Label("Fire Rate\t", detailsStyle);
										GUILayout.Label(high, barsStyle);
									GUILayout.EndHorizontal();
									
									GUILayout.BeginHorizontal();
										GUILayout.Label("Damage   \t", detailsStyle);
										GUILayout.Label(low, barsStyle);
									GUILayout.EndHorizontal();
									
									GUILayout.BeginHorizontal();
										GUILayout.Label("Capacity \t", detailsStyle);
										GUILayout.Label(high, barsStyle);
									GUILayout.EndHorizontal();
									
								GUILayout.EndVertical();
									
							GUILayout.EndHorizontal();
							
							GUILayout.EndArea();
							
						GUILayout.EndVertical();
						
						
						//M-16
						GUILayout.BeginVertical(GUIStyle.none, GUILayout.Width(Screen.width/2.5f), GUILayout.Height(Screen.height/3.5f));
						
							// M-16 card, the first purchasable one. Its lock flag decides both the
							// button texture and whether the stat bars use the Off textures.
							GUILayout.BeginArea(new Rect(Screen.width/30, (Screen.height/50)+(Screen.height/2.1f), Screen.width/2.15f, Screen.height/4.25f), itemBkg);
							
							GUILayout.BeginHorizontal();
							
								GUILayout.BeginVertical();
							
									GUILayout.Label(weaponName4, nameStyle);
									// A locked card is a button that starts a purchase. An
									// unlocked card is drawn as a button whose result is ignored.
									if(PlayerPreferences.M16NLock == true) {
										if(GUILayout.Button(weapon4locked, weaponStyle, GUILayout.Width(Screen.width/6f), GUILayout.Height(Screen.height/6.5f)) && !askDialogue && !tellDialogue) {
											FlurryAndroid.logEvent ("Arsenal, M-16, Tap");
											RRSocialNetworkPluginKit.postToApsalar("Arsenal, M-16, Tap");
											// Coins equal to or above the price pay for the weapon
											// directly; a balance exactly equal to the price buys
											// it and leaves 0.
											if(UserPrefs.M16Coins <= PlayerPreferences.coinCount) {
												// If an item report is already running, the tap does
												// nothing: no deduction and no unlock, so the player
												// can tap again once it finishes.
												if(!requestStatusProduct) {
													// The deduction comes before the report starts.
													// ItemPurchaseRequest later replaces coinCount only
													// with a server total that is not lower.
													PlayerPreferences.coinCount -= UserPrefs.M16Coins;
													requestStatusProduct = true;
													StartCoroutine(ItemPurchaseRequest("m16", UserPrefs.M16Coins));
													FlurryAndroid.logEvent ("Arsenal, M-16, Buy");
													RRSocialNetworkPluginKit.postToApsalar("Arsenal, M-16, Buy");
													// Clearing the flag makes the next OnGUI pass draw
													// the unlocked texture and full-colour bars.
													PlayerPreferences.M16NLock = false;
													PlayerPreferences.updateWeaponsPurchased(PlayerPreferences.stringtointConvertor("m16"));
													PlayerPreferences.Save();
												}
											}
											else {
												// Not enough coins: the weapon is remembered as 5,
												// and productSuggest starts buying a package that
												// covers the shortfall. When that purchase succeeds,
												// purchaseSuccessful calls weaponChecker to complete
												// this unlock.
												clickArea = 5;
												productSuggest(UserPrefs.M16Coins, PlayerPreferences.coinCount);
											}
										}
									}
									else
										GUILayout.Button(weapon4, weaponStyle, GUILayout.Width(Screen.width/6f), GUILayout.Height(Screen.height/6.5f));
									
								GUILayout.EndVertical();
								
								GUILayout.BeginVertical();
							
									GUILayout.Label(weaponDesc4, descStyle);
									
									GUILayout.BeginHorizontal();
										GUILayout.Label("Fire Rate\t", detailsStyle);
										// Each stat row uses the Off texture while locked. The
										// level shown (med, med, low here) stays the same either
										// way.
										if(PlayerPreferences.M16NLock == true)
											GUILayout.Label(medOff, barsStyle);
										else
											GUILayout.Label(med, barsStyle);
									GUILayout.EndHorizontal();
									
									GUILayout.BeginHorizontal();
										GUILayout.Label("Damage   \t", detailsStyle);
										if(PlayerPreferences.M16NLock == true)
											GUILayout.Label(medOff, barsStyle);
										else
											GUILayout.Label(med, barsStyle);
									GUILayout.EndHorizontal();
									
									GUILayout.BeginHorizontal();
										GUILayout.Label("Capacity \t", detailsStyle);
										if(PlayerPreferences.M16NLock == true)
											GUILayout.Label(lowOff, barsStyle);
										else
											GUILayout.Label(low, barsStyle);
									GUILayout.EndHorizontal();
									
								GUILayout.EndVertical();
									
							GUILayout.EndHorizontal();
							
							GUILayout.EndArea();
							
						GUILayout.EndVertical();
						
						// The Python card in the left column and the M-60 card in the right column
						// are drawn only when paidVersion1 is true, so free builds show three
						// cards per column.
						if(PlayerPreferences.paidVersion1 == true) {
						//PYTHON
						GUILayout.BeginVertical(GUIStyle.none, GUILayout.Width(Screen.width/2.5f), GUILayout.Height(Screen.height/3.5f));
						
							GUILayout.BeginArea(new Rect(Screen.width/30, (Screen.height/50)+(Screen.height/1.4f), Screen.width/2.15f, Screen.height/4.25f), itemBkg);
							
							GUILayout.BeginHorizontal();
							
								GUILayout.BeginVertical();
							
									GUILayout.Label(weaponName7, nameStyle);
									GUILayout.Label(weapon7, weaponStyle, GUILayout.Width(Screen.width/6f), GUILayout.Height(Screen.height/6.5f));
									
								GUILayout.EndVertical();
								
								GUILayout.BeginVertical();
							
									GUILayout.Label(weaponDesc7, descStyle);
									
									GUILayout.BeginHorizontal();
										GUILayout.Label("Fire Rate\t", detailsStyle);
										GUILayout.Label(low, barsStyle);
									GUILayout.EndHorizontal();
									
									GUILayout.BeginHorizontal();
										GUILayout.Label("Damage   \t", detailsStyle);
										GUILayout.Label(med, barsStyle);
									GUILayout.EndHorizontal();
									
									GUILayout.BeginHorizontal();
										GUILayout.Label("Capacity \t", detailsStyle);
										GUILayout.Label(med, barsStyle);
									GUILayout.EndHorizontal();
									
								GUILayout.EndVertical();
									
							GUILayout.EndHorizontal();
							
							GUILayout.EndArea();
							
						GUILayout.EndVertical();
						}
					GUILayout.EndVertical();
					
					
					
					GUILayout.BeginVertical(GUIStyle.none, GUILayout.Width(Screen.width/3), GUILayout.Height(Screen.height));
					
						//AK-47
						GUILayout.BeginVertical(GUIStyle.none, GUILayout.Width(Screen.width/2.5f), GUILayout.Height(Screen.height/1.5f));
					
							// Right column: x is width - (width/10 + width/2.5), which is half the
							// screen width (400 on an 800-wide screen). The rows match the left
							// column.
							GUILayout.BeginArea(new Rect(Screen.width - (Screen.width/10+Screen.width/2.5f), Screen.height/50, Screen.width/2.15f, Screen.height/4.25f), itemBkg);
							
							
							GUILayout.BeginHorizontal();
							
								GUILayout.BeginVertical();
							
									GUILayout.Label(weaponName3, nameStyle);
									GUILayout.Label(weapon3, weaponStyle, GUILayout.Width(Screen.width/6f), GUILayout.Height(Screen.height/6.5f));
									
								GUILayout.EndVertical();
								
								GUILayout.BeginVertical();
							
									GUILayout.Label(weaponDesc3, descStyle);
									
									GUILayout.BeginHorizontal();
										GUILayout.Label("Fire Rate\t", detailsStyle);
										GUILayout.Label(med, barsStyle);
									GUILayout.EndHorizontal();
									
									GUILayout.BeginHorizontal();
										GUILayout.Label("Damage   \t", detailsStyle);
										GUILayout.Label(med, barsStyle);
									GUILayout.EndHorizontal();
									
									GUILayout.BeginHorizontal();
										GUILayout.Label("Capacity \t", detailsStyle);
										GUILayout.Label(low, barsStyle);
									GUILayout.EndHorizontal();
									
								GUILayout.EndVertical();
									
							GUILayout.EndHorizontal();
							
							GUILayout.EndArea();
							
						GUILayout.EndVertical();
						
						//Minigun
						GUILayout.BeginVertical(GUIStyle.none, GUILayout.Width(Screen.width/2.5f), GUILayout.Height(Screen.height/3.5f));
						
							GUILayout.BeginArea(new Rect(Screen.width - (Screen.width/10+Screen.width/2.5f), (Screen.height/50)+(Screen.height/4.25f), Screen.width/2.15f, Screen.height/4.25f), itemBkg);
							
							GUILayout.BeginHorizontal();
							
								GUILayout.BeginVertical();
							
									GUILayout.Label(weaponName5, nameStyle);
									// Minigun uses the same purchase flow as the M-16, with
									// clickArea 4, UserPrefs.MiniGunCoins and the identifier
									// "minigun".
									if(PlayerPreferences.MiniGunLock == true) {
										if(GUILayout.Button(weapon5locked, weaponStyle, GUILayout.Width(Screen.width/6f), GUILayout.Height(Screen.height/6.5f)) && !askDialogue && !tellDialogue) {
											FlurryAndroid.logEvent ("Arsenal, Minigun, Tap");
											RRSocialNetworkPluginKit.postToApsalar("Arsenal, Minigun, Tap");
											if(UserPrefs.MiniGunCoins <= PlayerPreferences.coinCount) {
												if(!requestStatusProduct) {
													PlayerPreferences.coinCount -= UserPrefs.MiniGunCoins;
													requestStatusProduct = true;
													StartCoroutine(ItemPurchaseRequest("minigun", UserPrefs.MiniGunCoins));
													FlurryAndroid.logEvent ("Arsenal, Minigun, Buy");
													RRSocialNetworkPluginKit.postToApsalar("Arsenal, Minigun, Buy");
													PlayerPreferences.MiniGunLock = false;
													PlayerPreferences.updateWeaponsPurchased(PlayerPreferences.stringtointConvertor("minigun"));
													PlayerPreferences.Save();
												}
											}
											else {
												clickArea = 4;
												productSuggest(UserPrefs.MiniGunCoins, PlayerPreferences.coinCount);
											}
										}
									}
									else
										GUILayout.Button(weapon5, weaponStyle, GUILayout.Width(Screen.width/6f), GUILayout.Height(Screen.height/6.5f));
									
								GUILayout.EndVertical();
								
								GUILayout.BeginVertical();
							
									GUILayout.Label(weaponDesc5, descStyle);
									
									GUILayout.BeginHorizontal();
										GUILayout.Label("Fire Rate\t", detailsStyle);
										if(PlayerPreferences.MiniGunLock == true)
											GUILayout.Label(superhighOff, barsStyle);
										else
											GUILayout.Label(superhigh, barsStyle);
									GUILayout.EndHorizontal();
									
									GUILayout.BeginHorizontal();
										GUILayout.Label("Damage   \t", detailsStyle);
										if(PlayerPreferences.MiniGunLock == true)
											GUILayout.Label(medOff, barsStyle);
										else
											GUILayout.Label(med, barsStyle);
									GUILayout.EndHorizontal();
									
									GUILayout.BeginHorizontal();
										GUILayout.Label("Capacity \t", detailsStyle);
										if(PlayerPreferences.MiniGunLock == true)
											GUILayout.Label(superhighOff, barsStyle);
										else
											GUILayout.Label(superhigh, barsStyle);
									GUILayout.EndHorizontal();
									
								GUILayout.EndVertical();
									
							GUILayout.EndHorizontal();
							
							GUILayout.EndArea();
							
						GUILayout.EndVertical();
						
						
						//Sniper
						GUILayout.BeginVertical(GUIStyle.none, GUILayout.Width(Screen.width/2.5f), GUILayout.Height(Screen.height/3.5f));
						
							GUILayout.BeginArea(new Rect(Screen.width - (Screen.width/10+Screen.width/2.5f), (Screen.height/50)+(Screen.height/2.1f), Screen.width/2.15f, Screen.height/4.25f), itemBkg);
							
							GUILayout.BeginHorizontal();
							
								GUILayout.BeginVertical();
							
									GUILayout.Label(weaponName6, nameStyle);
									// The .50 caliber rifle uses clickArea 6,
									// UserPrefs.SniperCoins and the identifier "sniper".
									if(PlayerPreferences.SniperLock == true) {
										if(GUILayout.Button(weapon6locked, weaponStyle, GUILayout.Width(Screen.width/6f), GUILayout.Height(Screen.height/6.5f)) && !askDialogue && !tellDialogue) {
											FlurryAndroid.logEvent ("Arsenal, .50 Caliber Rifle, Tap");
											RRSocialNetworkPluginKit.postToApsalar("Arsenal, .50 Caliber Rifle, Tap");
											if(UserPrefs.SniperCoins <= PlayerPreferences.coinCount) {
												if(!requestStatusProduct) {
													PlayerPreferences.coinCount -= UserPrefs.SniperCoins;
													requestStatusProduct = true;
													StartCoroutine(ItemPurchaseRequest("sniper", UserPrefs.SniperCoins));
													FlurryAndroid.logEvent ("Arsenal, .50 Caliber Rifle, Buy");
													RRSocialNetworkPluginKit.postToApsalar("Arsenal, .50 Caliber Rifle, Buy");
													PlayerPreferences.SniperLock = false;
													PlayerPreferences.updateWeaponsPurchased(PlayerPreferences.stringtointConvertor("sniper"));
													PlayerPreferences.Save();
												}
											}
											else {
												clickArea = 6;
												productSuggest(UserPrefs.SniperCoins, PlayerPreferences.coinCount);
											}
										}
									}
									else
										GUILayout.Button(weapon6, weaponStyle, GUILayout.Width(Screen.width/6f), GUILayout.Height(Screen.height/6.5f));
									
								GUILayout.EndVertical();
								
								GUILayout.BeginVertical();
							
									GUILayout.Label(weaponDesc6, descStyle);
									
									GUILayout.BeginHorizontal();
										GUILayout.Label("Fire Rate\t", detailsStyle);
										if(PlayerPreferences.SniperLock == true)
											GUILayout.Label(lowOff, barsStyle);
										else
											GUILayout.Label(low, barsStyle);
									GUILayout.EndHorizontal();
									
									GUILayout.BeginHorizontal();
										GUILayout.Label("Damage   \t", detailsStyle);
										if(PlayerPreferences.SniperLock == true)
											GUILayout.Label(superhighOff, barsStyle);
										else
											GUILayout.Label(superhigh, barsStyle);
									GUILayout.EndHorizontal();
									
									GUILayout.BeginHorizontal();
										GUILayout.Label("Capacity \t", detailsStyle);
										if(PlayerPreferences.SniperLock == true)
											GUILayout.Label(lowOff, barsStyle);
										else
											GUILayout.Label(low, barsStyle);
									GUILayout.EndHorizontal();
									
								GUILayout.EndVertical();
									
							GUILayout.EndHorizontal();
							
							GUILayout.EndArea();
							
						GUILayout.EndVertical();
						// M-60 card, paid builds only, in the fourth row of the right column.
						if(PlayerPreferences.paidVersion1 == true) {
						//M-60
						GUILayout.BeginVertical(GUIStyle.none, GUILayout.Width(Screen.width/2.5f), GUILayout.Height(Screen.height/3.5f));
						
							GUILayout.BeginArea(new Rect(Screen.width - (Screen.width/10+Screen.width/2.5f), (Screen.height/50)+(Screen.height/1.4f), Screen.width/2.15f, Screen.height/4.25f), itemBkg);
							
							GUILayout.BeginHorizontal();
							
								GUILayout.BeginVertical();
							
									GUILayout.Label(weaponName8, nameStyle);
									GUILayout.Label(weapon8, weaponStyle, GUILayout.Width(Screen.width/6f), GUILayout.Height(Screen.height/6.5f));
									
								GUILayout.EndVertical();
								
								GUILayout.BeginVertical();
							
									GUILayout.Label(weaponDesc8, descStyle);
									
									GUILayout.BeginHorizontal();
										GUILayout.Label("Fire Rate\t", detailsStyle);
										GUILayout.Label(high, barsStyle);
									GUILayout.EndHorizontal();
									
									GUILayout.BeginHorizontal();
										GUILayout.Label("Damage   \t", detailsStyle);
										GUILayout.Label(med, barsStyle);
									GUILayout.EndHorizontal();
									
									GUILayout.BeginHorizontal();
										GUILayout.Label("Capacity \t", detailsStyle);
										GUILayout.Label(med, barsStyle);
									GUILayout.EndHorizontal();
									
								GUILayout.EndVertical();
									
							GUILayout.EndHorizontal();
							
							GUILayout.EndArea();
							
						GUILayout.EndVertical();
						}
						
					GUILayout.EndVertical();
					
					
				GUILayout.EndHorizontal();
				
				GUILayout.EndScrollView();
				
			GUILayout.EndArea();
			
			// Dialogs draw after the grid area closes so they appear on top, while still inside
			// the outer full-screen area.
			if(askDialogue == true)
				confirmationDialogue(amount);
			if(tellDialogue == true)
				lessCoinDialogue();
		GUILayout.EndArea();
	}

	/// <summary>
	/// Linear scan that returns true on the first element for which object.Equals with the given
	/// name holds. An empty array returns false.
	/// </summary>
	public bool WeaponDublicationCheck(UnityScript.Lang.Array weapons, string weapon) {
      for (int i = 0; i < weapons.length; i++){
            if (object.Equals(weapons[i], weapon))
               return true;
      }
      return false;
	}

	/// <summary>
	/// Adds finger drag to the scroll offset. While no dialog is open and a finger is down, the
	/// first touch's vertical movement since the last frame, in pixels, is added to
	/// scrollPosition.y. Touch y grows upward, so dragging up increases the offset and moves the
	/// list up.
	/// </summary>
	public void Update () {
		if (!askDialogue && !tellDialogue && Input.touchCount > 0){
			if (Input.GetTouch(0).phase == TouchPhase.Moved) {
				
				Vector2 delta = Input.GetTouch(0).deltaPosition;
				scrollPosition.y += delta.y; 
			}
		}
		
	}
	

	/// <summary>
	/// Picks a coin package from the shortfall, diff = price - balance. The first band among
	/// pkg1qty to pkg5qty whose upper bound is at least diff wins. For a price of 500 with 120
	/// coins, diff is 380; with pkg1qty 250 and pkg2qty 500, package 2 is chosen. A shortfall above
	/// pkg5qty starts no purchase.
	/// </summary>
	public void productSuggest(int tempCarCoin, int tempTotalCoin) {
		int diff = 0;
		diff = tempCarCoin - tempTotalCoin;
		// A zero or negative diff also lands in the first band.
		if(diff <= UserPrefs.pkg1qty) {
			if(!PlayerPreferences.isAmazon)
				RRInappBillingPluginKit.BuyProduct("coinspkg1");
			else {
				// The Amazon path issues an item data request before each purchase request,
				// passing null and paidVersion1.
				AmazonIAP.initiateItemDataRequest(null, PlayerPreferences.paidVersion1);
				AmazonIAP.initiatePurchaseRequest(PlayerPreferences.packageName + "1");
			}
		}
		else if(diff>UserPrefs.pkg1qty && diff <= UserPrefs.pkg2qty){
			if(!PlayerPreferences.isAmazon)
				RRInappBillingPluginKit.BuyProduct("coinspkg2");
			else {
				AmazonIAP.initiateItemDataRequest(null, PlayerPreferences.paidVersion1);
				// Paid builds request the "22" identifier on the Amazon path, and
				// purchaseSuccessful maps both "2" and "22" to pkg2qty.
				if(PlayerPreferences.paidVersion1 == true)
					AmazonIAP.initiatePurchaseRequest(PlayerPreferences.packageName + "22");
				else
					AmazonIAP.initiatePurchaseRequest(PlayerPreferences.packageName + "2");
			}
		}
		else if(diff>UserPrefs.pkg2qty && diff <= UserPrefs.pkg3qty){
			if(!PlayerPreferences.isAmazon)
				RRInappBillingPluginKit.BuyProduct("coinspkg3");
			else {
				AmazonIAP.initiateItemDataRequest(null, PlayerPreferences.paidVersion1);
				AmazonIAP.initiatePurchaseRequest(PlayerPreferences.packageName + "3");
			}
		}
		else if(diff>UserPrefs.pkg3qty && diff <= UserPrefs.pkg4qty){
			if(!PlayerPreferences.isAmazon)
				RRInappBillingPluginKit.BuyProduct("coinspkg4");
			else {
				AmazonIAP.initiateItemDataRequest(null, PlayerPreferences.paidVersion1);
				AmazonIAP.initiatePurchaseRequest(PlayerPreferences.packageName + "4");
			}
		}
		else if(diff>UserPrefs.pkg4qty && diff <= UserPrefs.pkg5qty){
			if(!PlayerPreferences.isAmazon)
				RRInappBillingPluginKit.BuyProduct("coinspkg5");
			else {
				AmazonIAP.initiateItemDataRequest(null, PlayerPreferences.paidVersion1);
				AmazonIAP.initiatePurchaseRequest(PlayerPreferences.packageName + "5");
			}
		}
	}
	
	/// <summary>
	/// Completes the unlock deferred by productSuggest, keyed on clickArea. It deducts the price,
	/// starts a report unless one is running, clears the lock flag and records the purchase. It
	/// runs after purchaseSuccessful has added the package coins, and purchaseSuccessful saves
	/// right after. Values other than 4, 5 and 6 do nothing.
	/// </summary>
	public void weaponChecker() {
		
		if(clickArea == 4) {
			FlurryAndroid.logEvent ("Arsenal, Minigun, Buy");
			RRSocialNetworkPluginKit.postToApsalar("Arsenal, Minigun, Buy");
			PlayerPreferences.coinCount -= UserPrefs.MiniGunCoins;
			// The deduction and unlock happen even when an item report is already running; only
			// the report is skipped then.
			if(!requestStatusProduct) {
				requestStatusProduct = true;
				StartCoroutine(ItemPurchaseRequest("minigun", UserPrefs.MiniGunCoins));
			}
			PlayerPreferences.MiniGunLock = false;
			PlayerPreferences.updateWeaponsPurchased(PlayerPreferences.stringtointConvertor("minigun"));
		}
		if(clickArea == 5) {
			FlurryAndroid.logEvent ("Arsenal, M-16, Buy");
			RRSocialNetworkPluginKit.postToApsalar("Arsenal, M-16, Buy");
			PlayerPreferences.coinCount -= UserPrefs.M16Coins;
			if(!requestStatusProduct) {
				requestStatusProduct = true;
				StartCoroutine(ItemPurchaseRequest("m16", UserPrefs.M16Coins));
			}
			PlayerPreferences.M16NLock = false;
			PlayerPreferences.updateWeaponsPurchased(PlayerPreferences.stringtointConvertor("m16"));
		}
		if(clickArea == 6) {
			FlurryAndroid.logEvent ("Arsenal, .50 Caliber Rifle, Buy");
			RRSocialNetworkPluginKit.postToApsalar("Arsenal, .50 caliber Rifle, Buy");
			PlayerPreferences.coinCount -= UserPrefs.SniperCoins;
			if(!requestStatusProduct) {
				requestStatusProduct = true;
				StartCoroutine(ItemPurchaseRequest("sniper", UserPrefs.SniperCoins));
			}
			PlayerPreferences.SniperLock = false;
			PlayerPreferences.updateWeaponsPurchased(PlayerPreferences.stringtointConvertor("sniper"));
		}
	}
	
	/// <summary>
	/// Reports a coin spend to UserPrefs.URL as a form post and waits for the reply. A transport
	/// error or a Status of "false" or "False" appends the same data as a Product record to
	/// pendingCallRequest and sets pendingCall. A good reply's TotalCoins may replace the local
	/// balance.
	/// </summary>
	public IEnumerator ItemPurchaseRequest(string itemIdentifier, int itemCoins) {
		
		String url = UserPrefs.URL;
		
		WWWForm form = new WWWForm();
		
		// The form field names, including the spelling "productIdenitifer", are sent as written;
		// the retry record below reuses the same names.
		form.AddField("imei", PlayerPreferences.deviceUniqueIdentifier);
		form.AddField("PageName", "productPurchased.aspx");
		form.AddField("totalMiles", ""+PlayerPreferences.totalMiles+"");
		form.AddField("totalKills", ""+PlayerPreferences.totalKills+"");
		
		form.AddField("productIdenitifer", itemIdentifier);
		form.AddField("coins",  ""+itemCoins+"");
		
		WWW w = new WWW(url, form);

		String status = "false";
		int playerCoins;
		
		// Suspends the coroutine until the request finishes; w.error is non-null for transport
		// failures.
		yield return w;
		if (w.error != null) {
				// If there was an error, we save the request and retry it later
				
			PlayerPreferences.pendingCall = true;
			int rev = PlayerPreferences.pendingCallRequest.Length;
			// pendingCallRequest is treated as an XML document ending in "</Game>", which is 7
			// characters. The closing tag is cut off, the new record appended and the tag
			// restored. A string shorter than 7 characters makes Remove throw
			// ArgumentOutOfRangeException.
			PlayerPreferences.pendingCallRequest = PlayerPreferences.pendingCallRequest.Remove(rev-7,7);
			PlayerPreferences.pendingCallRequest = PlayerPreferences.pendingCallRequest 
				+ "<Product>"
					+ "<pageName>productPurchased.aspx</pageName>"
					+ "<totalMiles>"+ PlayerPreferences.totalMiles +"</totalMiles>"
					+ "<totalKills>"+ PlayerPreferences.totalKills +"</totalKills>"
					+ "<productIdenitifer>"+ itemIdentifier +"</productIdenitifer>"
					+ "<coins>" + itemCoins + "</coins>"
				+ "</Product>"
				+ "</Game>";
				// Cleared on the error path too, so a failed report does not block later
				// purchases.
				requestStatusProduct=false;
			
		} else {
		
			XmlTextReader write;
			write = new XmlTextReader(new StringReader(w.text));
			// With no resolver, the reader does not fetch external DTDs or entities referenced by
			// the reply.
			write.XmlResolver = null;
			
			while (write.Read()) {
			
				// ReadString returns the element's text and leaves the reader on its end tag, so
				// the next Read continues after the element.
				if (write.Name == "Status") {
					status = write.ReadString();
					
					// Only "false" or "False" queues a retry here; other non-true statuses neither
					// queue nor update coins. ProductPurchaseRequest instead queues on anything
					// but "true" or "True".
					if (status == "false" || status == "False"){
						
						PlayerPreferences.pendingCall = true;
						int rev1 = PlayerPreferences.pendingCallRequest.Length;
						PlayerPreferences.pendingCallRequest = PlayerPreferences.pendingCallRequest.Remove(rev1-7,7);
						PlayerPreferences.pendingCallRequest = PlayerPreferences.pendingCallRequest 
							+ "<Product>"
								+ "<pageName>productPurchased.aspx</pageName>"
								+ "<totalMiles>"+ PlayerPreferences.totalMiles +"</totalMiles>"
								+ "<totalKills>"+ PlayerPreferences.totalKills +"</totalKills>"
								+ "<productIdenitifer>"+ itemIdentifier +"</productIdenitifer>"
								+ "<coins>" + itemCoins + "</coins>"
							+ "</Product>"
							+ "</Game>";
					}

				}
				// TotalCoins is used only when a true Status came earlier in the reply, since
				// status starts as "false".
				if (write.Name == "TotalCoins") {
					if (status == "true" || status == "True") {
						playerCoins=int.Parse(write.ReadString());
						// The server total replaces the local balance only when it is not lower:
						// with 300 local coins, a reply of 350 sets 350 and a reply of 250 keeps
						// 300. A non-numeric value makes int.Parse throw, ending the coroutine
						// before the flag reset and Save.
						if (playerCoins>=PlayerPreferences.coinCount)
							PlayerPreferences.coinCount = playerCoins;
					}
				}
		
			}
		requestStatusProduct=false;
		
		}
		// Saves after either branch so the balance and any queued retry persist.
		PlayerPreferences.Save();	
		
		
	}
	
	/// <summary>
	/// Reports a coin-package grant with its order field and granted quantity. It uses the same
	/// request, retry and TotalCoins handling as ItemPurchaseRequest, but with a Package retry
	/// record and the requestStatusPackage flag. The retry record leaves out totalMiles and
	/// totalKills, which the live request includes.
	/// </summary>
	public IEnumerator ProductPurchaseRequest(string productIdenitifer, string orderID, int itemCoins) {
		
		String url = UserPrefs.URL;
		
		WWWForm form = new WWWForm();
		
		form.AddField("imei", PlayerPreferences.deviceUniqueIdentifier);
		// The page key here is "pageName" with a lowercase p, while ItemPurchaseRequest sends
		// "PageName".
		form.AddField("pageName", "availPackage.aspx");
		form.AddField("productIdenitifer", productIdenitifer);
		
		form.AddField("totalMiles", ""+PlayerPreferences.totalMiles+"");
		form.AddField("totalKills", ""+PlayerPreferences.totalKills+"");
		form.AddField("orderID", orderID);
		
		form.AddField("gainedCoins",  ""+itemCoins+"");

		WWW w = new WWW(url, form);

		String status = "false";
		int playerCoins;
		
		yield return w;
		if (w.error != null) {
				// If there was an error, we save the request and retry it later
				
			PlayerPreferences.pendingCall = true;
			int rev = PlayerPreferences.pendingCallRequest.Length;
			// Same "</Game>" trimming as in ItemPurchaseRequest: the last 7 characters are removed
			// and restored after the Package record.
			PlayerPreferences.pendingCallRequest = PlayerPreferences.pendingCallRequest.Remove(rev-7,7);
			PlayerPreferences.pendingCallRequest = PlayerPreferences.pendingCallRequest 
				+ "<Package>"
					+ "<pageName>availPackage.aspx</pageName>"
					+ "<orderID>"+ orderID +"</orderID>"
					+ "<gainedCoins>"+ itemCoins+"</gainedCoins>"
					+ "<productIdenitifer>"+ productIdenitifer +"</productIdenitifer>"
				+ "</Package>"
				+ "</Game>";
				// Cleared on error so later package grants can be reported again.
				requestStatusPackage=false;
			
		} else {
		
			XmlTextReader write;
			write = new XmlTextReader(new StringReader(w.text));
			write.XmlResolver = null;
			
			while (write.Read()) {
			
				if (write.Name == "Status") {
					status = write.ReadString();
					
					// Any status other than "true" or "True", an empty one included, queues the
					// grant for retry.
					if (status != "true" && status != "True") {
						
						PlayerPreferences.pendingCall = true;
						int rev1 = PlayerPreferences.pendingCallRequest.Length;
						PlayerPreferences.pendingCallRequest = PlayerPreferences.pendingCallRequest.Remove(rev1-7,7);
						PlayerPreferences.pendingCallRequest = PlayerPreferences.pendingCallRequest 
							+ "<Package>"
								+ "<pageName>availPackage.aspx</pageName>"
								+ "<orderID>"+ orderID +"</orderID>"
								+ "<gainedCoins>" + itemCoins+ "</gainedCoins>"
								+ "<productIdenitifer>"+ productIdenitifer +"</productIdenitifer>"
							+ "</Package>"
							+ "</Game>";
					}

				}
				// As in ItemPurchaseRequest, the total is taken only after a true Status, and only
				// if it is not below the local balance.
				if (write.Name == "TotalCoins") {
					if (status == "true" || status == "True") {
						playerCoins=int.Parse(write.ReadString());
						if (playerCoins>=PlayerPreferences.coinCount)
							PlayerPreferences.coinCount = playerCoins;
					}
				}
		
			}
		// Cleared once the whole reply has been read.
		requestStatusPackage=false;
		
		}	
		PlayerPreferences.Save();	
	}

	/// <summary>
	/// Dialog that asks before spending amount coins. Yes identifies the weapon only by price: each
	/// of M16Coins, MiniGunCoins and SniperCoins that equals amount runs its block, so two weapons
	/// with the same price would both unlock and both be charged. It then saves and clears
	/// askDialogue; Cancel only clears it.
	/// </summary>
	public void confirmationDialogue(int amount) {
		// The dialog is width/1.75 by height/3 at (width/4.5, height/10). On 800x480 that is 457
		// by 160 at (178, 48).
		GUILayout.BeginArea(new Rect(Screen.width/4.5f, Screen.height/10, Screen.width/1.75f, Screen.height/3f), bkgImage);
			GUILayout.BeginHorizontal();
				// FlexibleSpace on both sides centers the label horizontally.
				GUILayout.FlexibleSpace();
					GUILayout.Label("Would you like to use "+amount+" coins to unlock this item?", noteStyleDialogue );
				GUILayout.FlexibleSpace();
			GUILayout.EndHorizontal();
			GUILayout.BeginHorizontal();
				GUILayout.FlexibleSpace();
					if (GUILayout.Button("", yesbtn, GUILayout.Width(Screen.width/8f), GUILayout.Height(Screen.height/12f))) {
						if(amount == UserPrefs.M16Coins) {
							PlayerPreferences.coinCount -= UserPrefs.M16Coins;
							if(!requestStatusProduct) {
								requestStatusProduct = true;
								StartCoroutine(ItemPurchaseRequest("m16", UserPrefs.M16Coins));
							}
							FlurryAndroid.logEvent ("Arsenal, M-16, Buy");
							RRSocialNetworkPluginKit.postToApsalar("Arsenal, M-16, Buy");
							PlayerPreferences.M16NLock = false;
							PlayerPreferences.updateWeaponsPurchased(PlayerPreferences.stringtointConvertor("m16"));
						}
						if(amount == UserPrefs.MiniGunCoins) {
							PlayerPreferences.coinCount -= UserPrefs.MiniGunCoins;
							if(!requestStatusProduct) {
								requestStatusProduct = true;
								StartCoroutine(ItemPurchaseRequest("minigun", UserPrefs.MiniGunCoins));
							}
							FlurryAndroid.logEvent ("Arsenal, Minigun, Buy");
							RRSocialNetworkPluginKit.postToApsalar("Arsenal, Minigun, Buy");
							PlayerPreferences.MiniGunLock = false;
							PlayerPreferences.updateWeaponsPurchased(PlayerPreferences.stringtointConvertor("minigun"));
						}
						if(amount == UserPrefs.SniperCoins) {
							PlayerPreferences.coinCount -= UserPrefs.SniperCoins;
							if(!requestStatusProduct) {
								requestStatusProduct = true;
								StartCoroutine(ItemPurchaseRequest("sniper", UserPrefs.SniperCoins));
							}
							FlurryAndroid.logEvent ("Arsenal, .50 Caliber Rifle, Buy");
							RRSocialNetworkPluginKit.postToApsalar("Arsenal, .50 Caliber Rifle, Buy");
							PlayerPreferences.SniperLock = false;
							PlayerPreferences.updateWeaponsPurchased(PlayerPreferences.stringtointConvertor("sniper"));
						}
						PlayerPreferences.Save();
						amount = 0;
						askDialogue = false;
					}
				GUILayout.FlexibleSpace();
				
				// Cancel changes no coins or locks.
				if (GUILayout.Button("", cancelbtn, GUILayout.Width(Screen.width/8f), GUILayout.Height(Screen.height/12f))) {
					amount = 0;
					askDialogue = false;
				}
				GUILayout.FlexibleSpace();
			GUILayout.EndHorizontal();
		GUILayout.EndArea();
	}
	
	/// <summary>
	/// Tells the player the balance is too low, using the same rectangle as confirmationDialogue.
	/// OK only clears tellDialogue, which also re-enables the card buttons and touch scrolling.
	/// </summary>
	public void lessCoinDialogue() {
		GUILayout.BeginArea(new Rect(Screen.width/4.5f, Screen.height/10, Screen.width/1.75f, Screen.height/3f), bkgImage);
			GUILayout.BeginHorizontal();
				GUILayout.FlexibleSpace();
					GUILayout.Label("You do not yet have enough Coins to unlock this item.\n", noteStyleDialogue );
				GUILayout.FlexibleSpace();
			GUILayout.EndHorizontal();
			GUILayout.BeginHorizontal();
				GUILayout.FlexibleSpace();
					if (GUILayout.Button("", okbtn, GUILayout.Width(Screen.width/8f), GUILayout.Height(Screen.height/12f))) {
						tellDialogue = false;
					}
				GUILayout.FlexibleSpace();
			GUILayout.EndHorizontal();
		GUILayout.EndArea();
	}
}
