/*
 * Runs the garage screen: draws a scrolling two-column list of vehicle tiles with Unity's
 * immediate-mode GUILayout, lets the player pick an unlocked vehicle and go on to the weapon menu,
 * or spend coins to unlock a locked one. A tap on a tile only stores a code in clickArea, and the
 * code that draws the tile acts on it, writing into the static UserPrefs and PlayerPreferences
 * state. Coin spending is reported by ItemPurchaseRequest. When coins fall short, productSuggest
 * starts a store purchase, and the store callbacks credit coins and report them through
 * ProductPurchaseRequest. Reports that fail are queued in PlayerPreferences.pendingCallRequest.
 */
using UnityEngine;
using System;
using System.IO;
using System.Xml;
using System.Collections;

[System.Serializable]
public class GarageMenu : MonoBehaviour
{
	public	PlayerPreferences	playerPreferencesScript;
    //Skin
    public GUIStyle bkgImageSize;
    public GUIStyle noteStyle;
    public GUIStyle noteStyleDialogue;
    public GUIStyle buttonStyle;
    /// <summary>
    /// Background of the single-vehicle tiles; itemBkgStretched below is the wider background of
    /// the three-car pack tile at the top of the left column.
    /// </summary>
    public GUIStyle itemBkg;
    public GUIStyle itemBkg2;
    public GUIStyle itemBkgStretched;
    public HUD HUDScript;
  

    public GUIStyle nameStyle;
    public GUIStyle largeNameStyle;
    public GUIStyle SpecialOfferNameStyle; 
    /// <summary>
    /// Tile titles. Names without a suffix are drawn in the left column; names ending in r are
    /// drawn in the right column.
    /// </summary>
    string vehicleName1 = "The Defender";
    string vehicleName2 = "GT Speedster";
    string vehicleName3 = "Transporter Turbo";
    /// <summary>
    /// Built once by the field initializer when the component is created, so the price in the text
    /// is whatever UserPrefs.MerchandisedPkgCoins held then. For example, 1000 gives "BEST DEAL!",
    /// "3-CAR PACK FOR ONLY" and "1000 COINS" on three lines.
    /// </summary>
    string vehicleName4 = "BEST DEAL!\n3-CAR PACK FOR ONLY\n" + UserPrefs.MerchandisedPkgCoins + " COINS";
    string vehicleName5 = "Cop Car";
    string vehicleName1r = "Transporter";
    string vehicleName2r = "F1";
    string vehicleName3r = "American Classic";
   
    public GUIStyle vehicleStyle;
	/// <summary>
	/// Style for the three small car images inside the pack tile; vehicleStyle is used by the
	/// single-vehicle tiles.
	/// </summary>
	public GUIStyle vehicleStyleMP;
    /// <summary>
    /// Each tile picks between the plain texture and its locked counterpart by reading the matching
    /// lock flag on every GUI pass.
    /// </summary>
    public Texture vehicle1;
    public Texture vehicle2;
    public Texture vehicle3;
    public Texture vehicle4;
	/// <summary>
	/// The three pack images, drawn side by side in the pack tile. Their locked or unlocked look
	/// follows only MerchandisedPackageLock.
	/// </summary>
	public Texture vehicle4a;
	public Texture vehicle4b;
	public Texture vehicle4c;
    public Texture vehicle1r;
    public Texture vehicle2r;
    public Texture vehicle3r;
    public Texture vehicle1locked;
    public Texture vehicle2locked;
    public Texture vehicle3locked;
    public Texture vehicle4locked;
	public Texture vehicle4alocked;
	public Texture vehicle4blocked;
	public Texture vehicle4clocked;
    public Texture vehicle1rlocked;
    public Texture vehicle2rlocked;
    public Texture vehicle3rlocked;
    public GUIStyle descStyle;
	public GUIStyle descStyleMP;
    string vehicleDesc1 = "Old, yet reliable.";
    string vehicleDesc2 = "Fast and responsive.";
    string vehicleDesc3 = "Heavy and fast.";
	string vehicleDesc4a = "Transporter Turbo";
	string vehicleDesc4b = "F1";
	string vehicleDesc4c = "GT Speedster";
    string vehicleDesc1r = "Your first 4x4 truck.";
    string vehicleDesc2r = "Full blown supercar.";
    string vehicleDesc3r = "A classic cruiser.";
    string vehicleDesc4 = "Police Enforcer.";
    public GUIStyle detailsStyle;
    public GUIStyle barsStyle;
    /// <summary>
    /// Stat bar images at four levels. The Off versions are drawn while the vehicle is locked.
    /// </summary>
    public Texture low;
    public Texture medhi;
    public Texture medlow;
    public Texture high;
    public Texture lowOff;
    public Texture medhiOff;
    public Texture medlowOff;
    public Texture highOff;
    /// <summary>
    /// Small-screen bar images. Start copies them over the four normal and four Off fields on
    /// 480-pixel-wide screens, so OnGUI never has to branch on screen size.
    /// </summary>
    public Texture lowS;
    public Texture medhiS;
    public Texture medlowS;
    public Texture highS;
    public Texture lowOffS;
    public Texture medhiOffS;
    public Texture medlowOffS;
    public Texture highOffS;
    public GUIStyle logoStyle;
    public GUIStyle backbtn;
    public GUIStyle previousbtn;
    public GUIStyle nextbtn;
    /// <summary>
    /// Shared by the GUILayout scroll view in OnGUI and by the touch-drag code in Update, which
    /// moves the same value.
    /// </summary>
    public Vector2 scrollPosition;
    /// <summary>
    /// Code of the last tapped tile that has not been handled yet: 1 Defender, 2 GT Speedster, 3
    /// Transporter Turbo, 4 Transporter, 5 F1, 6 American Classic, 7 three-car pack, 8 Cop Car. 0
    /// means none, and the handling code resets it to 0 before acting.
    /// </summary>
    public int clickArea=0;
    /// <summary>
    /// Numbered fonts that Start assigns to the text styles: 1 to the note styles, 2 to the pack
    /// tile background, 3 to nameStyle, 4 to largeNameStyle, 5 to the pack title, 6 to the
    /// description styles and 7 to the stat labels.
    /// </summary>
    public Font font1small, font2small, font3small, font4small, font5small, font6small, font7small;
    public Font font1large, font2large, font3large, font4large, font5large, font6large, font7large;
    public GUIStyle bkgImage;
    public GUIStyle yesbtn;
    public GUIStyle cancelbtn;
    /// <summary>
    /// While true, OnGUI draws the coin confirmation dialog after the garage, so it sits on top.
    /// </summary>
    public bool askDialogue = false;
    /// <summary>
    /// While true, OnGUI draws the not-enough-coins dialog on top of the garage.
    /// </summary>
    public bool tellDialogue = false;
    public GUIStyle okbtn;
    /// <summary>
    /// Price that OnGUI passes into confirmationDialogue when askDialogue is set.
    /// </summary>
    public int amount = 0;
    /// <summary>
    /// Set while an ItemPurchaseRequest report is in flight. While it is set, a tap on a locked
    /// tile neither charges nor unlocks anything.
    /// </summary>
    public bool requestStatusProduct = false;
    /// <summary>
    /// Set while a ProductPurchaseRequest report for a credited coin package is in flight. It only
    /// blocks further reports, not the crediting of coins.
    /// </summary>
    public bool requestStatusPackage = false;
public String coinsDeducted = "Coins Deducted";
public String coinPackage = "CoinPackage";
public String flurryString = "Garage, Buy";
public String unlockItems = "Garage, Select";
public String flurryKey = "Vehicle";

/// <summary>
/// Event name and key strings that the store callbacks pass to FlurryCalling.flurryLogEvent.
/// </summary>
public String flurryPurchaseString = "Purchase, Success";
public String flurryErrorString = "Purchase, Error";
public String flurryErrorKey = "Error";
    public float previousDelta;
    public float scrollVelocity;
	
    // Use this for initialization
    public virtual void Start()
    {
		// Logs a page view to the analytics library each time the garage scene starts.
		FlurryAndroid.onPageView();
		// Both in-flight flags start cleared, so the first tap and the first store callback can
		// report to the server.
		requestStatusProduct = false;
        requestStatusPackage = false;
		// Only builds that are not for Amazon start the in-app billing plugin. The Amazon path
		// calls AmazonIAP directly from productSuggest.
		if(!PlayerPreferences.isAmazon)
        	RRInappBillingPluginKit.InitInAppBillingSupport();
        // Marks the game state as ready while the player is in the garage.
        GameState.gameState = GameStatus.Ready;
        // Keeps the screen on while the player is browsing the garage.
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        // Exact comparison: only a width of exactly 480 gets the small fonts and bar images. Any
        // other width, larger or smaller, gets the large set.
        if (Screen.width == 480)
        {
            noteStyle.font = font1small;
            noteStyleDialogue.font = font1small;
            itemBkgStretched.font = font2small;
            nameStyle.font = font3small;
            largeNameStyle.font = font4small;
            SpecialOfferNameStyle.font = font5small;
            descStyle.font = font6small;
			descStyleMP.font = font6small;
            detailsStyle.font = font7small;
            // Swaps the bar texture fields themselves, so every later draw in OnGUI picks up the
            // small images with no further checks.
            low = lowS;
            medhi = medhiS;
            medlow = medlowS;
            high = highS;
            lowOff = lowOffS;
            medhiOff = medhiOffS;
            medlowOff = medlowOffS;
            highOff = highOffS;
        }
        else
        {
            noteStyle.font = font1large;
            noteStyleDialogue.font = font1large;

            itemBkgStretched.font = font2large;
            nameStyle.font = font3large;
            largeNameStyle.font = font4large;
            SpecialOfferNameStyle.font = font5large;
            descStyle.font = font6large;
			descStyleMP.font = font6large;
            detailsStyle.font = font7large;
        }
        // Margins scale with the screen. Screen.width / 26 is integer division, so an 800-pixel
        // width gives a left margin of 30. The float divisors are truncated by the cast: a
        // 480-pixel height gives a bars top margin of (int)(480 / 32.5f) = 14.
        nameStyle.margin.left = Screen.width / 26;
        largeNameStyle.margin.left = Screen.width / 26;
        vehicleStyle.margin.left = Screen.width / 26;
        vehicleStyle.margin.top = Screen.height / 90;
        descStyle.margin.top = Screen.height / 45;
        detailsStyle.margin.top = Screen.height / 45;
        barsStyle.margin.left = Screen.width / 160;
        barsStyle.margin.top = (int)(Screen.height / 32.5f);
        SpecialOfferNameStyle.margin.left = Screen.width / 26;
        SpecialOfferNameStyle.margin.top = Screen.height / 45;
        noteStyleDialogue.margin.top = (int)(Screen.height / 9.6f);
        yesbtn.margin.top = Screen.height / 32;
        cancelbtn.margin.top = Screen.height / 32;
    }
   /// <summary>
   /// Pairs the analytics session with app focus: gaining focus starts a session and losing it ends
   /// one.
   /// </summary>
   public virtual void OnApplicationFocus(bool focus)
    {
        if(focus==true)
        {
			// The continue-session timeout is set before onStartSession, so it is in place for the
			// session that starts next.
			FlurryAndroid.setContinueSessionMillis(PlayerPreferences.flurryTimeOut);
			// Key choice in order: the test flag wins first, then builds not for Amazon split into
			// paid and free (each also enabling AppCircle), then Amazon builds split into paid and
			// free.
			if (PlayerPreferences.isFlurryTest == true) {
				FlurryAndroid.onStartSession ("FLURRY_TEST_API_KEY");
			}else if(!PlayerPreferences.isAmazon){
				if (PlayerPreferences.paidVersion1 == true) {
					FlurryAndroid.enableAppCircle("FLURRY_PAID_APPCIRCLE_KEY");
					FlurryAndroid.onStartSession ("FLURRY_PAID_API_KEY");
				} else {
                FlurryAndroid.enableAppCircle("FLURRY_FREE_APPCIRCLE_KEY");
					FlurryAndroid.onStartSession ("FLURRY_FREE_API_KEY");
				}
			}else{
				if (PlayerPreferences.paidVersion1 == true) {
					FlurryAndroid.onStartSession ("FLURRY_AMAZON_PAID_API_KEY");
				} else {
					FlurryAndroid.onStartSession ("FLURRY_AMAZON_FREE_API_KEY");
				}
			}
            // Tags the session with the device identifier, the same value the server reports send
            // as imei.
            FlurryAndroid.setUserID(PlayerPreferences.deviceUniqueIdentifier);
            // The flag is set true when focus is gained and false when it is lost; other code
            // reads it from PlayerPreferences.
            PlayerPreferences.isHomePressed = true;
        }
        else
        {
            FlurryAndroid.onEndSession();
            PlayerPreferences.isHomePressed = false;

        }
    }
    /// <summary>
    /// Subscribes to both store plugins' static events while the component is enabled. Every
    /// handler added here must also be removed in OnDisable, or the static event keeps calling a
    /// disabled or destroyed garage.
    /// </summary>
    public virtual void OnEnable()
    {
        // Callbacks from the in-app billing plugin used on builds that are not for Amazon.
        RRInappBillingCallback.purchaseSuccessful += purchaseSuccessful;
        RRInappBillingCallback.purchaseFailed += purchaseFailed;
        RRInappBillingCallback.purchaseCancelled += purchaseCancelled;

        // Events from the Amazon IAP manager. Only purchaseFailedEvent and purchaseSuccessfulEvent
        // have handlers with a body.
        AmazonIAPManager.itemDataRequestFailedEvent += itemDataRequestFailedEvent;
        AmazonIAPManager.purchaseFailedEvent += purchaseFailedEvent;
        AmazonIAPManager.purchaseSuccessfulEvent += purchaseSuccessfulEvent;
        AmazonIAPManager.purchaseUpdatesRequestFailedEvent += purchaseUpdatesRequestFailedEvent;
        AmazonIAPManager.onSdkAvailableEvent += onSdkAvailableEvent;
        AmazonIAPManager.onGetUserIdResponseEvent += onGetUserIdResponseEvent;
    }
    /// <summary>
    /// Mirror of OnEnable: removes the same handlers from the same events.
    /// </summary>
    public virtual void OnDisable()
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

    //Callback handle for successfull purchase
    public virtual void purchaseSuccessful(string productIdentifier)
    {

        // Stays empty unless the identifier carries an order ID after a comma. Amazon receipts
        // reach this method with the SKU alone.
        string orderID=string.Empty;
		// On builds that are not for Amazon, the plugin passes "product,order" in one string. For
		// example, "P1,O9" splits into ["P1", "O9"], giving orderID "O9" and productIdentifier
		// "P1".
		if (!PlayerPreferences.isAmazon) {
			string	tempString = productIdentifier;
			string[] itemData;
			itemData = tempString.Split(new Char[] {','});
			orderID = itemData [1];
			productIdentifier = itemData [0];
		}
        // Matches the product against packageName plus a tier suffix. Suffixes "2" and "22" both
        // credit pkg2qty, "22" being the one productSuggest requests on paid Amazon builds. An
        // identifier that matches no branch is ignored: no coins, no report, no save.
        if (productIdentifier == (PlayerPreferences.packageName+"1"))
        {
            // Coins are credited locally first, so the balance can be spent at once without
            // waiting for the server report.
            PlayerPreferences.coinCount += UserPrefs.pkg1qty;
            // If a package report is already in flight, this purchase is still credited and
            // logged, but no second server report is started for it.
            if (!requestStatusPackage)
            {
                requestStatusPackage = true;
                
                StartCoroutine(ProductPurchaseRequest(productIdentifier, orderID, UserPrefs.pkg1qty));
            }
            // Logs the package purchase with the quantity of coins gained as the value.
            FlurryCalling.flurryLogEvent(flurryPurchaseString, coinPackage, UserPrefs.pkg1qty.ToString());
            // Spends the fresh coins on whatever tile clickArea still names, then saves, so the
            // coin balance and any unlock are persisted together.
            vehicleChecker();
            PlayerPreferences.Save();

        }else if (productIdentifier == (PlayerPreferences.packageName+"2"))
        {
            PlayerPreferences.coinCount += UserPrefs.pkg2qty;
            if (!requestStatusPackage)
            {
                requestStatusPackage = true;
                StartCoroutine(ProductPurchaseRequest(productIdentifier, orderID, UserPrefs.pkg2qty));
            }
            FlurryCalling.flurryLogEvent(flurryPurchaseString, coinPackage, UserPrefs.pkg2qty.ToString());
            vehicleChecker();
            PlayerPreferences.Save();

        }else if (productIdentifier == (PlayerPreferences.packageName+"22"))
        {
            PlayerPreferences.coinCount += UserPrefs.pkg2qty;
            if (!requestStatusPackage)
            {
                requestStatusPackage = true;
                StartCoroutine(ProductPurchaseRequest(productIdentifier, orderID,  UserPrefs.pkg2qty));
            }
            FlurryCalling.flurryLogEvent(flurryPurchaseString, coinPackage, UserPrefs.pkg2qty.ToString());
            vehicleChecker();
            PlayerPreferences.Save();

        }else if (productIdentifier == (PlayerPreferences.packageName+"3"))
        {
            PlayerPreferences.coinCount += UserPrefs.pkg3qty;
            if (!requestStatusPackage)
            {
                requestStatusPackage = true;
                StartCoroutine(ProductPurchaseRequest(productIdentifier, orderID,  UserPrefs.pkg3qty));
            }
            FlurryCalling.flurryLogEvent(flurryPurchaseString, coinPackage, UserPrefs.pkg3qty.ToString());
            vehicleChecker();
            PlayerPreferences.Save();

        }else if (productIdentifier == (PlayerPreferences.packageName+"4"))
        {
            PlayerPreferences.coinCount += UserPrefs.pkg4qty;
            if (!requestStatusPackage)
            {
                requestStatusPackage = true;
                StartCoroutine(ProductPurchaseRequest(productIdentifier, orderID,  UserPrefs.pkg4qty));
            }
            FlurryCalling.flurryLogEvent(flurryPurchaseString, coinPackage, UserPrefs.pkg4qty.ToString());
            vehicleChecker();
            PlayerPreferences.Save();

        }else if (productIdentifier == (PlayerPreferences.packageName+"5"))
        {
            PlayerPreferences.coinCount += UserPrefs.pkg5qty;
            if (!requestStatusPackage)
            {
                requestStatusPackage = true;
                StartCoroutine(ProductPurchaseRequest(productIdentifier, orderID, UserPrefs.pkg5qty));
            }
            FlurryCalling.flurryLogEvent(flurryPurchaseString, coinPackage, UserPrefs.pkg5qty.ToString());
            vehicleChecker();
            PlayerPreferences.Save();

        }


    }

    //Callback handle for failed purchase
    public virtual void purchaseFailed(string error)
    {
		// Sends the plugin's error text to analytics under the error key. No game state changes.
		FlurryCalling.flurryLogEvent(flurryErrorString,flurryErrorKey,error);
	}

    //Callback handle for cancelled purchase
    public virtual void purchaseCancelled(string error)
    {
	}

    //amazonIAP
    public virtual void itemDataRequestFailedEvent()
    {
	}
    public virtual void purchaseFailedEvent(string reason) 
    {
		// Amazon counterpart of purchaseFailed: logs the reason and changes nothing else.
		FlurryCalling.flurryLogEvent(flurryErrorString,flurryErrorKey,reason);
	}
    public virtual void purchaseSuccessfulEvent(AmazonReceipt receipt)
    {
        // Funnels Amazon successes into the shared handler using the receipt SKU. When isAmazon is
        // set, the comma split there is skipped and orderID stays empty.
        purchaseSuccessful(receipt.sku);
    }
    public virtual void purchaseUpdatesRequestFailedEvent() 
    {
	}
    public virtual void onSdkAvailableEvent(bool isTestMode) 
    {
	}
    public virtual void onGetUserIdResponseEvent(string userId) 
    {
	}

    /// <summary>
    /// Unity calls OnGUI several times per frame, once per GUI event. GUILayout needs the same
    /// sequence of Begin and End calls in the Layout and Repaint passes, so every branch below must
    /// keep its BeginArea, BeginHorizontal and BeginVertical calls balanced.
    /// </summary>
    public virtual void OnGUI()
    {
        // The Android back key, like the logo button below, saves preferences before loading the
        // main menu.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            FlurryAndroid.logEvent("Garage, Back");

            RRSocialNetworkPluginKit.postToApsalar("Garage, Back");
            PlayerPreferences.Save();
            Application.LoadLevel("MainMenu");
        }
        // Outer full-screen area that holds everything else. It is closed just before the dialogs
        // are drawn.
        GUILayout.BeginArea(new Rect(0, 0, Screen.width, Screen.height), bkgImageSize);
        


        // Area for the header note. The 480-pixel layout uses fewer tab stops, so the staggered
        // text fits the small font.
        GUILayout.BeginArea(new Rect(Screen.width / 3.5f, Screen.height / 8, Screen.width / 3, Screen.height / 8));
        if (Screen.width == 480)
           GUILayout.Label("Here's your garage.\n\tSome vehicles are available.\n\t\tOthers need to be unlocked.", noteStyle);
        else
           GUILayout.Label(" \tHere's your garage. \n\t\t Some vehicles are available. \n\t\t\t Others need to be unlocked. ", noteStyle);
        GUILayout.EndArea();

        // Logo area near the top right. With an 800-pixel width, x = 800 - (800 / 6.5 + 800 / 5) =
        // 800 - (123.1 + 160) ≈ 516.9.
        GUILayout.BeginArea(new Rect((Screen.width) - (Screen.width / 6.5f + (Screen.width / 5)), Screen.height / 30, Screen.width / 3, Screen.height / 3.5f));
        // The logo is an empty-labelled button that acts as a second back control.
        if (GUILayout.Button("", logoStyle, GUILayout.Width(Screen.width / 3), GUILayout.Height(Screen.height / 3.5f)))
        {
            FlurryAndroid.logEvent("Garage, Back");

            RRSocialNetworkPluginKit.postToApsalar("Garage, Back");
            PlayerPreferences.Save();
            Application.LoadLevel("MainMenu");
        }
        GUILayout.EndArea();

        // Area covering the lower part of the screen, from one third of the height down, that
        // holds the scroll view.
        GUILayout.BeginArea(new Rect(0, Screen.height / 3, Screen.width, Screen.height));

        // The scroll view is H / 1.55 tall. Its offset comes from scrollPosition, which both
        // GUILayout and the touch code in Update change.
        scrollPosition = GUILayout.BeginScrollView(scrollPosition, GUILayout.Width(Screen.width - 1),
            GUILayout.Height((Screen.height / 1.55f)));
        // Row that holds the two tile columns side by side.
        GUILayout.BeginHorizontal(GUIStyle.none, GUILayout.Width(Screen.width / 3), GUILayout.Height(Screen.height));
        // Left column: the pack tile, then Defender, GT Speedster, Transporter Turbo and Cop Car.
        GUILayout.BeginVertical(GUIStyle.none, GUILayout.Width(Screen.width / 2.5f), GUILayout.Height((Screen.height / 1.5f)));
        //Merchandised


        if (GUILayout.Button("", buttonStyle, GUILayout.Width(Screen.width / 2.25f),
            GUILayout.Height((Screen.height / 3))))
        {
            // Stores code 7. The check just below runs later in this same GUI pass, so a tap on
            // this button is handled at once.
            clickArea = 7;
            RRSocialNetworkPluginKit.postToApsalar("Garage, Merchandised Package, Tap");
            FlurryAndroid.logEvent("Garage, Merchandised Package, Tap");
        }
        // GUILayout areas are placed by absolute Rect and take no layout space. The empty button
        // above is what reserves the tile's height in the scroll content, and this area draws the
        // visible tile over it.
        GUILayout.BeginArea(new Rect(Screen.width / 29.63f, Screen.height / 240, Screen.width - (Screen.width / 15.24f), (Screen.height / 3.425f)), itemBkgStretched);
        // Pack purchase. clickArea is cleared before any outcome, so a tap blocked by an in-flight
        // request has to be repeated.
        if (clickArea == 7)
        {
            clickArea = 0;
            // Only acts while the pack is locked. After it is bought, a tap only logs the tap.
            if (PlayerPreferences.MerchandisedPackageLock == true)
            {

                // Buys when the price is at most the balance. For example, a price of 1000 with
                // 1000 coins buys and leaves 0. With 999 coins the code falls through to
                // productSuggest.
                if (UserPrefs.MerchandisedPkgCoins <= PlayerPreferences.coinCount)
                {
                    if (!requestStatusProduct)
                    {
                        // Coins are deducted and the pack unlocked before the server replies. A
                        // reply with a higher TotalCoins can later raise the balance.
                        PlayerPreferences.coinCount -= UserPrefs.MerchandisedPkgCoins;
                        PlayerPreferences.MerchandisedPackageLock = false;
                        requestStatusProduct = true;
                        StartCoroutine(ItemPurchaseRequest("merchandisedpkg", UserPrefs.MerchandisedPkgCoins));
                        // Unlocks each of the three pack cars that is still locked and records
                        // only those newly unlocked with updateCarsPurchased, so a car owned
                        // earlier is not recorded twice.
                        if (PlayerPreferences.Formula1Lock == true)
                        {
                            PlayerPreferences.Formula1Lock = false;
                            PlayerPreferences.updateCarsPurchased(PlayerPreferences.stringtointConvertor("formula1"));

                        } 
                        if (PlayerPreferences.SportsCarLock == true)
                        {
                            PlayerPreferences.SportsCarLock = false;
                            PlayerPreferences.updateCarsPurchased(PlayerPreferences.stringtointConvertor("gtspeedster"));
                        }
                        if (PlayerPreferences.SportyTruckLock == true)
                        {
                            PlayerPreferences.SportyTruckLock = false;
                            PlayerPreferences.updateCarsPurchased(PlayerPreferences.stringtointConvertor("transporterturbo"));

                        }

                        FlurryAndroid.logEvent("Garage, Merchandised Package, Buy");
                        RRSocialNetworkPluginKit.postToApsalar("Garage, Merchandised Package, Buy");
                        PlayerPreferences.Save();


                    }
                }
                else
                {  //NO coins enough, please ADD MORE COINS!
                    // The shortfall goes to productSuggest, which starts a coin package purchase
                    // sized to cover it.
                    productSuggest(UserPrefs.MerchandisedPkgCoins, PlayerPreferences.coinCount);

                }
            }
        }
        // Inner area for the pack's image row and title, offset down within the pack tile.
        GUILayout.BeginArea(new Rect(Screen.width / 53.33f, Screen.height / 10.66f, (Screen.width - (Screen.width / 15.24f)), (Screen.height / 3.425f)));
        GUILayout.BeginHorizontal();
        // Each of the three images follows the pack lock alone, so they can look locked while one
        // of the cars is already unlocked individually.
        if (PlayerPreferences.MerchandisedPackageLock == true)
			GUILayout.Label(vehicle4alocked, vehicleStyleMP, GUILayout.Width(Screen.width / 6.25f), GUILayout.Height(Screen.height / 7f));
        else
            GUILayout.Label(vehicle4a, vehicleStyleMP, GUILayout.Width(Screen.width / 6.25f), GUILayout.Height(Screen.height / 7f));
        if (PlayerPreferences.MerchandisedPackageLock == true)
			GUILayout.Label(vehicle4blocked, vehicleStyleMP, GUILayout.Width(Screen.width / 6.25f), GUILayout.Height(Screen.height / 7f));
        else
			GUILayout.Label(vehicle4b, vehicleStyleMP, GUILayout.Width(Screen.width / 6.25f), GUILayout.Height(Screen.height / 7f));
        if (PlayerPreferences.MerchandisedPackageLock == true)
			GUILayout.Label(vehicle4clocked, vehicleStyleMP, GUILayout.Width(Screen.width / 6.25f), GUILayout.Height(Screen.height / 7f));
        else
			GUILayout.Label(vehicle4c, vehicleStyleMP, GUILayout.Width(Screen.width / 6.25f), GUILayout.Height(Screen.height / 7f));
        
		GUILayout.Label(vehicleName4, SpecialOfferNameStyle);
        GUILayout.EndHorizontal();
        GUILayout.EndArea();

        GUILayout.EndArea();

        //The Defender
        if (GUILayout.Button("", buttonStyle, GUILayout.Width(Screen.width / 2.25f),
            GUILayout.Height((Screen.height / 3.5f))))
        {
            // Stores code 1. The handling check further down in this tile runs in the same pass.
            clickArea = 1;
            FlurryAndroid.logEvent("Garage, Defender, Tap");
            RRSocialNetworkPluginKit.postToApsalar("Garage, Defender, Tap");
        }
        // Tile rectangle in scroll-content coordinates. With a 480-pixel height, Screen.height /
        // 50 is integer division giving 9, and 480 / 3.56f is about 134.8, so this tile starts
        // about 143.8 pixels down, just below the pack tile.
        GUILayout.BeginArea(new Rect(Screen.width / 30, (Screen.height / 50) + (Screen.height / 3.56f), Screen.width / 2.15f, (Screen.height / 3.425f)), itemBkg);
        GUILayout.BeginHorizontal();
        GUILayout.BeginVertical(GUILayout.Width(Screen.width / 4.5f), GUILayout.Height((Screen.height / 3.425f)));
        GUILayout.Label(vehicleName1, largeNameStyle);
		if (PlayerPreferences.JeepLock == false)
            GUILayout.Label(vehicle1, vehicleStyle, GUILayout.Width(Screen.width / 6f), GUILayout.Height(Screen.height / 6.5f));
        else
			GUILayout.Label(vehicle1locked, vehicleStyle, GUILayout.Width(Screen.width / 6f), GUILayout.Height(Screen.height / 6.5f));
        // The selection and its speed, mass and steer are written to UserPrefs before the lock is
        // checked, so they change even when the vehicle is locked.
        if (clickArea == 1)
        {
            UserPrefs.vehicleSelected = Vehicles.Jeep;
            UserPrefs.speed = Speed.slow;
            UserPrefs.mass = Mass.heavy;
            UserPrefs.steer = Steer.manual;
            clickArea = 0;
            // This tile has no buy branch: when JeepLock is set, a tap only changes the selection
            // and stays on this screen.
            if (PlayerPreferences.JeepLock == false)
            {
                PlayerPreferences.Save();
                Application.LoadLevel("StartClickingWeaponMenu");
            }
        }
        GUILayout.EndVertical();
        GUILayout.BeginVertical();
        GUILayout.Label(vehicleDesc1, descStyle);
        GUILayout.BeginHorizontal();
        // The Defender's stat bars always use the lit textures, whatever its lock state.
        GUILayout.Label("Speed\t", detailsStyle);
        GUILayout.Label(medlow, barsStyle);
        GUILayout.EndHorizontal();
        GUILayout.BeginHorizontal();
        GUILayout.Label("Mass \t", detailsStyle);
        GUILayout.Label(high, barsStyle);
        GUILayout.EndHorizontal();
        GUILayout.BeginHorizontal();
        GUILayout.Label("Steer\t", detailsStyle);
        GUILayout.Label(medlow, barsStyle);
        GUILayout.EndHorizontal();
        GUILayout.EndVertical();
        GUILayout.EndHorizontal();
        GUILayout.EndArea();


        //GT Speedster
        if (GUILayout.Button("", buttonStyle, GUILayout.Width(Screen.width / 2.25f),
            GUILayout.Height((Screen.height / 3.5f))))
        {
            // Stores code 2. The check further down in this tile handles it in the same pass.
            clickArea = 2;
            FlurryAndroid.logEvent("Garage, GT Speedster, Tap");
            RRSocialNetworkPluginKit.postToApsalar("Garage, GT Speedster, Tap");
        }
        // Each row below the first adds H / 3.5, the height of the tile buttons, to the first
        // row's offset.
        GUILayout.BeginArea(new Rect(Screen.width / 30, ((Screen.height / 50) + (Screen.height / 3.5f)) + (Screen.height / 3.56f), Screen.width / 2.15f, Screen.height / 3.425f), itemBkg);
        GUILayout.BeginHorizontal();
        GUILayout.BeginVertical(GUILayout.Width(Screen.width / 4.5f), GUILayout.Height(Screen.height / 3.425f));
        GUILayout.Label(vehicleName2, largeNameStyle);
        
		if (PlayerPreferences.SportsCarLock == false)
            GUILayout.Label(vehicle2, vehicleStyle, GUILayout.Width(Screen.width / 6f), GUILayout.Height(Screen.height / 6.5f));
        else
			GUILayout.Label(vehicle2locked, vehicleStyle, GUILayout.Width(Screen.width / 6f), GUILayout.Height(Screen.height / 6.5f));
        // Either buys GT Speedster with coins when it is locked, or saves and moves on to the
        // weapon menu when it is unlocked.
        if (clickArea == 2)
        {
            UserPrefs.vehicleSelected = Vehicles.SportsCar;
            UserPrefs.speed = Speed.med;
            UserPrefs.mass = Mass.med;
            UserPrefs.steer = Steer.hpower;
            clickArea = 0;
            if (PlayerPreferences.SportsCarLock == true)
            {
                if (UserPrefs.GTSpeedsterCoins <= PlayerPreferences.coinCount)
                {
                    // Tap ignored while an item report is in flight: no coins taken and no unlock.
                    if (!requestStatusProduct)
                    {
                        // Deduct, report, unlock, record and save happen in one pass, so a scene
                        // change cannot leave coins taken without the unlock stored.
                        PlayerPreferences.coinCount -= UserPrefs.GTSpeedsterCoins;
                        requestStatusProduct = true;
                        StartCoroutine(ItemPurchaseRequest("gtspeedster", UserPrefs.GTSpeedsterCoins));
                        PlayerPreferences.SportsCarLock = false;
                        PlayerPreferences.updateCarsPurchased(PlayerPreferences.stringtointConvertor("gtspeedster"));
                        FlurryAndroid.logEvent("Garage, GT Speedster, Buy");
                        RRSocialNetworkPluginKit.postToApsalar("Garage, GT Speedster, Buy");
                        PlayerPreferences.Save();
                    }
                }else{
                    // Not enough coins: productSuggest picks a package from the shortfall. The
                    // store callback may then credit coins through purchaseSuccessful.
                    productSuggest(UserPrefs.GTSpeedsterCoins,PlayerPreferences.coinCount);

                }
            }
            else if (PlayerPreferences.SportsCarLock == false)
            {
                PlayerPreferences.Save();
                Application.LoadLevel("StartClickingWeaponMenu");
            }

        }
        GUILayout.EndVertical();
        GUILayout.BeginVertical();
        GUILayout.Label(vehicleDesc2, descStyle);
        GUILayout.BeginHorizontal();
        GUILayout.Label("Speed\t", detailsStyle);
        // Bars switch to the Off textures while the vehicle is locked.
        if (PlayerPreferences.SportsCarLock == false)
            GUILayout.Label(medhi, barsStyle);
        else
            GUILayout.Label(medhiOff, barsStyle);
        GUILayout.EndHorizontal();
        GUILayout.BeginHorizontal();
        GUILayout.Label("Mass \t", detailsStyle);
        if (PlayerPreferences.SportsCarLock == false)
            GUILayout.Label(medhi, barsStyle);
        else
            GUILayout.Label(medhiOff, barsStyle);
        GUILayout.EndHorizontal();
        GUILayout.BeginHorizontal();
        GUILayout.Label("Steer\t", detailsStyle);
        if (PlayerPreferences.SportsCarLock == false)
            GUILayout.Label(medhi, barsStyle);
        else
            GUILayout.Label(medhiOff, barsStyle);
        GUILayout.EndHorizontal();
        GUILayout.EndVertical();
        GUILayout.EndHorizontal();
        GUILayout.EndArea();

        if (GUILayout.Button("", buttonStyle, GUILayout.Width(Screen.width / 2.25f),
            GUILayout.Height((Screen.height / 3.5f))))
        {
            // Stores code 3 for the Transporter Turbo tile.
            clickArea = 3;
            FlurryAndroid.logEvent("Garage, Transporter Turbo, Tap");
            RRSocialNetworkPluginKit.postToApsalar("Garage, Transporter Turbo, Tap");
        }
        // Third row: the H / 1.75 offset equals two tile heights of H / 3.5.
        GUILayout.BeginArea(new Rect(Screen.width / 30, ((Screen.height / 50) + (Screen.height / 1.75f)) + (Screen.height / 3.56f), Screen.width / 2.15f, Screen.height / 3.425f), itemBkg);
        GUILayout.BeginHorizontal();
        GUILayout.BeginVertical(GUILayout.Width(Screen.width / 4.5f), GUILayout.Height(Screen.height / 3.425f));
        GUILayout.Label(vehicleName3, largeNameStyle);
        if (PlayerPreferences.SportyTruckLock == false)
            GUILayout.Label(vehicle3, vehicleStyle, GUILayout.Width(Screen.width / 6f), GUILayout.Height(Screen.height / 6.5f));
        else
			GUILayout.Label(vehicle3locked, vehicleStyle, GUILayout.Width(Screen.width / 6f), GUILayout.Height(Screen.height / 6.5f));
        // Same buy-or-select handling as GT Speedster, using SportyTruckLock and
        // UserPrefs.SportyTruckCoins.
        if (clickArea == 3)
        {
            UserPrefs.vehicleSelected = Vehicles.SportyTruck;
            UserPrefs.speed = Speed.med;
            UserPrefs.mass = Mass.heavy;
            UserPrefs.steer = Steer.manual2;
            clickArea = 0;
            if (PlayerPreferences.SportyTruckLock == true)
            {
                // Buys when the price is at most the balance, otherwise sends the shortfall to
                // productSuggest.
                if (UserPrefs.SportyTruckCoins <= PlayerPreferences.coinCount)
                {
                    if (!requestStatusProduct)
                    {
                        PlayerPreferences.coinCount -= UserPrefs.SportyTruckCoins;
                        requestStatusProduct = true;
                        StartCoroutine(ItemPurchaseRequest("transporterturbo", UserPrefs.SportyTruckCoins));
                        PlayerPreferences.SportyTruckLock = false;
                        PlayerPreferences.updateCarsPurchased(PlayerPreferences.stringtointConvertor("transporterturbo"));
                        FlurryAndroid.logEvent("Garage, Transporter Turbo, Buy");
                        RRSocialNetworkPluginKit.postToApsalar("Garage, Transporter Turbo, Buy");
                        PlayerPreferences.Save();
                    }
                }else{
                    productSuggest(UserPrefs.SportyTruckCoins,PlayerPreferences.coinCount);

                }
            }
            else if (PlayerPreferences.SportyTruckLock == false)
            {
                PlayerPreferences.Save();
                Application.LoadLevel("StartClickingWeaponMenu");
            }
        }


        GUILayout.EndVertical();
        GUILayout.BeginVertical();
        GUILayout.Label(vehicleDesc3, descStyle);
        GUILayout.BeginHorizontal();
        GUILayout.Label("Speed\t", detailsStyle);
        // Bars show medium-high speed, high mass and medium-low steer, each dimmed while locked.
        if (PlayerPreferences.SportyTruckLock == false)
            GUILayout.Label(medhi, barsStyle);
        else
            GUILayout.Label(medhiOff, barsStyle);
        GUILayout.EndHorizontal();
        GUILayout.BeginHorizontal();
        GUILayout.Label("Mass \t", detailsStyle);
        if (PlayerPreferences.SportyTruckLock == false)
            GUILayout.Label(high, barsStyle);
        else
            GUILayout.Label(highOff, barsStyle);
        GUILayout.EndHorizontal();
        GUILayout.BeginHorizontal();
        GUILayout.Label("Steer\t", detailsStyle);
        if (PlayerPreferences.SportyTruckLock == false)
            GUILayout.Label(medlow, barsStyle);
        else
            GUILayout.Label(medlowOff, barsStyle);
        GUILayout.EndHorizontal();
        GUILayout.EndVertical();
        GUILayout.EndHorizontal();
        GUILayout.EndArea();

        if (GUILayout.Button("", buttonStyle, GUILayout.Width(Screen.width / 2.25f),
            GUILayout.Height((Screen.height / 3.5f))))
        {
            // Stores code 8 for the Cop Car tile.
            clickArea = 8;
            FlurryAndroid.logEvent("Garage, Cop Car, Tap");
            RRSocialNetworkPluginKit.postToApsalar("Garage, Cop Car, Tap");
        }
        // Fourth row: H / 1.16 is about three tile heights of H / 3.5, which would be H / 1.167.
        GUILayout.BeginArea(new Rect(Screen.width / 30, ((Screen.height / 50) + (Screen.height / 1.16f)) + (Screen.height / 3.56f), Screen.width / 2.15f, Screen.height / 3.425f), itemBkg);
        GUILayout.BeginHorizontal();
        GUILayout.BeginVertical(GUILayout.Width(Screen.width / 4.5f), GUILayout.Height((Screen.height / 3.425f)));
        GUILayout.Label(vehicleName5, largeNameStyle);
        if (PlayerPreferences.CopCarLock == false)
            GUILayout.Label(vehicle4, vehicleStyle, GUILayout.Width(Screen.width / 6f), GUILayout.Height(Screen.height / 6.5f));
        else
			GUILayout.Label(vehicle4locked, vehicleStyle, GUILayout.Width(Screen.width / 6f), GUILayout.Height(Screen.height / 6.5f));
        // Same buy-or-select handling as the other locked tiles, using CopCarLock and
        // UserPrefs.PoliceCarCoins.
        if (clickArea == 8)
        {
            UserPrefs.vehicleSelected = Vehicles.PoliceCar;
            UserPrefs.speed = Speed.med;
            UserPrefs.mass = Mass.med;
            UserPrefs.steer = Steer.hpower;
            clickArea = 0;
            if (PlayerPreferences.CopCarLock == true)
            {
                if (UserPrefs.PoliceCarCoins <= PlayerPreferences.coinCount)
                {
                    if (!requestStatusProduct)
                    {
                        // Coins are taken locally first. ItemPurchaseRequest may raise the balance
                        // to the server's TotalCoins but never lowers it.
                        PlayerPreferences.coinCount -= UserPrefs.PoliceCarCoins;
                        requestStatusProduct = true;
                        StartCoroutine(ItemPurchaseRequest("copcar", UserPrefs.PoliceCarCoins));
                        PlayerPreferences.CopCarLock = false;
                        PlayerPreferences.updateCarsPurchased(PlayerPreferences.stringtointConvertor("copcar"));
                        FlurryAndroid.logEvent("Garage, Cop Car, Buy");
                        RRSocialNetworkPluginKit.postToApsalar("Garage, Cop Car, Buy");
                        PlayerPreferences.Save();
                    }
                }else{
                    productSuggest(UserPrefs.PoliceCarCoins,PlayerPreferences.coinCount);

                }
            }

            else if (PlayerPreferences.CopCarLock == false)
            {
                PlayerPreferences.Save();
                Application.LoadLevel("StartClickingWeaponMenu");
            }
        }
        GUILayout.EndVertical();
        GUILayout.BeginVertical();
        GUILayout.Label(vehicleDesc4, descStyle);
        GUILayout.BeginHorizontal();
        GUILayout.Label("Speed\t", detailsStyle);
        if (PlayerPreferences.CopCarLock == false)
            GUILayout.Label(medhi, barsStyle);
        else
            GUILayout.Label(medhiOff, barsStyle);
        GUILayout.EndHorizontal();
        GUILayout.BeginHorizontal();
        GUILayout.Label("Mass \t", detailsStyle);
        if (PlayerPreferences.CopCarLock == false)
            GUILayout.Label(medhi, barsStyle);
        else
            GUILayout.Label(medhiOff, barsStyle);
        GUILayout.EndHorizontal();
        GUILayout.BeginHorizontal();
        GUILayout.Label("Steer\t", detailsStyle);
        if (PlayerPreferences.CopCarLock == false)
            GUILayout.Label(medhi, barsStyle);
        else
            GUILayout.Label(medhiOff, barsStyle);
        GUILayout.EndHorizontal();
        GUILayout.EndVertical();
        GUILayout.EndHorizontal();
        GUILayout.EndArea();

        // Ends the left column. The right column that follows lays out next to it inside the same
        // horizontal row.
        GUILayout.EndVertical();

        // Right column: a top slot, then Transporter, F1 and American Classic.
        GUILayout.BeginVertical(GUIStyle.none, GUILayout.Width(Screen.width / 3), GUILayout.Height(Screen.height));
        //Merchandised

        if (GUILayout.Button("", buttonStyle, GUILayout.Width(Screen.width / 2.25f),
            GUILayout.Height((Screen.height / 3.5f))))
        {
            // This button also stores code 7, but the pack check sits in the left column, which
            // has already been drawn in this pass. The tap is acted on in the next OnGUI pass.
            clickArea = 7;
            RRSocialNetworkPluginKit.postToApsalar("Garage, Merchandised Package, Tap");
            FlurryAndroid.logEvent("Garage, Merchandised Package, Tap");
        }

		if (GUILayout.Button("", buttonStyle, GUILayout.Width(Screen.width / 2.25f),
            GUILayout.Height((Screen.height / 3.5f))))
        {
            // Stores code 4 for the Transporter tile.
            clickArea = 4;
            RRSocialNetworkPluginKit.postToApsalar("Garage, Transporter, Tap");
            FlurryAndroid.logEvent("Garage, Transporter, Tap");
        }
        // Right-column x position. With an 800-pixel width, 800 - (800 / 10 + 800 / 2.5) = 800 -
        // (80 + 320) = 400.
        GUILayout.BeginArea(new Rect((Screen.width) - ((Screen.width / 10) + (Screen.width / 2.5f)), (Screen.height / 50) + (Screen.height / 3.56f), Screen.width / 2.15f, Screen.height / 3.425f), itemBkg);
        GUILayout.BeginHorizontal();
        GUILayout.BeginVertical(GUILayout.Width(Screen.width / 4.5f), GUILayout.Height((Screen.height / 3.425f)));
            GUILayout.Label(vehicleName1r, largeNameStyle);
            if (PlayerPreferences.PickupLock == false)
                GUILayout.Label(vehicle1r, vehicleStyle, GUILayout.Width(Screen.width / 6f), GUILayout.Height(Screen.height / 6.5f));
            else
				GUILayout.Label(vehicle1rlocked, vehicleStyle, GUILayout.Width(Screen.width / 6f), GUILayout.Height(Screen.height / 6.5f));
            // Writes the selection, and goes on to the weapon menu only when PickupLock is clear.
            // This tile has no buy branch.
            if (clickArea == 4)
            {
                UserPrefs.vehicleSelected = Vehicles.Pickup;
                UserPrefs.speed = Speed.slow;
                UserPrefs.mass = Mass.heavy;
                UserPrefs.steer = Steer.manual;
                clickArea = 0;
                if (PlayerPreferences.PickupLock == false)
                {
                    PlayerPreferences.Save();
                    Application.LoadLevel("StartClickingWeaponMenu");
                }

            }
        GUILayout.EndVertical();
        GUILayout.BeginVertical();
        GUILayout.Label(vehicleDesc1r, descStyle);
        GUILayout.BeginHorizontal();
        GUILayout.Label("Speed\t", detailsStyle);
        // Transporter bars show medium-low speed, high mass and medium-low steer, dimmed while
        // locked.
        if (PlayerPreferences.PickupLock == false)
            GUILayout.Label(medlow, barsStyle);
        else
            GUILayout.Label(medlowOff, barsStyle);
        GUILayout.EndHorizontal();
        GUILayout.BeginHorizontal();
        GUILayout.Label("Mass \t", detailsStyle);
        if (PlayerPreferences.PickupLock == false)
            GUILayout.Label(high, barsStyle);
        else
            GUILayout.Label(highOff, barsStyle);
        GUILayout.EndHorizontal();
        GUILayout.BeginHorizontal();
        GUILayout.Label("Steer\t", detailsStyle);
        if (PlayerPreferences.PickupLock == false)
            GUILayout.Label(medlow, barsStyle);
        else
            GUILayout.Label(medlowOff, barsStyle);
        GUILayout.EndHorizontal();
        GUILayout.EndVertical();
        GUILayout.EndHorizontal();
          GUILayout.EndArea();

        if (GUILayout.Button("", buttonStyle, GUILayout.Width(Screen.width / 2.25f),
            GUILayout.Height((Screen.height / 3.5f))))
        {
            // Stores code 5 for the F1 tile.
            clickArea = 5;
            RRSocialNetworkPluginKit.postToApsalar("Garage, F1, Tap");
            FlurryAndroid.logEvent("Garage, F1, Tap");
        }
        GUILayout.BeginArea(new Rect((Screen.width) - ((Screen.width / 10) + (Screen.width / 2.5f)), ((Screen.height / 50) + (Screen.height / 3.5f)) + (Screen.height / 3.56f), Screen.width / 2.15f, Screen.height / 3.425f), itemBkg);
        GUILayout.BeginHorizontal();
        GUILayout.BeginVertical(GUILayout.Width(Screen.width / 4.5f), GUILayout.Height((Screen.height / 3.425f)));
            GUILayout.Label(vehicleName2r, largeNameStyle);
            if (PlayerPreferences.Formula1Lock == false)
                GUILayout.Label(vehicle2r, vehicleStyle, GUILayout.Width(Screen.width / 6f), GUILayout.Height(Screen.height / 6.5f));
            else
				GUILayout.Label(vehicle2rlocked, vehicleStyle, GUILayout.Width(Screen.width / 6f), GUILayout.Height(Screen.height / 6.5f));

            // F1 writes the fast, light, epower stats, then either buys with coins or moves on,
            // the same way as the other locked tiles.
            if (clickArea == 5)
            {
                UserPrefs.vehicleSelected = Vehicles.Formula1;
                UserPrefs.speed = Speed.fast;
                UserPrefs.mass = Mass.light;
                UserPrefs.steer = Steer.epower;
                clickArea = 0;
                if (PlayerPreferences.Formula1Lock == true)
                {
                    // Buys when Formula1Coins is at most the balance, otherwise sends the
                    // shortfall to productSuggest.
                    if (UserPrefs.Formula1Coins <= PlayerPreferences.coinCount)
                    {
                        if (!requestStatusProduct)
                        {
                            // Deduction and unlock happen locally in this pass; the server report
                            // runs in the background coroutine.
                            PlayerPreferences.coinCount -= UserPrefs.Formula1Coins;
                            requestStatusProduct = true;
                            StartCoroutine(ItemPurchaseRequest("formula1", UserPrefs.Formula1Coins));
                            PlayerPreferences.Formula1Lock = false;
                            PlayerPreferences.updateCarsPurchased(PlayerPreferences.stringtointConvertor("formula1"));
                            FlurryAndroid.logEvent("Garage, F1, Buy");
                            RRSocialNetworkPluginKit.postToApsalar("Garage, F1, Buy");
                            PlayerPreferences.Save();
                        }
                    }
                    else
                    {
                        productSuggest(UserPrefs.Formula1Coins, PlayerPreferences.coinCount);

                    }
                }
                else if (PlayerPreferences.Formula1Lock == false)
                {
                    PlayerPreferences.Save();
                    Application.LoadLevel("StartClickingWeaponMenu");
                }
            }
        GUILayout.EndVertical();
        GUILayout.BeginVertical();
        GUILayout.Label(vehicleDesc2r, descStyle);
        GUILayout.BeginHorizontal();
        GUILayout.Label("Speed\t", detailsStyle);
        // F1 bars show high speed, low mass and high steer, dimmed while locked.
        if (PlayerPreferences.Formula1Lock == false)
            GUILayout.Label(high, barsStyle);
        else
            GUILayout.Label(highOff, barsStyle);
        GUILayout.EndHorizontal();
        GUILayout.BeginHorizontal();
        GUILayout.Label("Mass \t", detailsStyle);
        if (PlayerPreferences.Formula1Lock == false)
            GUILayout.Label(low, barsStyle);
        else
            GUILayout.Label(lowOff, barsStyle);
        GUILayout.EndHorizontal();
        GUILayout.BeginHorizontal();
        GUILayout.Label("Steer\t", detailsStyle);
        if (PlayerPreferences.Formula1Lock == false)
            GUILayout.Label(high, barsStyle);
        else
            GUILayout.Label(highOff, barsStyle);
        GUILayout.EndHorizontal();
        GUILayout.EndVertical();

        GUILayout.EndHorizontal();
        GUILayout.EndArea();


        if (GUILayout.Button("", buttonStyle, GUILayout.Width(Screen.width / 2.25f),
            GUILayout.Height((Screen.height / 3.5f))))
        {
            // Stores code 6 for the American Classic tile.
            clickArea = 6;
            RRSocialNetworkPluginKit.postToApsalar("Garage, American Classic, Tap");
            FlurryAndroid.logEvent("Garage, American Classic, Tap");
        }
        GUILayout.BeginArea(new Rect((Screen.width) - ((Screen.width / 10) + (Screen.width / 2.5f)), ((Screen.height / 50) + (Screen.height / 1.75f)) + (Screen.height / 3.56f), Screen.width / 2.15f, Screen.height / 3.425f), itemBkg);
        GUILayout.BeginHorizontal();
        GUILayout.BeginVertical(GUILayout.Width(Screen.width / 4.5f), GUILayout.Height((Screen.height / 3.425f)));
            GUILayout.Label(vehicleName3r, largeNameStyle);
            if (PlayerPreferences.AmericanClassicLock == false)
                GUILayout.Label(vehicle3r, vehicleStyle, GUILayout.Width(Screen.width / 6f), GUILayout.Height(Screen.height / 6.5f));
            else
				GUILayout.Label(vehicle3rlocked, vehicleStyle, GUILayout.Width(Screen.width / 6f), GUILayout.Height(Screen.height / 6.5f));

            // American Classic writes the slower, heavy, manual0 stats, then buys or moves on by
            // AmericanClassicLock.
            if (clickArea == 6)
            {
                UserPrefs.vehicleSelected = Vehicles.AmericanClassic;
                UserPrefs.speed = Speed.slower;
                UserPrefs.mass = Mass.heavy;
                UserPrefs.steer = Steer.manual0;
                clickArea = 0;
                if (PlayerPreferences.AmericanClassicLock == true)
                {
                    // Buys when AmericanClassicCoins is at most the balance, otherwise sends the
                    // shortfall to productSuggest.
                    if (UserPrefs.AmericanClassicCoins <= PlayerPreferences.coinCount)
                    {
                        if (!requestStatusProduct)
                        {
                            // Same order as the other tiles: deduct, report, unlock, record the
                            // purchase, log, save.
                            PlayerPreferences.coinCount -= UserPrefs.AmericanClassicCoins;
                            requestStatusProduct = true;
                            StartCoroutine(ItemPurchaseRequest("americanclassic", UserPrefs.AmericanClassicCoins));
                            PlayerPreferences.AmericanClassicLock = false;
                            PlayerPreferences.updateCarsPurchased(PlayerPreferences.stringtointConvertor("americanclassic"));
                            FlurryAndroid.logEvent("Garage, American Classic, Buy");
                            RRSocialNetworkPluginKit.postToApsalar("Garage, American Classic, Buy");
                            PlayerPreferences.Save();
                        }
                    }
                    else
                    {
                        productSuggest(UserPrefs.AmericanClassicCoins, PlayerPreferences.coinCount);

                    }
                }
                else if (PlayerPreferences.AmericanClassicLock == false)
                {
                    PlayerPreferences.Save();
                    Application.LoadLevel("StartClickingWeaponMenu");

                }
            }
        GUILayout.EndVertical();
        GUILayout.BeginVertical();
        GUILayout.Label(vehicleDesc3r, descStyle);
        GUILayout.BeginHorizontal();
        GUILayout.Label("Speed\t", detailsStyle);
        // Bars show low speed, high mass and low steer, dimmed while locked.
        if (PlayerPreferences.AmericanClassicLock == false)
            GUILayout.Label(low, barsStyle);
        else
            GUILayout.Label(lowOff, barsStyle);
        GUILayout.EndHorizontal();
        GUILayout.BeginHorizontal();
        GUILayout.Label("Mass \t", detailsStyle);
        if (PlayerPreferences.AmericanClassicLock == false)
            GUILayout.Label(high, barsStyle);
        else
            GUILayout.Label(highOff, barsStyle);
        GUILayout.EndHorizontal();
        GUILayout.BeginHorizontal();
        GUILayout.Label("Steer\t", detailsStyle);
        if (PlayerPreferences.AmericanClassicLock == false)
            GUILayout.Label(low, barsStyle);
        else
            GUILayout.Label(lowOff, barsStyle);
        GUILayout.EndHorizontal();
        GUILayout.EndVertical();
        GUILayout.EndHorizontal();
        GUILayout.EndArea();

        // Closes the right column, the row, the scroll view and the lower area, in reverse order
        // of opening.
        GUILayout.EndVertical();
        GUILayout.EndHorizontal();
        GUILayout.EndScrollView();

        GUILayout.EndArea();

        // Closes the full-screen outer area opened at the start.
        GUILayout.EndArea();
        // The dialogs are drawn after every tile area is closed, so they appear on top of the
        // garage.
        if (askDialogue)
        {
            confirmationDialogue(amount);
        }
        if (tellDialogue)
        {
            lessCoinDialogue();
        }

      
    
    }
    /// <summary>
    /// Adds touch dragging to the GUI scroll view, which on its own does not follow finger drags.
    /// </summary>
    public virtual void Update()
    {
        if (Input.touchCount > 0)
        {
            Vector2 delta;
            // Only the first touch, and only while it is moving. A stationary touch or a tap
            // leaves the scroll offset unchanged.
            if (Input.GetTouch(0).phase == TouchPhase.Moved)
            {
                delta = Input.GetTouch(0).deltaPosition;
                // Touch y grows upward while the scroll offset grows downward, so adding delta.y
                // makes the content follow the finger. For example, a 20-pixel upward drag raises
                // scrollPosition.y by 20 and the list moves up. The value is not clamped here;
                // GUILayout limits it when the scroll view is drawn.
                scrollPosition.y = scrollPosition.y + delta.y;

            }
        }
    }    
    
    /// <summary>
    /// Coroutine that reports a coin spend to the server after the tile code has already deducted
    /// coins and unlocked the item. It clears requestStatusProduct on both the reply path and the
    /// error path, which re-enables buying.
    /// </summary>
    public virtual IEnumerator ItemPurchaseRequest(string itemIdentifier, int itemCoins)
    {

        string url = UserPrefs.URL;
        WWWForm form = new WWWForm();
        form.AddField("imei", PlayerPreferences.deviceUniqueIdentifier);
        form.AddField("PageName", "productPurchased.aspx");
        // Concatenating with string.Empty turns the numeric value into text for the form field.
        form.AddField("totalMiles", (string.Empty + PlayerPreferences.totalMiles + string.Empty));
        form.AddField("totalKills", (string.Empty + PlayerPreferences.totalKills + string.Empty));
        form.AddField("productIdenitifer", itemIdentifier);
        form.AddField("coins", (string.Empty + itemCoins + string.Empty));
        // The request starts when the WWW is created; the yield below suspends the coroutine until
        // it finishes.
        WWW w = new WWW(url, form);
        // Starts at "false", so a TotalCoins element is ignored unless a Status of "true" or
        // "True" came earlier in the reply.
        string status = "false";
        int coin = 0;
        yield return w;
        // A null error means the request itself succeeded; the reply body still decides through
        // its Status value.
        if (w.error == null)
        {

            XmlTextReader reader = new XmlTextReader(new StringReader(w.text));
            // With no resolver, the reader does not fetch any external DTD or entity that the
            // reply refers to.
            reader.XmlResolver = null;
            while (reader.Read())
            {
                // Matches the element by name; ReadString then returns its text content.
                if (reader.Name == "Status")
                {
                    status = reader.ReadString();
                    // A true status needs no action here. The TotalCoins element that follows is
                    // applied by the check below.
                    if (status == "true" || status == "True")
                    {

                    }
                    else if (status == "false" || status == "False")
                    {
                        // Queues the report for a later retry. Only the exact text "false" or
                        // "False" queues; any other status text queues nothing in this method.
                        PlayerPreferences.pendingCall = true;
                        int i = PlayerPreferences.pendingCallRequest.Length;
                        // "</Game>" is 7 characters long. Removing the last 7 strips that closing
                        // tag, and the next line adds the record and the tag again. For example,
                        // "<Game></Game>" becomes "<Game><Product>...</Product></Game>". The queue
                        // therefore has to end with "</Game>".
                        PlayerPreferences.pendingCallRequest = PlayerPreferences.pendingCallRequest.Remove(i - 7, 7);
                        // The queued record repeats the form fields apart from the device
                        // identifier.
                        PlayerPreferences.pendingCallRequest = PlayerPreferences.pendingCallRequest + "<Product>" + "<pageName>productPurchased.aspx</pageName>" + "<totalMiles>" + PlayerPreferences.totalMiles + "</totalMiles>" + "<totalKills>" +PlayerPreferences.totalKills+ "</totalKills>" + "<productIdenitifer>" +itemIdentifier + "</productIdenitifer>" + "<coins>" + itemCoins + "</coins>" + "</Product>" + "</Game>";
                    }
                }
                if (reader.Name == "TotalCoins")
                {
                    if (status == "true" || status == "True")
                    {
                        coin = int.Parse(reader.ReadString());
                        // Can only raise the balance. For example, local 300 and server 500 gives
                        // 500, while server 200 leaves the local 300.
                        if (coin >= PlayerPreferences.coinCount)
                            PlayerPreferences.coinCount = coin;
                    }
                }
            }
            // Reached once the whole reply has been read, whatever the status was.
            requestStatusProduct = false;
        }else{
            // Network failure: queues the same Product record as a false status and clears the
            // in-flight flag.
            PlayerPreferences.pendingCall = true;
            int i = PlayerPreferences.pendingCallRequest.Length;
            PlayerPreferences.pendingCallRequest = PlayerPreferences.pendingCallRequest.Remove(i - 7, 7);
            PlayerPreferences.pendingCallRequest = PlayerPreferences.pendingCallRequest + "<Product>" + "<pageName>productPurchased.aspx</pageName>" + "<totalMiles>" + PlayerPreferences.totalMiles + "</totalMiles>" + "<totalKills>" +PlayerPreferences.totalKills+ "</totalKills>" + "<productIdenitifer>" +itemIdentifier + "</productIdenitifer>" + "<coins>" + itemCoins + "</coins>" + "</Product>" + "</Game>";
            requestStatusProduct = false;
        }
        // Saves the coin balance and any queued record together.
        PlayerPreferences.Save();
        yield return null;

    }


    /// <summary>
    /// Coroutine that reports a credited coin package, with its order ID and coin count, after
    /// purchaseSuccessful has already added the coins. It clears requestStatusPackage on both
    /// paths.
    /// </summary>
    public virtual IEnumerator ProductPurchaseRequest(string productIdenitifer, string orderID, int itemCoins)
    {

        string url = UserPrefs.URL;
        WWWForm form = new WWWForm();
        form.AddField("imei", PlayerPreferences.deviceUniqueIdentifier);
        form.AddField("pageName", "availPackage.aspx");
        form.AddField("productIdenitifer", productIdenitifer);
        form.AddField("totalMiles", (string.Empty + PlayerPreferences.totalMiles + string.Empty));
        form.AddField("totalKills", (string.Empty + PlayerPreferences.totalKills + string.Empty));
        // Empty for Amazon purchases, because orderID is only filled from the comma-separated
        // identifier.
        form.AddField("orderID", orderID);
        form.AddField("gainedCoins", string.Empty + itemCoins + string.Empty);

        WWW w = new WWW(url, form);
        string status = "false";
        int coin = 0;
        yield return w;
        if (w.error == null)
        {

            // The reply is parsed the same way as in ItemPurchaseRequest, and no external
            // references are resolved.
            XmlTextReader reader = new XmlTextReader(new StringReader(w.text));
            reader.XmlResolver = null;
            while (reader.Read())
            {
                if (reader.Name == "Status")
                {

                    status = reader.ReadString();
                    // Unlike the item report, any status other than "true" or "True", including
                    // unexpected text, queues a retry.
                    if (status == "true" || status == "True")
                    {


                    }else{
                        PlayerPreferences.pendingCall = true;
                        int i = PlayerPreferences.pendingCallRequest.Length;
                        PlayerPreferences.pendingCallRequest = PlayerPreferences.pendingCallRequest.Remove(i - 7, 7);
                        // Appends a Package record before "</Game>", with the same 7-character
                        // trim and re-close as the item queue.
                        PlayerPreferences.pendingCallRequest = PlayerPreferences.pendingCallRequest + "<Package>" + "<pageName>availPackage.aspx</pageName>" + "<orderID>" + orderID + "</orderID>" +"<gainedCoins>" + itemCoins +"</gainedCoins>" + "<productIdenitifer>" + productIdenitifer + "</productIdenitifer>" + "</Package>" + "</Game>";

                    }
                }

                if (reader.Name == "TotalCoins")
                {
                    if (status == "true" || status == "True")
                    {
                        // Server TotalCoins can only raise the local balance, as in the item
                        // report.
                        coin = int.Parse(reader.ReadString());
                        if (coin >= PlayerPreferences.coinCount)
                            PlayerPreferences.coinCount = coin;
                    }
                }

            }
            // Cleared once the reply has been read, so the next credited package can be reported.
            requestStatusPackage = false;
        }
        else
        {
            PlayerPreferences.pendingCall = true;
            int i = PlayerPreferences.pendingCallRequest.Length;
            PlayerPreferences.pendingCallRequest = PlayerPreferences.pendingCallRequest.Remove(i - 7, 7);
            // Network failure queues the same Package record as a non-true status.
            PlayerPreferences.pendingCallRequest = PlayerPreferences.pendingCallRequest + "<Package>" + "<pageName>availPackage.aspx</pageName>" + "<orderID>" + orderID + "</orderID>" +"<gainedCoins>" + itemCoins +"</gainedCoins>" + "<productIdenitifer>" + productIdenitifer + "</productIdenitifer>" + "</Package>" + "</Game>";

            requestStatusPackage = false;
        }

        PlayerPreferences.Save();
        yield return null;

    }

    /// <summary>
    /// Starts a store purchase of the first coin tier whose quantity covers the shortfall. Callers
    /// only pass prices above the balance, so diff is positive. With example quantities of 250, 600
    /// and 1500 for tiers 1 to 3, a price of 500 and a balance of 200 give diff 300, which is above
    /// 250 and at most 600, so tier 2 is bought.
    /// </summary>
    public virtual void productSuggest(int tempCarCoin, int tempTotalCoin)
    {
        int diff = 0;
        diff = tempCarCoin - tempTotalCoin;
        // Tiers are checked from 1 to 5 by range. A shortfall above pkg5qty matches no branch, and
        // no purchase starts.
        if (diff <= UserPrefs.pkg1qty)
        {
			// Builds that are not for Amazon buy through the billing plugin by product name.
			// Amazon builds request item data, then purchase packageName plus the tier suffix.
			if (!PlayerPreferences.isAmazon) {
				RRInappBillingPluginKit.BuyProduct ("coinspkg1");
			} else if (PlayerPreferences.paidVersion1){
				AmazonIAP.initiateItemDataRequest(null,PlayerPreferences.paidVersion1);
				AmazonIAP.initiatePurchaseRequest(PlayerPreferences.packageName + "1");

			}else{
				AmazonIAP.initiateItemDataRequest(null,PlayerPreferences.paidVersion1);
				AmazonIAP.initiatePurchaseRequest(PlayerPreferences.packageName + "1");
			}
        }
        else if (diff > UserPrefs.pkg1qty && diff <= UserPrefs.pkg2qty)
        {
			if (!PlayerPreferences.isAmazon) {
				RRInappBillingPluginKit.BuyProduct ("coinspkg2");
			} else {
				AmazonIAP.initiateItemDataRequest(null,PlayerPreferences.paidVersion1);
                // On paid Amazon builds, tier 2 uses the suffix "22"; purchaseSuccessful credits
                // it with pkg2qty, the same as "2".
                if (PlayerPreferences.paidVersion1==true)
					AmazonIAP.initiatePurchaseRequest(PlayerPreferences.packageName + "22");
                else
				    AmazonIAP.initiatePurchaseRequest(PlayerPreferences.packageName + "2");

			}
        }
        else if (diff > UserPrefs.pkg2qty && diff <= UserPrefs.pkg3qty)
        {
			if (!PlayerPreferences.isAmazon) {
				RRInappBillingPluginKit.BuyProduct ("coinspkg3");
			} else {
				AmazonIAP.initiateItemDataRequest(null,PlayerPreferences.paidVersion1);
				AmazonIAP.initiatePurchaseRequest(PlayerPreferences.packageName + "3");

			}
        }
        else if (diff > UserPrefs.pkg3qty && diff <= UserPrefs.pkg4qty)
        {
			if (!PlayerPreferences.isAmazon) {
				RRInappBillingPluginKit.BuyProduct ("coinspkg4");
			} else {
				AmazonIAP.initiateItemDataRequest(null,PlayerPreferences.paidVersion1);
				AmazonIAP.initiatePurchaseRequest(PlayerPreferences.packageName + "4");

			}
        }
        else if (diff > UserPrefs.pkg4qty && diff <= UserPrefs.pkg5qty)
        {
			if (!PlayerPreferences.isAmazon) {
				RRInappBillingPluginKit.BuyProduct ("coinspkg5");
			} else {
				AmazonIAP.initiateItemDataRequest(null,PlayerPreferences.paidVersion1);
				AmazonIAP.initiatePurchaseRequest(PlayerPreferences.packageName + "5");

			}
        }

    }
    /// <summary>
    /// Called after a coin package has been credited. It charges and unlocks the vehicle or pack
    /// named by the current clickArea; codes 0, 1 and 4 have no branch and do nothing.
    /// </summary>
    public virtual void vehicleChecker()
    {
      

        if (clickArea == 2)
        {
            FlurryAndroid.logEvent("Garage, GT Speedster, Buy");
            RRSocialNetworkPluginKit.postToApsalar("Garage, GT Speedster, Buy");
            // The deduction here has no balance check. The coins just credited are assumed to
            // cover the price.
            PlayerPreferences.coinCount -= UserPrefs.GTSpeedsterCoins;
            // When an item report is already in flight, only the server report is skipped; the
            // coins are still taken and the vehicle is still unlocked below.
            if (!requestStatusProduct)
            {
                requestStatusProduct = true;
                StartCoroutine(ItemPurchaseRequest("gtspeedster", UserPrefs.GTSpeedsterCoins));
            }
            PlayerPreferences.SportsCarLock = false;
			PlayerPreferences.updateCarsPurchased(PlayerPreferences.stringtointConvertor("gtspeedster"));

        }
        if (clickArea == 5)
        {

            FlurryAndroid.logEvent("Garage, F1, Buy");
            RRSocialNetworkPluginKit.postToApsalar("Garage, F1, Buy");
            PlayerPreferences.coinCount -= UserPrefs.Formula1Coins;
            if (!requestStatusProduct)
            {
                requestStatusProduct = true;
                StartCoroutine(ItemPurchaseRequest("formula1", UserPrefs.Formula1Coins));
            }
            PlayerPreferences.Formula1Lock = false;
			PlayerPreferences.updateCarsPurchased(PlayerPreferences.stringtointConvertor("formula1"));

        }
        if (clickArea == 3)
        {
            FlurryAndroid.logEvent("Garage, Transporter Turbo, Buy");
            RRSocialNetworkPluginKit.postToApsalar("Garage, Transporter Turbo, Buy");
            PlayerPreferences.coinCount -= UserPrefs.SportyTruckCoins;
            if (!requestStatusProduct)
            {
                requestStatusProduct = true;
                StartCoroutine(ItemPurchaseRequest("transporterturbo", UserPrefs.SportyTruckCoins));
            }
            PlayerPreferences.SportyTruckLock = false;
			PlayerPreferences.updateCarsPurchased(PlayerPreferences.stringtointConvertor("transporterturbo"));

        }
        if (clickArea == 6)
        {
            FlurryAndroid.logEvent("Garage, American Classic, Buy");
            RRSocialNetworkPluginKit.postToApsalar("Garage, American Classic, Buy");
            PlayerPreferences.coinCount -= UserPrefs.AmericanClassicCoins;
            if (!requestStatusProduct)
            {
                requestStatusProduct = true;
                StartCoroutine(ItemPurchaseRequest("americanclassic", UserPrefs.AmericanClassicCoins));
            }
            PlayerPreferences.AmericanClassicLock = false;
			PlayerPreferences.updateCarsPurchased(PlayerPreferences.stringtointConvertor("americanclassic"));
        }

        if (clickArea == 8)
        {
            FlurryAndroid.logEvent("Garage, Cop Car, Buy");
            RRSocialNetworkPluginKit.postToApsalar("Garage, Cop Car, Buy");
            PlayerPreferences.coinCount -= UserPrefs.PoliceCarCoins;
            if (!requestStatusProduct)
            {
                requestStatusProduct = true;
                StartCoroutine(ItemPurchaseRequest("copcar", UserPrefs.PoliceCarCoins));
            }

            PlayerPreferences.CopCarLock = false;
			PlayerPreferences.updateCarsPurchased(PlayerPreferences.stringtointConvertor("copcar"));
        }


        // Pack branch: takes the pack price, clears the pack lock and unlocks each of the three
        // pack cars still locked, recording only those newly unlocked.
        if (clickArea == 7)
        {
            FlurryAndroid.logEvent("Garage, Merchandised Package, Buy");
            RRSocialNetworkPluginKit.postToApsalar("Garage, Merchandised Package, Buy");
            PlayerPreferences.coinCount -= UserPrefs.MerchandisedPkgCoins;
            if (!requestStatusProduct)
            {
                requestStatusProduct = true;
                StartCoroutine(ItemPurchaseRequest("merchandisedpkg", UserPrefs.MerchandisedPkgCoins));
            }
            PlayerPreferences.MerchandisedPackageLock = false;

            if (PlayerPreferences.Formula1Lock == true)
            {
                PlayerPreferences.Formula1Lock = false;
                PlayerPreferences.updateCarsPurchased(PlayerPreferences.stringtointConvertor("formula1"));
            }
            if (PlayerPreferences.SportsCarLock == true)
            {
                PlayerPreferences.SportsCarLock = false;
                PlayerPreferences.updateCarsPurchased(PlayerPreferences.stringtointConvertor("gtspeedster"));
            }
            if (PlayerPreferences.SportyTruckLock == true)
            {
                PlayerPreferences.SportyTruckLock = false;
                PlayerPreferences.updateCarsPurchased(PlayerPreferences.stringtointConvertor("transporterturbo"));
            }
        }

    }

    /// <summary>
    /// Modal-looking dialog drawn in its own area over the garage. Yes charges the vehicle whose
    /// price equals amount; Cancel only closes the dialog.
    /// </summary>
    public virtual void confirmationDialogue(int amount)
    {
        GUILayout.BeginArea(new Rect(Screen.width / 4.5f, Screen.height / 10, Screen.width / 1.75f, Screen.height / 3f), bkgImage);
        GUILayout.BeginHorizontal();
        GUILayout.FlexibleSpace();
        // The price is shown as passed in, for example "Would you like to use 500 coins to unlock
        // this item?".
        GUILayout.Label("Would you like to use " + amount + " coins to unlock this item?", noteStyleDialogue);
        GUILayout.FlexibleSpace();
        GUILayout.EndHorizontal();
        GUILayout.BeginHorizontal();
        GUILayout.FlexibleSpace();
        if (GUILayout.Button("", yesbtn, GUILayout.Width(Screen.width / 8f), GUILayout.Height(Screen.height / 12f)))
        {
            // The vehicle is found by price only, and each price is compared separately. If two
            // vehicles share a price equal to amount, both branches run and both are charged and
            // unlocked.
            if (amount == UserPrefs.GTSpeedsterCoins)
            {
                PlayerPreferences.coinCount -= UserPrefs.GTSpeedsterCoins;
                if (!requestStatusProduct)
                {
                    requestStatusProduct = true;
                    StartCoroutine(ItemPurchaseRequest("gtspeedster", UserPrefs.GTSpeedsterCoins));
                }
                FlurryAndroid.logEvent("Garage, GT Speedster, Buy");
                RRSocialNetworkPluginKit.postToApsalar("Garage, GT Speedster, Buy");
                PlayerPreferences.SportsCarLock = false;
				PlayerPreferences.updateCarsPurchased(PlayerPreferences.stringtointConvertor("gtspeedster"));
            }

            if (amount == UserPrefs.SportyTruckCoins)
            {
                PlayerPreferences.coinCount -= UserPrefs.SportyTruckCoins;
                if (!requestStatusProduct)
                {
                    requestStatusProduct = true;
                    StartCoroutine(ItemPurchaseRequest("transporterturbo", UserPrefs.SportyTruckCoins));
                }
                FlurryAndroid.logEvent("Garage, Transporter Turbo, Buy");
                RRSocialNetworkPluginKit.postToApsalar("Garage, Transporter Turbo, Buy");
                PlayerPreferences.SportyTruckLock = false;
				PlayerPreferences.updateCarsPurchased(PlayerPreferences.stringtointConvertor("transporterturbo"));
            }

            if (amount == UserPrefs.PoliceCarCoins)
            {
                PlayerPreferences.coinCount -= UserPrefs.PoliceCarCoins;
                if (!requestStatusProduct)
                {
                    requestStatusProduct = true;
                    StartCoroutine(ItemPurchaseRequest("copcar", UserPrefs.PoliceCarCoins));
                }
                FlurryAndroid.logEvent("Garage, Cop Car, Buy");
                RRSocialNetworkPluginKit.postToApsalar("Garage, Cop Car, Buy");
                PlayerPreferences.CopCarLock = false;
				PlayerPreferences.updateCarsPurchased(PlayerPreferences.stringtointConvertor("copcar"));
            }

            if (amount == UserPrefs.Formula1Coins)
            {
                PlayerPreferences.coinCount -= UserPrefs.Formula1Coins;
                if (!requestStatusProduct)
                {
                    requestStatusProduct = true;
                    StartCoroutine(ItemPurchaseRequest("formula1", UserPrefs.Formula1Coins));
                }
                FlurryAndroid.logEvent("Garage, F1, Buy");
                RRSocialNetworkPluginKit.postToApsalar("Garage, F1, Buy");
                PlayerPreferences.Formula1Lock = false;
				PlayerPreferences.updateCarsPurchased(PlayerPreferences.stringtointConvertor("formula1"));
            }
            if (amount == UserPrefs.AmericanClassicCoins)
            {
                PlayerPreferences.coinCount -= UserPrefs.AmericanClassicCoins;
                if (!requestStatusProduct)
                {
                    requestStatusProduct = true;
                    StartCoroutine(ItemPurchaseRequest("americanclassic", UserPrefs.AmericanClassicCoins));
                }
                FlurryAndroid.logEvent("Garage, American Classic, Buy");
                RRSocialNetworkPluginKit.postToApsalar("Garage, American Classic, Buy");
                PlayerPreferences.AmericanClassicLock = false;
				PlayerPreferences.updateCarsPurchased(PlayerPreferences.stringtointConvertor("americanclassic"));
            }


            // Saves after any charges, then clears askDialogue so the next OnGUI pass no longer
            // draws the dialog.
            PlayerPreferences.Save();
            amount = 0;
            askDialogue = false;
        }
        GUILayout.FlexibleSpace();
        // Cancel closes the dialog without touching coins or locks.
        if (GUILayout.Button("", cancelbtn, GUILayout.Width(Screen.width / 8f), GUILayout.Height(Screen.height / 12f)))
        {
            amount = 0;
            askDialogue = false;
        }
        GUILayout.FlexibleSpace();
        GUILayout.EndHorizontal();
        GUILayout.EndArea();
    }
    /// <summary>
    /// Informational dialog with a single OK button. Pressing it clears tellDialogue, so OnGUI
    /// stops drawing the dialog from the next pass.
    /// </summary>
    public virtual void lessCoinDialogue()
    {
        GUILayout.BeginArea(new Rect(Screen.width / 4.5f, Screen.height / 10, Screen.width / 1.75f, Screen.height / 3f), bkgImage);
        GUILayout.BeginHorizontal();
        GUILayout.FlexibleSpace();
        GUILayout.Label("You do not yet have enough Coins to unlock this item.\n", noteStyleDialogue);
        GUILayout.FlexibleSpace();
        GUILayout.EndHorizontal();

        GUILayout.BeginHorizontal();
        GUILayout.FlexibleSpace();
        if (GUILayout.Button("", okbtn, GUILayout.Width(Screen.width / 8f), GUILayout.Height(Screen.height / 12f)))
        {
            tellDialogue = false;
        }
        GUILayout.FlexibleSpace();
        GUILayout.EndHorizontal();
        GUILayout.EndArea();

    }
	public virtual void Main() {
	}
}
