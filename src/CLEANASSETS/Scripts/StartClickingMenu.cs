/*
 * Runs the garage screen, where the player pages through seven vehicles and sees each one's stats,
 * then either continues with an unlocked vehicle or spends coins to unlock a locked one. OnGUI
 * draws the screen on every GUI event and writes the settings of the vehicle on screen into
 * UserPrefs. It turns button presses into coin deductions, coin-pack purchases or a scene load.
 * Store callbacks registered in OnEnable credit bought coin packs, then unlock the vehicle still
 * on screen through vehicleChecker. ItemPurchaseRequest and ProductPurchaseRequest report each
 * change to a server, and the requestStatus flags allow one of each in flight.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Xml;
using System.IO;

/// <summary>
/// Most styles, textures and fonts are set in the inspector. Start then changes fonts and margins
/// on those same GUIStyle objects, so it must run before the first OnGUI pass for the layout to
/// match the screen size.
/// </summary>
[Serializable]
public class StartClickingMenu : MonoBehaviour
{

    //-----------------------playerPrefs
    public PlayerPreferences playerPreferencesScript;



    //--------------------------ui: css classes
    public GUIStyle bkgImageSize;

    /// <summary>
    /// Background of the options panel that holds the heading, vehicle picture, stat rows,
    /// description and the two bottom buttons.
    /// </summary>
    public GUIStyle optionBkg;
    /// <summary>
    /// The logo button in the top-right area also works as a back button to the main menu.
    /// </summary>
    public GUIStyle logoStyle;
    public GUIStyle backbtn;

    /// <summary>
    /// Style of the "GARAGE" heading. Start gives it a font by screen width and margins scaled to
    /// the screen.
    /// </summary>
    public GUIStyle optionHead;
    public GUIStyle descStyle;
    public GUIStyle nameStyle;


    /// <summary>
    /// Dimmed stat-bar textures. They replace low, medhi, medlow and high while the vehicle on
    /// screen is locked. The Defender branch never uses them and shows lit bars even when it is
    /// locked.
    /// </summary>
    public Texture lowOff;
    public Texture medhiOff;
    public Texture medlowOff;
    public Texture highOff;

    //----------------------------------------english

    private string vehicleName1 = "The Defender";
    /// <summary>
    /// Display names for vehicleCounter values 1 to 7. They are in the same order as the
    /// descriptions below and the vehicle and vehicleLocked arrays.
    /// </summary>
    private string vehicleName2 = "GT Speedster";
    private string vehicleName3 = "F1";
    private string vehicleName4 = "Transporter Turbo";
    private string vehicleName5 = "Transporter";
    private string vehicleName6 = "American Classic";
    private string vehicleName7 = "Cop Car";

 

    public Texture venue;
    
    /// <summary>
    /// Unlocked pictures, indexed by vehicleCounter minus one: index 0 is shown for counter 1 and
    /// index 6 for counter 7. OnGUI reads indices 0 to 6, so the array needs at least seven
    /// entries.
    /// </summary>
    public Texture[] vehicle;
    /// <summary>
    /// Pictures drawn instead of vehicle[] while the matching lock flag in PlayerPreferences is
    /// true. They use the same indexing and need the same minimum length of seven.
    /// </summary>
    public Texture[] vehicleLocked;

    public GUIStyle venueStyle;
    /// <summary>
    /// Style for the vehicle picture label. Start sets its left and right margins to a sixteenth
    /// and a twenty-sixth of the screen width.
    /// </summary>
    public GUIStyle vehicleStyle;
    public GUIStyle weaponStyle;
    /// <summary>
    /// Draws the "( current / total )" position counter beside the tagline. It shares the
    /// description font set in Start.
    /// </summary>
    public GUIStyle ammoStyle;

    /// <summary>
    /// Descriptions for vehicleCounter 1 to 7, drawn under the stat rows with descStyle.
    /// </summary>
    private string vehicleDesc1 = "Old, yet reliable. Not very fast but gets the job done.";
    private string vehicleDesc2 = "Fast and responsive. Watch for the flip as this car is light on mass.";
    private string vehicleDesc3 = "Full blown supercar. The carbon fiber makes this car super light.";
    private string vehicleDesc4 = "Heavy and fast, watch for obstacles. Steering is, well, truck-like.";
    private string vehicleDesc5 = "Your first 4x4 truck. Great for transporting dead zombies.";
    private string vehicleDesc6 = "Cruise down the desert in style. Sometimes, slow and steady is an advantage.";
    private string vehicleDesc7 = "Police Enforcer. Lay down some zombie justice!";


    /// <summary>
    /// The select button does two jobs. For an unlocked vehicle it moves on to the weapon menu. For
    /// a locked one it tries a coin purchase.
    /// </summary>
    public GUIStyle selectbtn;
    public GUIStyle selectbtnlocked;
    /// <summary>
    /// Style of the button that steps vehicleCounter forward and wraps back to the first vehicle.
    /// </summary>
    public GUIStyle morebtn;

    /// <summary>
    /// Style of the "Speed", "Mass" and "Steering" captions in each stat row.
    /// </summary>
    public GUIStyle detailsStyle;

    /// <summary>
    /// Lit stat-bar textures. Each stat row shows one of these four levels for an unlocked vehicle.
    /// </summary>
    public Texture low;
    public Texture medhi;
    public Texture medlow;
    public Texture high;
    public GUIStyle barsStyle;



    
    public int counter = 2;
    /// <summary>
    /// Position of the vehicle on screen, starting at 1. OnGUI draws a vehicle only for values 1 to
    /// 7, and the next button keeps it between 1 and PlayerPreferences.totalCars.
    /// </summary>
    public int vehicleCounter =1;

    /// <summary>
    /// Set by the vehicle branch on every OnGUI pass: true when the vehicle on screen is unlocked,
    /// false when it is locked. The select button reads it to choose between continuing and buying.
    /// </summary>
    public bool startCheck = false;
    /// <summary>
    /// Once set, both select-button paths stop, so a second press cannot start another scene load
    /// or purchase from this instance.
    /// </summary>
    public bool clickCheck = false;

    /// <summary>
    /// Fonts used only when Screen.width is exactly 480. Every other width gets the large set
    /// below.
    /// </summary>
    public Font font1small;
    public Font font2small;
    public Font font3small;
    public Font font4small;
    public Font font5small;

    // Fonts for 720p devices Large Size
    public Font font1large;
    /// <summary>
    /// Large counterparts of the fonts above, chosen by Start for any width other than 480.
    /// </summary>
    public Font font2large;
    public Font font3large;
    public Font font4large;
    public Font font5large;
    //--------------------


    //-------------------Buy Coin not Enough-----------
    public GUIStyle bkgImage;


    /// <summary>
    /// Yes and cancel buttons of the coin confirmation dialogue. Start sets their top margin to
    /// Screen.height / 32.
    /// </summary>
    public GUIStyle yesbtn;
    public GUIStyle cancelbtn;
    /// <summary>
    /// While true, OnGUI draws confirmationDialogue over the screen, and the logo, next and select
    /// buttons ignore clicks.
    /// </summary>
    public bool askDialogue = false;
    /// <summary>
    /// Coin cost shown in the confirmation dialogue. The dialogue matches it against each vehicle's
    /// cost to decide what to unlock.
    /// </summary>
    public int amount =0;
    /// <summary>
    /// Style of the message text in both dialogues. Its top margin is Screen.height / 9.6, which
    /// gives 75 pixels at a height of 720.
    /// </summary>
    public GUIStyle noteStyleDialogue;

    /// <summary>
    /// While true, OnGUI draws lessCoinDialogue, and the main buttons ignore clicks until OK clears
    /// it.
    /// </summary>
    public bool tellDialogue = false;
    /// <summary>
    /// OK button of the not-enough-coins dialogue. A press only clears tellDialogue.
    /// </summary>
    public GUIStyle okbtn;
    //-------------------In App Products stuff
    public bool requestStatusProduct = false;
    /// <summary>
    /// These two flags are in-flight guards. requestStatusProduct covers ItemPurchaseRequest and
    /// requestStatusPackage covers ProductPurchaseRequest. Each is set before its coroutine starts
    /// and cleared by the coroutine once the request finishes.
    /// </summary>
    public bool requestStatusPackage = false;

    //-----------------------FLURRY-----------Analytics
    public string coinsDeducted= "Coins Deducted";
    /// <summary>
    /// Event parameter name used when a coin package purchase succeeds, paired with
    /// flurryPurchaseString.
    /// </summary>
    public string coinPackage = "CoinPackage";
    public string flurryString = "Vehicle Selection, Buy";
    public string unlockItems = "Vehicle Selection, Select";
    public string flurryKey = "Vehicle";

    //Purchase Transactions
    public string flurryPurchaseString = "Purchase, Success";
    /// <summary>
    /// Event name and key used by both failure callbacks to log the error text from the store.
    /// </summary>
    public string flurryErrorString = "Purchase, Error";
    public string flurryErrorKey = "Error";

    // Use this for initialization
    public void Start()
    {

        //--------------FLURRY-----------
        FlurryAndroid.onPageView();

        
        //-----------
        requestStatusProduct = false;
        // Clears both in-flight flags so a request left over from an earlier scene instance cannot
        // block new ones. It then sets up billing, game state and screen-scaled styles.
        requestStatusPackage = false;
        // Billing support is set up only for non-Amazon builds. The Amazon path starts its own
        // requests in productSuggest.
        if (!PlayerPreferences.isAmazon)
            RRInappBillingPluginKit.InitInAppBillingSupport();

        //Game State
        GameState.gameState = GameStatus.Ready;
        // Keeps the device screen from dimming while the player browses the garage.
        Screen.sleepTimeout = SleepTimeout.NeverSleep;

        // An exact match on a 480-pixel width picks the small fonts. Any other width, smaller or
        // larger, gets the large fonts.
        if (Screen.width == 480) {
            optionHead.font = font1small;
            descStyle.font = font2small;
            nameStyle.font = font3small;
            ammoStyle.font = font2small;
            detailsStyle.font = font4small;
            noteStyleDialogue.font = font5small;
        } else {
            optionHead.font = font1large;
            descStyle.font = font2large;
            nameStyle.font = font3large;
            ammoStyle.font = font2large;
            detailsStyle.font = font4large;
            noteStyleDialogue.font = font5large;
        
        
        }
            // OPTION BOX
            optionHead.margin.left = (int)(Screen.width / 16.0f);
            // Margins are fractions of the screen, cast to int, so they truncate. On 1280x720 the
            // heading gets left 1280/16 = 80 and top 720/16 = 45.
            optionHead.margin.top = (int)(Screen.height / 16.0f);

            // Vehicle Description
            descStyle.margin.left = (int)(Screen.width / 16.0f);
            descStyle.margin.right = (int)(Screen.width / 26.0f);
            // On 720 pixels high, 720/125 = 5.76, which truncates to a 5-pixel top margin. The
            // right margin 1280/26 = 49.2 becomes 49.
            descStyle.margin.top = (int)(Screen.height / 125.0f);

            // Vehicle NAME
            nameStyle.margin.left = (int)(Screen.width / 16.0f);
            nameStyle.margin.right = (int)(Screen.width / 16.0f);
            // The name's top margin of a thirty-first of the height gives 23 pixels at 720 high
            // and separates it from the tagline row.
            nameStyle.margin.top = (int)(Screen.height / 31.0f);
            // Venue Style
            venueStyle.margin.left = (int)(Screen.width / 26.0f);
            venueStyle.margin.right = (int)(Screen.width / 26.0f);

            // Vehicle Style
            vehicleStyle.margin.left = (int)(Screen.width / 16.0f);
            vehicleStyle.margin.right = (int)(Screen.width / 26.0f);

            // Weapon Style
            weaponStyle.margin.left = (int)(Screen.width / 26.0f);
            weaponStyle.margin.right = (int)(Screen.width / 26.0f);

            // Total Bullets
            ammoStyle.margin.left = (int)(Screen.width / 4.0f);
            // The counter gets a left margin of a quarter of the width, 320 pixels on a 1280
            // screen, which pushes it to the right of the tagline.
            ammoStyle.margin.right = (int)(Screen.width / 16.0f);

            // Next Button
            selectbtn.margin.left = (int)(Screen.width / 6.0f);
            // On 1280x720 the select button's left margin is 213 (1280/6 = 213.3) and its top
            // margin is 15 (720/47.5 = 15.16).
            selectbtn.margin.top = (int)(Screen.height / 47.5f);
            selectbtnlocked.margin.left = (int)(Screen.width / 6.0f);
            selectbtnlocked.margin.top = (int)(Screen.height / 47.5f);
            morebtn.margin.left = (int)(Screen.width / 16.0f);
            morebtn.margin.top = (int)(Screen.height / 47.5f);

            // Stat captions sit close to the picture, with a left margin of 1280/150 = 8 and a top
            // margin of 720/85 = 8 on a 1280x720 screen.
            detailsStyle.margin.left = (int)(Screen.width / 150.0f);
            detailsStyle.margin.top = (int)(Screen.height / 85.0f);

            barsStyle.margin.left = (int)(Screen.width / 150.0f);
            barsStyle.margin.left = (int)(Screen.width / 150.0f);
            // The bars' top margin matches the buttons' height fraction, so captions and bars line
            // up at about 15 pixels on a 720 screen.
            barsStyle.margin.top = (int)(Screen.height / 47.5f);

        //------Buy Coin not Enough
        noteStyleDialogue.margin.top = (int)(Screen.height / 9.6f);

        // Integer division here, with no float cast, gives 22 for a 720-pixel screen.
        yesbtn.margin.top = Screen.height / 32;
        cancelbtn.margin.top = Screen.height / 32;
    }

    //-----------------FLURRY CODE----------------
    //When activity start or resume, establish a new session
    public void OnApplicationFocus(bool focus)
    {
        // Focus gained starts or continues the analytics session, and focus lost ends it. The
        // session key depends on three flags: the test flag, the Amazon flag, then the paid flag.
        if (focus == true)
        {
            // Sets how long a break may last and still continue the same session. It is set before
            // every session start.
            FlurryAndroid.setContinueSessionMillis(PlayerPreferences.flurryTimeOut);

            // The test flag overrides both the store and paid checks, so test builds never enable
            // the app circle.
            if (PlayerPreferences.isFlurryTest == true)
            {
               FlurryAndroid.onStartSession("FLURRY_TEST_API_KEY");
            }
            else
            {
                // Only non-Amazon builds call enableAppCircle before the session starts. Amazon
                // builds start a session without it.
                if (!PlayerPreferences.isAmazon)
                {
                    if (PlayerPreferences.paidVersion1 == true)
                    {
                        FlurryAndroid.enableAppCircle("FLURRY_PAID_APPCIRCLE_KEY");
                        FlurryAndroid.onStartSession("FLURRY_PAID_API_KEY");
                    }
                    else
                    {
                        FlurryAndroid.enableAppCircle("FLURRY_LITE_APPCIRCLE_KEY");
                        FlurryAndroid.onStartSession("FLURRY_LITE_API_KEY");
                    }
                }
                else
                {
                    if (PlayerPreferences.paidVersion1 == true)
                    {
                        FlurryAndroid.onStartSession("FLURRY_AMAZON_PAID_API_KEY");
                    }
                    else
                    {
                        FlurryAndroid.onStartSession("FLURRY_AMAZON_LITE_API_KEY");
                    }
                }
            }
            // The device identifier is attached as the user ID each time focus returns, after the
            // session has started.
            FlurryAndroid.setUserID(PlayerPreferences.deviceUniqueIdentifier); 
            // Set true when focus is gained and false when it is lost.
            PlayerPreferences.isHomePressed = true;
        }
        else
        {
           //When activity pause, end the session
            FlurryAndroid.onEndSession();
            PlayerPreferences.isHomePressed = false;
        }
    } 
    //--------------------------------------------------------------


    public void OnEnable()
    {
        // Listen to all impending billing events
        RRInappBillingCallback.purchaseSuccessful += purchaseSuccessful;
        // Every handler added here has a matching removal in OnDisable. The static events would
        // otherwise keep calling into this object after the scene unloads.
        RRInappBillingCallback.purchaseFailed += purchaseFailed;
        RRInappBillingCallback.purchaseCancelled += purchaseCancelled;


        //---------amazon
        AmazonIAPManager.itemDataRequestFailedEvent += itemDataRequestFailedEvent;
        AmazonIAPManager.purchaseFailedEvent += purchaseFailedEvent;
        AmazonIAPManager.purchaseSuccessfulEvent += purchaseSuccessfulEvent;
        AmazonIAPManager.purchaseUpdatesRequestFailedEvent += purchaseUpdatesRequestFailedEvent;
        AmazonIAPManager.onSdkAvailableEvent += onSdkAvailableEvent;
        AmazonIAPManager.onGetUserIdResponseEvent += onGetUserIdResponseEvent;
    }

    /// <summary>
    /// Mirrors OnEnable one for one, so each enable/disable cycle leaves exactly one subscription
    /// per event.
    /// </summary>
    public void OnDisable()
    {
        // Immediately stop listening to the event
        RRInappBillingCallback.purchaseSuccessful -= purchaseSuccessful;
        RRInappBillingCallback.purchaseFailed -= purchaseFailed;
        RRInappBillingCallback.purchaseCancelled -= purchaseCancelled;


        //------------amazon
        AmazonIAPManager.itemDataRequestFailedEvent -= itemDataRequestFailedEvent;
        AmazonIAPManager.purchaseFailedEvent -= purchaseFailedEvent;
        AmazonIAPManager.purchaseSuccessfulEvent -= purchaseSuccessfulEvent;
        AmazonIAPManager.purchaseUpdatesRequestFailedEvent -= purchaseUpdatesRequestFailedEvent;
        AmazonIAPManager.onSdkAvailableEvent -= onSdkAvailableEvent;
        AmazonIAPManager.onGetUserIdResponseEvent -= onGetUserIdResponseEvent;
    }

    //----------------------COMBINED IAP CAL BACKS --------------------------
    public void purchaseSuccessful(string productIdentifier)
    {
        // Credits a bought coin package, syncs it with the server, and then tries to unlock the
        // vehicle on screen. On Amazon, coins stays empty, so the server receives an empty
        // orderID.
        string coins = string.Empty;

        if (!PlayerPreferences.isAmazon)
        {
            string productIdent = productIdentifier;
            // Non-Amazon identifiers arrive as "product,extra". For example, "abc1,XYZ" becomes
            // productIdentifier "abc1" and coins "XYZ". parts[1] is read unconditionally, so the
            // text must contain a comma.
            string[] parts = productIdent.Split(","[0]);
            coins = parts[1];
            productIdentifier = parts[0];
            //Check if an available package is purchased
        }

        // Only identifiers equal to packageName plus a tier suffix (1, 2, 22, 3, 4 or 5) credit
        // anything. Any other identifier falls through every branch and changes nothing.
        if (productIdentifier == PlayerPreferences.packageName + "1")
        {
            // Coins are credited locally before the server request. If pkg1qty were 500, a balance
            // of 120 would become 620.
            PlayerPreferences.coinCount = PlayerPreferences.coinCount + UserPrefs.pkg1qty;
            //-----------------------------
            if (requestStatusPackage == false)
            {
                // When a package request is already in flight, this purchase is credited locally
                // but gets no server report.
                requestStatusPackage = true;
                // The text after the comma is passed as the orderID parameter of
                // ProductPurchaseRequest.
                StartCoroutine(ProductPurchaseRequest(productIdentifier, coins, UserPrefs.pkg1qty)); //PURCHASE COIN COST NOT TO BE REDUCED
            }

            FlurryCalling.flurryLogEvent(flurryPurchaseString, coinPackage, UserPrefs.pkg1qty.ToString());
            // Runs after the credit, so the unlock that vehicleChecker applies to the vehicle on
            // screen is paid from the new balance. The Save after it persists both changes.
            vehicleChecker();
            PlayerPreferences.Save();
        }
        else if (productIdentifier == PlayerPreferences.packageName + "2")
        {
            PlayerPreferences.coinCount = PlayerPreferences.coinCount + UserPrefs.pkg2qty;
            //-----------------------------
            if (requestStatusPackage == false)
            {
                requestStatusPackage = true;
                StartCoroutine(ProductPurchaseRequest(productIdentifier, coins, UserPrefs.pkg2qty)); //PURCHASE COIN COST NOT TO BE REDUCED
            }
            FlurryCalling.flurryLogEvent(flurryPurchaseString, coinPackage, UserPrefs.pkg2qty.ToString());
            vehicleChecker();
            PlayerPreferences.Save();
        }
        else if (productIdentifier == PlayerPreferences.packageName + "22")
        {
            // Suffix "22" is the tier-2 package that productSuggest buys on paid Amazon builds. It
            // credits the same pkg2qty as suffix "2".
            PlayerPreferences.coinCount = PlayerPreferences.coinCount + UserPrefs.pkg2qty;
            //-----------------------------
            if (requestStatusPackage == false)
            {
                requestStatusPackage = true;
                StartCoroutine(ProductPurchaseRequest(productIdentifier, coins, UserPrefs.pkg2qty)); //PURCHASE COIN COST NOT TO BE REDUCED
            }
            FlurryCalling.flurryLogEvent(flurryPurchaseString, coinPackage, UserPrefs.pkg2qty.ToString());
            vehicleChecker();
            PlayerPreferences.Save();
        }
        else if (productIdentifier == PlayerPreferences.packageName + "3")
        {
            PlayerPreferences.coinCount = PlayerPreferences.coinCount + UserPrefs.pkg3qty;
            //-----------------------------
            if (requestStatusPackage == false)
            {
                requestStatusPackage = true;
                StartCoroutine(ProductPurchaseRequest(productIdentifier, coins, UserPrefs.pkg3qty)); //PURCHASE COIN COST NOT TO BE REDUCED
            }
            FlurryCalling.flurryLogEvent(flurryPurchaseString, coinPackage, UserPrefs.pkg3qty.ToString());
            vehicleChecker();
            PlayerPreferences.Save();
        }
        else if (productIdentifier == PlayerPreferences.packageName + "4")
        {
            PlayerPreferences.coinCount = PlayerPreferences.coinCount + UserPrefs.pkg4qty;
            //-----------------------------
            if (requestStatusPackage == false)
            {
                requestStatusPackage = true;
                StartCoroutine(ProductPurchaseRequest(productIdentifier, coins, UserPrefs.pkg4qty)); //PURCHASE COIN COST NOT TO BE REDUCED
            }
            FlurryCalling.flurryLogEvent(flurryPurchaseString, coinPackage, UserPrefs.pkg4qty.ToString());
            vehicleChecker();
            PlayerPreferences.Save();
        }
        else if (productIdentifier == PlayerPreferences.packageName + "5")
        {
            PlayerPreferences.coinCount = PlayerPreferences.coinCount + UserPrefs.pkg5qty;
            //------------------------------
            if (requestStatusPackage == false)
            {
                requestStatusPackage = true;
                StartCoroutine(ProductPurchaseRequest(productIdentifier, coins, UserPrefs.pkg5qty)); //PURCHASE COIN COST NOT TO BE REDUCED
            }
            FlurryCalling.flurryLogEvent(flurryPurchaseString, coinPackage, UserPrefs.pkg5qty.ToString());
            vehicleChecker();
            PlayerPreferences.Save();
        }
    }

    /// <summary>
    /// Logs the failure text only. Coins and locks are untouched because nothing was credited or
    /// deducted before the purchase completed.
    /// </summary>
    public void purchaseFailed(string error)
    {
        FlurryCalling.flurryLogEvent(flurryErrorString, flurryErrorKey, error);
    }

    /// <summary>
    /// A cancelled purchase has no effect. No coins were changed before the store call.
    /// </summary>
    public void purchaseCancelled(string error)
    {
    }

    public void itemDataRequestFailedEvent()
    {
    }

    public void purchaseFailedEvent(string reason)
    {
        FlurryCalling.flurryLogEvent(flurryErrorString, flurryErrorKey, reason);
    }

    /// <summary>
    /// Amazon receipts carry a bare sku with no comma, which matches the isAmazon path in
    /// purchaseSuccessful that skips the split.
    /// </summary>
    public void purchaseSuccessfulEvent(AmazonReceipt receipt)
    {
        // Sends the sku through the same crediting logic as the other store.
        purchaseSuccessful(receipt.sku);
    }

    public void purchaseUpdatesRequestFailedEvent()
    {
    }

    public void onSdkAvailableEvent(bool isTestMode)
    {
    }

    public void onGetUserIdResponseEvent(string userId)
    {
    }
    //---------------------------*****************---------------------------------

    public void OnGUI()
    {


        // OnGUI runs once for each GUI event, layout and repaint included, so everything below may
        // run several times per frame. Escape leaves for the main menu even while a dialogue is
        // open.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            FlurryAndroid.logEvent("Vehicle Selection, Back");
            RRSocialNetworkPluginKit.postToApsalar("Vehicle Selection, Back");
            PlayerPreferences.Save();
            // Saves first so the coin balance and unlock flags reach storage before the scene
            // changes.
            Application.LoadLevel("MainMenu");
        }


        // The full-screen area draws the background. All other areas and groups are nested inside
        // it and closed at the end in reverse order.
        GUILayout.BeginArea(new Rect(0, 0, Screen.width, Screen.height), bkgImageSize);
        // A vertical group a quarter of the screen wide. It holds the nested logo and options
        // areas, which use their own absolute rectangles.
        GUILayout.BeginVertical(GUIStyle.none,
       GUILayout.Width(Screen.width / 4.0f),
       GUILayout.Height(Screen.height));

        //---- logo and back
        GUILayout.BeginArea(new Rect((Screen.width - (Screen.width / 4.0f + Screen.width / 4.0f / 4.0f)), (Screen.height) / 25, (Screen.width) / 5.0f, (Screen.height) / 5.0f));
        // The logo area starts at width minus 5/16 of the width. On 1280x720 that is x 880, y 28,
        // and the area is 256 by 144. The back action is skipped while either dialogue is open.
        if (GUILayout.Button("", logoStyle, GUILayout.Width((Screen.width) / 5.0f), GUILayout.Height((Screen.height) / 5.0f)))
            if (askDialogue == false  && tellDialogue ==  false)
            {
                FlurryAndroid.logEvent("Vehicle Selection, Back");
                RRSocialNetworkPluginKit.postToApsalar("Vehicle Selection, Back");
                PlayerPreferences.Save();
                Application.LoadLevel("MainMenu");
            }
            
        // Closes the logo area so the options area below is placed relative to the outer area
        // again.
        GUILayout.EndArea();
 
        //----- option selection headline, and tagline---
        GUILayout.BeginArea(new Rect((Screen.width / 5.5f), Screen.height / 4.75f,
                            Screen.width - Screen.width / 5.5f, Screen.height - Screen.height / 4.25f), optionBkg);
        // On 1280x720 the options area starts at x 232.7 and y 151.6, and it is about 1047 wide
        // and 551 high. It keeps the left strip and the top band clear.
        GUILayout.Label("GARAGE", optionHead);
        GUILayout.BeginHorizontal();
        GUILayout.Label("choose your vehicle", descStyle);
        // Shows the position, for example "( 3 / 7 )", using the shared total from
        // PlayerPreferences rather than the seven branches below.
        GUILayout.Label("\t\t( " + vehicleCounter + " / " + PlayerPreferences.totalCars + " )", ammoStyle);
        GUILayout.EndHorizontal();

        //---------------THE DEFENDER-----------------
        if (vehicleCounter == 1)
        {
            // Every vehicle branch has the same order of steps: name, picture by lock state, three
            // stat rows, description, then UserPrefs settings. A vehicleCounter outside 1 to 7
            // draws none of them and leaves startCheck as it was.
            GUILayout.Label(vehicleName1, nameStyle);
            GUILayout.BeginHorizontal();
            // A false lock flag means the vehicle is unlocked. The flag chooses both the picture
            // and the value of startCheck.
            if (PlayerPreferences.JeepLock == false)
            {
                GUILayout.Label(vehicle[0], vehicleStyle,
                    GUILayout.Width(Screen.width / 4), GUILayout.Height(Screen.height / 4));
                // startCheck is rewritten on every pass, so after a purchase clears the lock flag,
                // the next pass lets the select button continue.
                startCheck = true;
            }
            else
            {
                GUILayout.Label(vehicleLocked[0], vehicleStyle,
                  GUILayout.Width(Screen.width / 4), GUILayout.Height(Screen.height / 4));
                startCheck = false;
            }
            GUILayout.BeginVertical();
            GUILayout.BeginHorizontal();
            GUILayout.Label("Speed  \t", detailsStyle);
            // The Defender's bars always use the lit textures, whatever its lock state.
            GUILayout.Label(medlow, barsStyle);
            GUILayout.EndHorizontal();

            GUILayout.BeginHorizontal();
            GUILayout.Label("Mass    \t", detailsStyle);
            GUILayout.Label(high, barsStyle);
            GUILayout.EndHorizontal();

            GUILayout.BeginHorizontal();
            GUILayout.Label("Steering\t", detailsStyle);
            GUILayout.Label(medlow, barsStyle);
            GUILayout.EndHorizontal();
            GUILayout.EndVertical();
            GUILayout.EndHorizontal();
            GUILayout.Label(vehicleDesc1, descStyle);

            // User Preferences //////
            UserPrefs.vehicleSelected = Vehicles.Jeep;
            // These UserPrefs values are written on every pass while this vehicle is shown. They
            // always describe the vehicle on screen, locked or not.
            UserPrefs.speed = Speed.slow;
            UserPrefs.mass = Mass.heavy;
            UserPrefs.steer = Steer.manual;

        }
        //---------------Sports Car----------------------
        else if (vehicleCounter == 2)
        {
            // GT Speedster, shown when vehicleCounter is 2. It is one of the five vehicles the
            // select button can buy with coins.
            GUILayout.Label(vehicleName2, nameStyle);
            GUILayout.BeginHorizontal();
            if (PlayerPreferences.SportsCarLock == false)
            {
                GUILayout.Label(vehicle[1], vehicleStyle,
                    GUILayout.Width(Screen.width / 4), GUILayout.Height(Screen.height / 4));
                startCheck = true;
            }
            else
            {
                GUILayout.Label(vehicleLocked[1], vehicleStyle,
                 GUILayout.Width(Screen.width / 4), GUILayout.Height(Screen.height / 4));
                startCheck = false;
            }
            GUILayout.BeginVertical();
            GUILayout.BeginHorizontal();
            GUILayout.Label("Speed   \t", detailsStyle);
            // Each of the three bars switches between its lit and dimmed texture on the same lock
            // flag as the picture.
            if (PlayerPreferences.SportsCarLock == false)
                GUILayout.Label(medhi, barsStyle);
            else
                GUILayout.Label(medhiOff, barsStyle);
            GUILayout.EndHorizontal();

            GUILayout.BeginHorizontal();
            GUILayout.Label("Mass     \t", detailsStyle);
            if (PlayerPreferences.SportsCarLock == false)
                GUILayout.Label(medhi, barsStyle);
            else
                GUILayout.Label(medhiOff, barsStyle);
            GUILayout.EndHorizontal();

            GUILayout.BeginHorizontal();
            GUILayout.Label("Steering\t", detailsStyle);
            if (PlayerPreferences.SportsCarLock == false)
                GUILayout.Label(medhi, barsStyle);
            else
                GUILayout.Label(medhiOff, barsStyle);
            GUILayout.EndHorizontal();
            GUILayout.EndVertical();
            GUILayout.EndHorizontal();
            GUILayout.Label(vehicleDesc2, descStyle);


              // User Preferences //////
            UserPrefs.vehicleSelected = Vehicles.SportsCar;
            // Writes medium speed and mass and hpower steering for the GT Speedster. The Cop Car
            // branch writes the same stats under its own vehicle value.
            UserPrefs.speed = Speed.med;
            UserPrefs.mass = Mass.med;
            UserPrefs.steer = Steer.hpower;
           

        }

        //-------------- F1 -----------
        else if (vehicleCounter == 3)
        {
            // F1, shown when vehicleCounter is 3. It is buyable with coins like the other locked
            // branches except 1 and 5.
            GUILayout.Label(vehicleName3, nameStyle);
            GUILayout.BeginHorizontal();
            if (PlayerPreferences.Formula1Lock == false)
            {
                GUILayout.Label(vehicle[2], vehicleStyle,
                  GUILayout.Width(Screen.width / 4), GUILayout.Height(Screen.height / 4));
                startCheck = true;
            }
            else
            {
                GUILayout.Label(vehicleLocked[2], vehicleStyle,
                 GUILayout.Width(Screen.width / 4), GUILayout.Height(Screen.height / 4));
                startCheck = false;
            }
            GUILayout.BeginVertical();
            GUILayout.BeginHorizontal();
            GUILayout.Label("Speed   \t", detailsStyle);
            // F1 shows high speed, low mass and high steering. The dimmed set is used while
            // Formula1Lock is true.
            if (PlayerPreferences.Formula1Lock == false)
                GUILayout.Label(high, barsStyle);
            else
                GUILayout.Label(highOff, barsStyle);
            GUILayout.EndHorizontal();

            GUILayout.BeginHorizontal();
            GUILayout.Label("Mass     \t", detailsStyle);
            if (PlayerPreferences.Formula1Lock == false)
                GUILayout.Label(low, barsStyle);
            else
                GUILayout.Label(lowOff, barsStyle);
            GUILayout.EndHorizontal();

            GUILayout.BeginHorizontal();
            GUILayout.Label("Steering\t", detailsStyle);
            if (PlayerPreferences.Formula1Lock == false)
                GUILayout.Label(high, barsStyle);
            else
                GUILayout.Label(highOff, barsStyle);
            GUILayout.EndHorizontal();
            GUILayout.EndVertical();
            GUILayout.EndHorizontal();
            GUILayout.Label(vehicleDesc3, descStyle);

            // User Preferences //////
            UserPrefs.vehicleSelected = Vehicles.Formula1;
            // Fast, light and epower steering. No other vehicle writes Speed.fast or Steer.epower
            // here.
            UserPrefs.speed = Speed.fast;
            UserPrefs.mass = Mass.light;
            UserPrefs.steer = Steer.epower;
        }
        //--------------- Sporty Truck
        else if (vehicleCounter == 4)
        {
            // Transporter Turbo, shown when vehicleCounter is 4. Its lock flag is SportyTruckLock,
            // and its purchase uses the "transporterturbo" identifier.
            GUILayout.Label(vehicleName4, nameStyle);
            GUILayout.BeginHorizontal();
            if (PlayerPreferences.SportyTruckLock == false)
            {
                GUILayout.Label(vehicle[3], vehicleStyle,
                  GUILayout.Width(Screen.width / 4), GUILayout.Height(Screen.height / 4));
                startCheck = true;
            }
            else
            {
                GUILayout.Label(vehicleLocked[3], vehicleStyle,
                   GUILayout.Width(Screen.width / 4), GUILayout.Height(Screen.height / 4));
                startCheck = false;
            }
            GUILayout.BeginVertical();
            GUILayout.BeginHorizontal();
            GUILayout.Label("Speed   \t", detailsStyle);
            if (PlayerPreferences.SportyTruckLock == false)
                GUILayout.Label(medhi, barsStyle);
            else
                GUILayout.Label(medhiOff, barsStyle);
            GUILayout.EndHorizontal();

            GUILayout.BeginHorizontal();
            GUILayout.Label("Mass     \t", detailsStyle);
            if (PlayerPreferences.SportyTruckLock == false)
                GUILayout.Label(high, barsStyle);
            else
                GUILayout.Label(highOff, barsStyle);
            GUILayout.EndHorizontal();

            GUILayout.BeginHorizontal();
            GUILayout.Label("Steering\t", detailsStyle);
            if (PlayerPreferences.SportyTruckLock == false)
                GUILayout.Label(medlow, barsStyle);
            else
                GUILayout.Label(medlowOff, barsStyle);
            GUILayout.EndHorizontal();
            GUILayout.EndVertical();
            GUILayout.EndHorizontal();
            GUILayout.Label(vehicleDesc4, descStyle);

            // User Preferences //////
            UserPrefs.vehicleSelected = Vehicles.SportyTruck;
            // Medium speed and heavy mass, with manual2 steering that only this vehicle writes.
            UserPrefs.speed = Speed.med;
            UserPrefs.mass = Mass.heavy;
            UserPrefs.steer = Steer.manual2;
        }

        //----------------Pickup--------------
        else if (vehicleCounter == 5)
        {
            // Transporter, shown when vehicleCounter is 5. Its stats dim when PickupLock is true,
            // but the select button has no coin purchase for it.
            GUILayout.Label(vehicleName5, nameStyle);

            GUILayout.BeginHorizontal();
            if (PlayerPreferences.PickupLock == false)
            {
                GUILayout.Label(vehicle[4], vehicleStyle,
                    GUILayout.Width(Screen.width / 4), GUILayout.Height(Screen.height / 4));
                startCheck = true;
            }
            else
            {
                GUILayout.Label(vehicleLocked[4], vehicleStyle,
                  GUILayout.Width(Screen.width / 4), GUILayout.Height(Screen.height / 4));
                startCheck = false;
            }
            GUILayout.BeginVertical();
            GUILayout.BeginHorizontal();
            GUILayout.Label("Speed   \t", detailsStyle);
            if (PlayerPreferences.PickupLock == false)
                GUILayout.Label(medlow, barsStyle);
            else
                GUILayout.Label(medlowOff, barsStyle);
            GUILayout.EndHorizontal();

            GUILayout.BeginHorizontal();
            GUILayout.Label("Mass     \t", detailsStyle);
            if (PlayerPreferences.PickupLock == false)
                GUILayout.Label(high, barsStyle);
            else
                GUILayout.Label(highOff, barsStyle);
            GUILayout.EndHorizontal();

            GUILayout.BeginHorizontal();
            GUILayout.Label("Steering\t", detailsStyle);
            if (PlayerPreferences.PickupLock == false)
                GUILayout.Label(medlow, barsStyle);
            else
                GUILayout.Label(medlowOff, barsStyle);
            GUILayout.EndHorizontal();
            GUILayout.EndVertical();
            GUILayout.EndHorizontal();
            GUILayout.Label(vehicleDesc5, descStyle);

            // User Preferences //////
            UserPrefs.vehicleSelected = Vehicles.Pickup;
            // The Transporter writes the same speed, mass and steering values as the Defender,
            // under its own vehicle value.
            UserPrefs.speed = Speed.slow;
            UserPrefs.mass = Mass.heavy;
            UserPrefs.steer = Steer.manual;
        }

        //--------------American Classic------------------
        else if (vehicleCounter == 6)
        {
            // American Classic, shown when vehicleCounter is 6. It shows low speed and steering
            // with high mass.
            GUILayout.Label(vehicleName6, nameStyle);
            GUILayout.BeginHorizontal();
            if (PlayerPreferences.AmericanClassicLock == false)
            {
                GUILayout.Label(vehicle[5], vehicleStyle,
                    GUILayout.Width(Screen.width / 4), GUILayout.Height(Screen.height / 4));
                startCheck = true;
            }
            else
            {
                GUILayout.Label(vehicleLocked[5], vehicleStyle,
                  GUILayout.Width(Screen.width / 4), GUILayout.Height(Screen.height / 4));
                startCheck = false;
            }
            GUILayout.BeginVertical();
            GUILayout.BeginHorizontal();
            GUILayout.Label("Speed   \t", detailsStyle);
            if (PlayerPreferences.AmericanClassicLock == false)
                GUILayout.Label(low, barsStyle);
            else
                GUILayout.Label(lowOff, barsStyle);
            GUILayout.EndHorizontal();

            GUILayout.BeginHorizontal();
            GUILayout.Label("Mass     \t", detailsStyle);
            if (PlayerPreferences.AmericanClassicLock == false)
                GUILayout.Label(high, barsStyle);
            else
                GUILayout.Label(highOff, barsStyle);
            GUILayout.EndHorizontal();

            GUILayout.BeginHorizontal();
            GUILayout.Label("Steering\t", detailsStyle);
            if (PlayerPreferences.AmericanClassicLock == false)
                GUILayout.Label(low, barsStyle);
            else
                GUILayout.Label(lowOff, barsStyle);
            GUILayout.EndHorizontal();
            GUILayout.EndVertical();
            GUILayout.EndHorizontal();
            GUILayout.Label(vehicleDesc6, descStyle);

            // User Preferences //////
            UserPrefs.vehicleSelected = Vehicles.AmericanClassic;
            // The only vehicle that writes Speed.slower and Steer.manual0.
            UserPrefs.speed = Speed.slower;
            UserPrefs.mass = Mass.heavy;
            UserPrefs.steer = Steer.manual0;

           
        }

        //-------------Police Car -----------------
        else if (vehicleCounter == 7)
        {
            // Cop Car, shown when vehicleCounter is 7. It uses the last entries, index 6, of both
            // picture arrays.
            GUILayout.Label(vehicleName7, nameStyle);
            GUILayout.BeginHorizontal();
            if (PlayerPreferences.CopCarLock == false)
            {
                 
                GUILayout.Label(vehicle[6], vehicleStyle,
                    GUILayout.Width(Screen.width / 4), GUILayout.Height(Screen.height / 4));
                startCheck = true;
            }
            else
            {
                 
                GUILayout.Label(vehicleLocked[6], vehicleStyle,
                   GUILayout.Width(Screen.width / 4), GUILayout.Height(Screen.height / 4));
                startCheck = false;
            }
            GUILayout.BeginVertical();
            GUILayout.BeginHorizontal();
            GUILayout.Label("Speed   \t", detailsStyle);
            if (PlayerPreferences.CopCarLock == false)
                GUILayout.Label(medhi, barsStyle);
            else
                GUILayout.Label(medhiOff, barsStyle);
            GUILayout.EndHorizontal();

            GUILayout.BeginHorizontal();
            GUILayout.Label("Mass     \t", detailsStyle);
            if (PlayerPreferences.CopCarLock == false)
                GUILayout.Label(medhi, barsStyle);
            else
                GUILayout.Label(medhiOff, barsStyle);
            GUILayout.EndHorizontal();

            GUILayout.BeginHorizontal();
            GUILayout.Label("Steering\t", detailsStyle);
            if (PlayerPreferences.CopCarLock == false)
                GUILayout.Label(medhi, barsStyle);
            else
                GUILayout.Label(medhiOff, barsStyle);
            GUILayout.EndHorizontal();
            GUILayout.EndVertical();
            GUILayout.EndHorizontal();
            GUILayout.Label(vehicleDesc7, descStyle);

            // User Preferences //////
            UserPrefs.vehicleSelected = Vehicles.PoliceCar;
            // Medium speed and mass with hpower steering, the same stat values as the GT
            // Speedster.
            UserPrefs.speed = Speed.med;
            UserPrefs.mass = Mass.med;
            UserPrefs.steer = Steer.hpower;
        }
        //-----------------vehicle ends

        //----------next
        GUILayout.BeginHorizontal();
        // The else binds to the inner counter check, so a click steps forward and wraps after
        // totalCars. With totalCars 7, a counter of 7 goes to 1. Clicks while a dialogue is open
        // do nothing.
        if (GUILayout.Button("", morebtn,
            GUILayout.Width(Screen.width / 4.0f), GUILayout.Height(Screen.height / 8.0f)))
            if (askDialogue == false && tellDialogue == false)
            if (vehicleCounter < PlayerPreferences.totalCars)
                vehicleCounter++;
            else
                vehicleCounter = 1;
        //-----------------
        if (GUILayout.Button("", selectbtn,
            GUILayout.Width(Screen.width / 4.0f), GUILayout.Height(Screen.height / 8.0f)))
            if (askDialogue == false && tellDialogue == false)
        {
            // The unlocked path runs only while clickCheck is still false, so repeated presses
            // before the scene load cannot queue another load.
            if ((startCheck == true) && (clickCheck == false))
            {
                // Set before logging and loading, which blocks this path and the purchase path for
                // the rest of this instance.
                clickCheck = true;
                ///--------------------------
                 

                if (vehicleCounter == 1)
                {
                    // Logs a tap event named for the vehicle, then a generic select event, on both
                    // analytics calls.
                    FlurryAndroid.logEvent("Vehicle Selection, Defender, Tap");
                    RRSocialNetworkPluginKit.postToApsalar("Vehicle Selection, Defender, Tap");
                }
                if (vehicleCounter == 2)
                {
                    FlurryAndroid.logEvent("Vehicle Selection, GT Speedster, Tap");
                    RRSocialNetworkPluginKit.postToApsalar("Vehicle Selection, GT Speedster, Tap");
                }
                if (vehicleCounter == 3)
                {
                    FlurryAndroid.logEvent("Vehicle Selection, F1, Tap");
                    RRSocialNetworkPluginKit.postToApsalar("Vehicle Selection, F1, Tap");
                }
                if (vehicleCounter == 4)
                {
                    FlurryAndroid.logEvent("Vehicle Selection, Transporter Turbo, Tap");
                    RRSocialNetworkPluginKit.postToApsalar("Vehicle Selection, Transporter Turbo, Tap");
                }
                if (vehicleCounter == 5)
                {
                    FlurryAndroid.logEvent("Vehicle Selection, Transporter, Tap");
                    RRSocialNetworkPluginKit.postToApsalar("Vehicle Selection, Transporter, Tap");
                }
                if (vehicleCounter == 6)
                {
                    FlurryAndroid.logEvent("Vehicle Selection, American Classic, Tap");
                    RRSocialNetworkPluginKit.postToApsalar("Vehicle Selection, American Classic, Tap");
                }
                if (vehicleCounter == 7)
                {
                    FlurryAndroid.logEvent("Vehicle Selection, Cop Car, Tap");
                    RRSocialNetworkPluginKit.postToApsalar("Vehicle Selection, Cop Car, Tap");
                }
                
                //------------------------------
                FlurryAndroid.logEvent("Vehicle Selection, Select");
                RRSocialNetworkPluginKit.postToApsalar("Vehicle Selection, Select");
                // Moves to the weapon menu. The UserPrefs values written by the vehicle branch
                // this pass carry the choice.
                Application.LoadLevel("StartClickingWeaponMenu");
            }
            else if ((startCheck == false) && (clickCheck ==false))
            {
                //Transaction starts
                if (vehicleCounter == 2)
                {
                    // Locked-vehicle purchase. Only counters 2, 3, 4, 6 and 7 have a branch, so
                    // pressing select on a locked Defender or Transporter does nothing.
                    FlurryAndroid.logEvent("Vehicle Selection, GT Speedster, Tap");
                    // The cost must not exceed the balance. With a cost of 500, a balance of
                    // exactly 500 buys the vehicle and leaves 0, while 499 goes to productSuggest.
                    if (UserPrefs.GTSpeedsterCoins <= PlayerPreferences.coinCount)
                    {
                       
                        // When an item request is already in flight, the press does nothing at
                        // all: no deduction, no unlock. The player must press again after the
                        // request finishes.
                        if (requestStatusProduct == false)
                        {
                            requestStatusProduct = true;
                            // The coroutine runs up to its first yield during this call. Then the
                            // local deduction and unlock below happen without waiting for the
                            // server.
                            StartCoroutine(ItemPurchaseRequest("gtspeedster", UserPrefs.GTSpeedsterCoins));
                            // The deduction is local and immediate. ItemPurchaseRequest may later
                            // overwrite coinCount with the server's TotalCoins.
                            PlayerPreferences.coinCount = PlayerPreferences.coinCount -
                                                        UserPrefs.GTSpeedsterCoins;
                            ///--------------------------
                      
                            FlurryAndroid.logEvent("Vehicle Selection, GT Speedster, Buy");
                            RRSocialNetworkPluginKit.postToApsalar("Vehicle Selection, GT Speedster, Buy");
                            // Clearing the lock flag makes the next OnGUI pass show the unlocked
                            // picture and set startCheck, so the same button then continues.
                            PlayerPreferences.SportsCarLock = false;
                            // Records the purchase in PlayerPreferences using the numeric form
                            // that stringtointConvertor gives for the identifier.
                            PlayerPreferences.updateCarsPurchased(PlayerPreferences.stringtointConvertor
                                   ("gtspeedster"));
                            // Saves right away so the unlock and the lower balance survive an exit
                            // before the server replies.
                            PlayerPreferences.Save();
                        }
                    }
                    else
                    {
                         
                        // Receives the vehicle's cost and the current balance, which is smaller,
                        // and picks a coin package that covers the gap.
                        productSuggest(UserPrefs.GTSpeedsterCoins, PlayerPreferences.coinCount);
                    }
                }

                else if (vehicleCounter == 3)
                { //1 tap
                // Same purchase steps as the GT Speedster, with the F1 cost, the "formula1"
                // identifier and Formula1Lock.
                FlurryAndroid.logEvent("Vehicle Selection, F1, Tap");
                    if (UserPrefs.Formula1Coins <= PlayerPreferences.coinCount)
                    {
                        if (requestStatusProduct == false)
                        {
                            requestStatusProduct = true;
                            StartCoroutine(ItemPurchaseRequest("formula1", UserPrefs.Formula1Coins));
                            PlayerPreferences.coinCount = PlayerPreferences.coinCount -
                                                        UserPrefs.Formula1Coins;
                            //------------------
                            
                            FlurryAndroid.logEvent("Vehicle Selection, F1, Buy");
                            RRSocialNetworkPluginKit.postToApsalar("Vehicle Selection, F1, Buy");
                            PlayerPreferences.Formula1Lock = false;
                            PlayerPreferences.updateCarsPurchased(PlayerPreferences.stringtointConvertor
                                  ("formula1"));
                            PlayerPreferences.Save();
                        }
                    }
                    else
                    {
                         
                        productSuggest(UserPrefs.Formula1Coins, PlayerPreferences.coinCount);
                    }
                }
                //-----------------------------
                 // 2 Tap
                else if (vehicleCounter == 4)
                {
                    // Same purchase steps with the SportyTruckCoins cost, the "transporterturbo"
                    // identifier and SportyTruckLock.
                    FlurryAndroid.logEvent("Vehicle Selection, Transporter Turbo, Tap");
              
                    if (UserPrefs.SportyTruckCoins <= PlayerPreferences.coinCount)
                    {
                        if (requestStatusProduct == false)
                        {
                            requestStatusProduct = true;
                            StartCoroutine(ItemPurchaseRequest("transporterturbo", UserPrefs.SportyTruckCoins));
                            PlayerPreferences.coinCount = PlayerPreferences.coinCount -
                                                        UserPrefs.SportyTruckCoins;
                            //------------------

                             
                            FlurryAndroid.logEvent("Vehicle Selection, Transporter Turbo, Buy");
                            RRSocialNetworkPluginKit.postToApsalar("Vehicle Selection, Transporter Turbo, Buy");
                            PlayerPreferences.SportyTruckLock = false;
                            PlayerPreferences.updateCarsPurchased(PlayerPreferences.stringtointConvertor
                                   ("transporterturbo"));
                            PlayerPreferences.Save();
                        }
                    }
                    else
                    {
                        productSuggest(UserPrefs.SportyTruckCoins, PlayerPreferences.coinCount);
                    }
                }
                //-------------------------------
                // 3 Tap
                else if (vehicleCounter == 6)
                {
                    // Same purchase steps with the AmericanClassicCoins cost, the
                    // "americanclassic" identifier and AmericanClassicLock.
                    FlurryAndroid.logEvent("Vehicle Selection, American Classic, Tap");
               
                    if (UserPrefs.AmericanClassicCoins <= PlayerPreferences.coinCount)
                    {
                        if (requestStatusProduct == false)
                        {
                            requestStatusProduct = true;
                            StartCoroutine(ItemPurchaseRequest("americanclassic", UserPrefs.AmericanClassicCoins));
                            PlayerPreferences.coinCount = PlayerPreferences.coinCount -
                                                        UserPrefs.AmericanClassicCoins;
                            //------------------

                             
                            FlurryAndroid.logEvent("Vehicle Selection, American Classic, Buy");
                            RRSocialNetworkPluginKit.postToApsalar("Vehicle Selection, American Classic, Buy");
                            PlayerPreferences.AmericanClassicLock = false;
                            PlayerPreferences.updateCarsPurchased(PlayerPreferences.stringtointConvertor
                                   ("americanclassic"));
                            PlayerPreferences.Save();
                        }
                    }
                    else
                    {
                        productSuggest(UserPrefs.AmericanClassicCoins, PlayerPreferences.coinCount);
                    }
                }
                // 4 Tap
                else if (vehicleCounter == 7)
                {
                    // Same purchase steps with the PoliceCarCoins cost, the "copcar" identifier
                    // and CopCarLock.
                    FlurryAndroid.logEvent("Vehicle Selection, Cop Car, Tap");
                    if (UserPrefs.PoliceCarCoins <= PlayerPreferences.coinCount)
                    {
                        if (requestStatusProduct == false)
                        {
                            requestStatusProduct = true;
                            StartCoroutine(ItemPurchaseRequest("copcar", UserPrefs.PoliceCarCoins));
                            PlayerPreferences.coinCount = PlayerPreferences.coinCount -
                                                        UserPrefs.PoliceCarCoins;
                            //------------------

                             
                            FlurryAndroid.logEvent("Vehicle Selection, Cop Car, Buy");
                            RRSocialNetworkPluginKit.postToApsalar("Vehicle Selection, Cop Car, Buy");
                            PlayerPreferences.CopCarLock = false;
                            PlayerPreferences.updateCarsPurchased(PlayerPreferences.stringtointConvertor
                                   ("copcar"));
                            PlayerPreferences.Save();
                        }
                    }
                    else
                    {
                        productSuggest(UserPrefs.PoliceCarCoins, PlayerPreferences.coinCount);
                    }
                }
            }
        }
        // Closes the row holding the next and select buttons, both of which were begun inside the
        // options area.
        GUILayout.EndHorizontal();
        //-----------------------
        GUILayout.EndArea();//---for options area

        // Closes the quarter-width vertical group, then the full-screen area, in reverse order of
        // opening as GUILayout requires.
        GUILayout.EndVertical();
        GUILayout.EndArea();

        // The dialogues are drawn after all the main areas have closed, so they paint over the
        // garage panel.
        if (askDialogue == true)
            confirmationDialogue(amount);
        if (tellDialogue == true)
            lessCoinDialogue();
        
    }

    //-----------------------CHECKS COINS AND SUGGEST-------------------------
    public void productSuggest(int tempCarCoin, int tempTotalCoin)
    {
        // Buys the smallest coin package tier that covers the shortfall, starting with tier 1. The
        // tiers are read as ranges between consecutive pkg quantities, so the quantities are
        // expected to rise from pkg1qty to pkg5qty.
        int tempTotalCoin1= 0 ;

        // The shortfall is cost minus balance. For example, a 500-coin vehicle with 320 coins
        // gives 180. If pkg1qty were 100 and pkg2qty 250, tier 2 would be bought.
        tempTotalCoin1 = tempCarCoin - tempTotalCoin;
    
  
        // The caller calls this only when the cost is greater than the balance, so the shortfall
        // here is at least 1.
        if(tempTotalCoin1 <= UserPrefs.pkg1qty)
        {
            // Non-Amazon builds buy fixed product ids "coinspkg1" to "coinspkg5". The result comes
            // back through purchaseSuccessful.
            if (!PlayerPreferences.isAmazon)
                RRInappBillingPluginKit.BuyProduct("coinspkg1");
            else
            {
                // Amazon builds request item data first, then start a purchase of packageName plus
                // the tier suffix. The result arrives through purchaseSuccessfulEvent.
                AmazonIAP.initiateItemDataRequest(null, PlayerPreferences.paidVersion1);
                AmazonIAP.initiatePurchaseRequest(PlayerPreferences.packageName + "1");
            }
        }
        
        else if((tempTotalCoin1 > UserPrefs.pkg1qty) && (tempTotalCoin1 <= UserPrefs.pkg2qty))
        {
            if (!PlayerPreferences.isAmazon)
                RRInappBillingPluginKit.BuyProduct("coinspkg2");
                
            else
            {
                AmazonIAP.initiateItemDataRequest(null, PlayerPreferences.paidVersion1);
                // On paid Amazon builds, tier 2 uses suffix "22". purchaseSuccessful credits that
                // suffix with pkg2qty as well.
                if (PlayerPreferences.paidVersion1) //correcting the coin package purchase error
                    AmazonIAP.initiatePurchaseRequest(PlayerPreferences.packageName + "22");
                else
                    AmazonIAP.initiatePurchaseRequest(PlayerPreferences.packageName + "2");
            }
        }
        
        else if ((tempTotalCoin1 > UserPrefs.pkg2qty) && (tempTotalCoin1 <= UserPrefs.pkg3qty))
        {
            if (!PlayerPreferences.isAmazon)
                RRInappBillingPluginKit.BuyProduct("coinspkg3");
        else
            {
                AmazonIAP.initiateItemDataRequest(null, PlayerPreferences.paidVersion1);
                AmazonIAP.initiatePurchaseRequest(PlayerPreferences.packageName + "3");
            }
        }
        
        else if((tempTotalCoin1 > UserPrefs.pkg3qty) && (tempTotalCoin1 <= UserPrefs.pkg4qty))
        {
            if (!PlayerPreferences.isAmazon)
                RRInappBillingPluginKit.BuyProduct("coinspkg4");
            else
            {
                AmazonIAP.initiateItemDataRequest(null, PlayerPreferences.paidVersion1);
                AmazonIAP.initiatePurchaseRequest(PlayerPreferences.packageName + "4");
            }
        }

        else if ((tempTotalCoin1 > UserPrefs.pkg4qty) && (tempTotalCoin1 <= UserPrefs.pkg5qty))
        {
            // A shortfall greater than pkg5qty matches no branch, and no purchase is started.
            if (!PlayerPreferences.isAmazon)
                RRInappBillingPluginKit.BuyProduct("coinspkg5");
            else
            {
                AmazonIAP.initiateItemDataRequest(null, PlayerPreferences.paidVersion1);
                AmazonIAP.initiatePurchaseRequest(PlayerPreferences.packageName + "5");
            }
        }

       
    }
    //-----------------------CHECKS COINS AND SUGGEST-------------------------

    //---------------------PURCHASES NON CONSUMABLE ITEMS------------------------
    public void vehicleChecker()
    {
        // Unlocks the vehicle on screen after a coin package purchase has credited the balance. It
        // acts on counters 2, 3, 4, 6 and 7 only. The caller, purchaseSuccessful, saves
        // afterwards.
        if (vehicleCounter == 2)
        {
            FlurryAndroid.logEvent("Vehicle Selection, GT Speedster, Buy");
            RRSocialNetworkPluginKit.postToApsalar("Vehicle Selection, GT Speedster, Buy");
            // Deducts the vehicle's cost from the balance the package just raised. Unlike the
            // select button, this does not compare the cost with the balance first.
            PlayerPreferences.coinCount = PlayerPreferences.coinCount -
                                        UserPrefs.GTSpeedsterCoins;
            //-----------------------------------
            if (requestStatusProduct == false)
            {
                requestStatusProduct = true;
                // The server report is skipped when an item request is already in flight. The
                // local deduction and unlock still happen.
                StartCoroutine(ItemPurchaseRequest("gtspeedster", UserPrefs.GTSpeedsterCoins));
            }
            //--------------------
            PlayerPreferences.SportsCarLock = false;
            // Unlocks and records the purchase whether or not the server report was started.
            PlayerPreferences.updateCarsPurchased(PlayerPreferences.stringtointConvertor
                   ("gtspeedster"));
            
        }
        //------
        if (vehicleCounter == 3)
        {
            FlurryAndroid.logEvent("Vehicle Selection, F1, Buy");
            RRSocialNetworkPluginKit.postToApsalar("Vehicle Selection, F1, Buy");
            PlayerPreferences.coinCount = PlayerPreferences.coinCount -
                                        UserPrefs.Formula1Coins;
            //-----------------------------------
            if (requestStatusProduct == false)
            {
                requestStatusProduct = true;
                // F1 version of the same steps, with Formula1Coins, the "formula1" identifier and
                // Formula1Lock.
                StartCoroutine(ItemPurchaseRequest("formula1", UserPrefs.Formula1Coins));}
            PlayerPreferences.Formula1Lock = false;
            PlayerPreferences.updateCarsPurchased(PlayerPreferences.stringtointConvertor
                 ("formula1"));
        }
        //---------
        if (vehicleCounter == 4)
        {
            FlurryAndroid.logEvent("Vehicle Selection, Transporter Turbo, Buy");
            RRSocialNetworkPluginKit.postToApsalar("Vehicle Selection, Transporter Turbo, Buy");
            PlayerPreferences.coinCount = PlayerPreferences.coinCount -
                                        UserPrefs.SportyTruckCoins;
            //-------------------------------
            if (requestStatusProduct == false)
            {
                requestStatusProduct = true;
                StartCoroutine(ItemPurchaseRequest("transporterturbo", UserPrefs.SportyTruckCoins));
            }
            PlayerPreferences.SportyTruckLock = false;
            PlayerPreferences.updateCarsPurchased(PlayerPreferences.stringtointConvertor
                  ("transporterturbo"));
        }
        //-------
        if (vehicleCounter == 6)
        {
            FlurryAndroid.logEvent("Vehicle Selection, American Classic, Buy");
            RRSocialNetworkPluginKit.postToApsalar("Vehicle Selection, American Classic, Buy");
            PlayerPreferences.coinCount = PlayerPreferences.coinCount -
                                        UserPrefs.AmericanClassicCoins;
            //--------------------------------
            if (requestStatusProduct == false)
            {
                requestStatusProduct = true;
                StartCoroutine(ItemPurchaseRequest("americanclassic", UserPrefs.AmericanClassicCoins));
            }
            PlayerPreferences.AmericanClassicLock = false;
            PlayerPreferences.updateCarsPurchased(PlayerPreferences.stringtointConvertor
                ("americanclassic"));
        }
        //---------------
        if (vehicleCounter == 7)
        {
            FlurryAndroid.logEvent("Vehicle Selection, Cop Car, Buy");
            RRSocialNetworkPluginKit.postToApsalar("Vehicle Selection, Cop Car, Buy");
            PlayerPreferences.coinCount = PlayerPreferences.coinCount -
                                        UserPrefs.PoliceCarCoins;
            //--------------------------------
            if (requestStatusProduct == false)
            {
                requestStatusProduct = true;
                StartCoroutine(ItemPurchaseRequest("copcar", UserPrefs.PoliceCarCoins));
            }
                
            PlayerPreferences.CopCarLock = false;
            PlayerPreferences.updateCarsPurchased(PlayerPreferences.stringtointConvertor
               ("copcar"));
        }
    }
    //--------------------------PURCHASES NON CONSUMABLE ITEMS--------------------

    //--------------------------REQUEST FOR ITEM COIN PURCHASE--------------------
    public IEnumerator ItemPurchaseRequest(string itemIdentifier, int itemCoins)
	{
        // Posts one coin-spend record to the server and waits. It queues the record in
        // pendingCallRequest when the post fails or the server reports failure, then clears
        // requestStatusProduct and saves.
        string phpPage = UserPrefs.URL;
		WWWForm localLogin = new WWWForm();
		// The form carries the device identifier, the page name, running miles and kills totals,
		// the item identifier and its coin cost.
		localLogin.AddField("imei", PlayerPreferences.deviceUniqueIdentifier);
        localLogin.AddField("PageName", "productPurchased.aspx");
        localLogin.AddField("totalMiles", "" + PlayerPreferences.totalMiles + "");
        localLogin.AddField("totalKills", "" + PlayerPreferences.totalKills + "");
        localLogin.AddField("productIdenitifer", itemIdentifier);
        localLogin.AddField("coins", "" + itemCoins + "");
	 
		// Giving WWW a form makes it a POST to UserPrefs.URL.
		WWW localConnection = new WWW(phpPage, localLogin);
		
        // Starts as "false", so a TotalCoins element is accepted only after a Status element with
        // a true value has been read.
        string sendCount = "false";
        int overCount;
		// The coroutine pauses here until the request finishes, successfully or not. The code
		// below runs on a later frame.
		yield return localConnection;
		
		// A null error means the transport succeeded. The body is then parsed for Status and
		// TotalCoins.
		if(localConnection.error == null)
		{  
            var textReader = new XmlTextReader(new StringReader(localConnection.text));
            // With XmlResolver set to null, the reader does not fetch external DTDs or entities
            // that the response refers to.
            textReader.XmlResolver = null;
            // Reads every node of the response in order. The Status and TotalCoins checks run on
            // each node, not just on elements.
            while (textReader.Read())
            {
                if (textReader.Name == "Status")
                {
                    // ReadString returns the element's text content, which is why the comparisons
                    // below need the exact words.
                    sendCount = textReader.ReadString();
                    // Only "true"/"True" counts as success and only "false"/"False" queues the
                    // record. Any other Status text does neither.
                    if ((sendCount == "true") || (sendCount == "True"))
                    {
                    }
                    else if ((sendCount == "false") || (sendCount == "False"))
                    {
                        // pendingCall marks that records are waiting in the queue. It also changes
                        // how TotalCoins is applied below.
                        PlayerPreferences.pendingCall = true;
                        overCount = PlayerPreferences.pendingCallRequest.Length;

                        // Cuts the last 7 characters, the length of "</Game>", so the new record
                        // can go inside the root element. pendingCallRequest must already hold at
                        // least 7 characters.
                        PlayerPreferences.pendingCallRequest = PlayerPreferences.pendingCallRequest.Remove(overCount-7, 7);

                        // Appends a Product record with the same values that were posted, then
                        // restores the closing "</Game>", so the queue stays one well-formed
                        // document.
                        PlayerPreferences.pendingCallRequest = PlayerPreferences.pendingCallRequest + "<Product>" + "<pageName>productPurchased.aspx</pageName>"
                                                            + "<totalMiles>" + PlayerPreferences.totalMiles + "</totalMiles>"
                                                            + "<totalKills>" + PlayerPreferences.totalKills + "</totalKills>"
                                                             + "<productIdenitifer>" + itemIdentifier + "</productIdenitifer>"
                                                             + "<coins>" + itemCoins + "</coins>"
                                                             + "</Product>"
                                                             + "</Game>";
                    }
                }


                // The server's total is used only after a successful Status in the same response.
                if (textReader.Name == "TotalCoins")
                {
                    if ((sendCount == "true") || (sendCount == "True"))
                    {
                        // int.Parse needs the element text to be a plain integer.
                        int coin = int.Parse(textReader.ReadString());

                        // A higher server total is always taken. A lower one is taken only when
                        // nothing is queued. With a local 300 and a server 250, the balance drops
                        // to 250 only if pendingCall is false.
                        if (coin >= PlayerPreferences.coinCount)
                        { PlayerPreferences.coinCount = coin; }

                        else if (PlayerPreferences.pendingCall == false)
                        { PlayerPreferences.coinCount = coin; }
                    }
                }
            }

            // Cleared after parsing, so the next purchase can report to the server.
            requestStatusProduct = false;
			
        }
		else
		{  
            // A transport error queues the same Product record as a false Status.
            PlayerPreferences.pendingCall = true;
            overCount = PlayerPreferences.pendingCallRequest.Length;
           PlayerPreferences.pendingCallRequest = PlayerPreferences.pendingCallRequest.Remove(overCount - 7, 7);
			PlayerPreferences.pendingCallRequest = PlayerPreferences.pendingCallRequest + "<Product>" + "<pageName>productPurchased.aspx</pageName>"
                                                   + "<totalMiles>" + PlayerPreferences.totalMiles + "</totalMiles>"
                                                    + "<totalKills>" + PlayerPreferences.totalKills + "</totalKills>"
                    + "<productIdenitifer>" + itemIdentifier + "</productIdenitifer>"
                    + "<coins>" + itemCoins + "</coins>"
                                                    + "</Product>"
                                                    + "</Game>";
             requestStatusProduct = false;
        }
        // Saves both outcomes, so the queued record and any coin change from the server persist.
        PlayerPreferences.Save();
    }
    //--------------------------REQUEST FOR ITEM COIN PURCHASE--------------------
    //--------------------REQUEST FOR PRODUCT COIN PURCHASE--------------------
    public IEnumerator ProductPurchaseRequest(string productIdenitifer, string orderID, int itemCoins)
    {
        // Package version of the request. It posts a coin-pack credit, queues a Package record on
        // failure, clears requestStatusPackage and saves.
        string phpPage = UserPrefs.URL;
        var localProductRequest = new WWWForm();
        localProductRequest.AddField("imei", PlayerPreferences.deviceUniqueIdentifier);
        localProductRequest.AddField("pageName", "availPackage.aspx");
        localProductRequest.AddField("productIdenitifer", productIdenitifer);
        localProductRequest.AddField("totalMiles", "" + PlayerPreferences.totalMiles + "");
        localProductRequest.AddField("totalKills", "" + PlayerPreferences.totalKills + "");
        // orderID is the text that purchaseSuccessful took after the comma. On Amazon it is empty.
        localProductRequest.AddField("orderID", orderID);
        localProductRequest.AddField("gainedCoins", "" + itemCoins + "");

        var localConnection = new WWW(phpPage, localProductRequest);

        string sendCount = "false";
        int overCount;
        yield return localConnection;

        if (localConnection.error == null)
        {
            var textReader = new XmlTextReader(new StringReader(localConnection.text));
            textReader.XmlResolver = null;
            while (textReader.Read())
            {

                if (textReader.Name == "Status")
                {
                    sendCount = textReader.ReadString();
                    if ((sendCount == "True") || (sendCount == "true"))
                    {
                    }
                    else
                    {
                        // Unlike the item request, any Status other than "True"/"true" queues the
                        // record, including unexpected text.
                        PlayerPreferences.pendingCall = true;
                        overCount = PlayerPreferences.pendingCallRequest.Length;

                        // The same 7-character cut of the trailing "</Game>" before appending,
                        // with the same minimum length.
                        PlayerPreferences.pendingCallRequest = PlayerPreferences.pendingCallRequest.Remove(overCount - 7, 7);

                        // The Package record carries the order ID, the gained coins and the
                        // identifier, and it is closed with "</Game>" again.
                        PlayerPreferences.pendingCallRequest = PlayerPreferences.pendingCallRequest + "<Package>" + "<pageName>availPackage.aspx</pageName>"
                                                            + "<orderID>" + orderID + "</orderID>"
                                                            + "<gainedCoins>" + itemCoins + "</gainedCoins>"
                                                             + "<productIdenitifer>" + productIdenitifer + "</productIdenitifer>"
                                                             + "</Package>"
                                                             + "</Game>";
                    }
                }
                if (textReader.Name == "TotalCoins")
                {
                    if ((sendCount == "True") || (sendCount == "true"))
                    {
                        int coin = int.Parse(textReader.ReadString());
                        // The same rule as for items: take a higher server total, and take a lower
                        // one only when no calls are pending.
                        if (coin >= PlayerPreferences.coinCount)
                        { PlayerPreferences.coinCount = coin; }
                        else if (PlayerPreferences.pendingCall == false)
                        { PlayerPreferences.coinCount = coin; }
                    }

                }
            }
            // Clears the package guard so a later coin pack can report to the server.
            requestStatusPackage = false;
        }
        else
        {
            // A transport error queues the same Package record as a non-true Status.
            PlayerPreferences.pendingCall = true;
            overCount = PlayerPreferences.pendingCallRequest.Length;
            PlayerPreferences.pendingCallRequest = PlayerPreferences.pendingCallRequest.Remove(overCount - 7, 7);
            PlayerPreferences.pendingCallRequest = PlayerPreferences.pendingCallRequest + "<Package>" + "<pageName>availPackage.aspx</pageName>"
                                                + "<orderID>" + orderID + "</orderID>"
                                                + "<gainedCoins>" + itemCoins + "</gainedCoins>"
                                                 + "<productIdenitifer>" + productIdenitifer + "</productIdenitifer>"
                                                 + "</Package>"
                                                  + "</Game>";
            requestStatusPackage = false;
        }
        // Saves the queue and balance whichever branch ran.
        PlayerPreferences.Save();
    }
    //--------------------REQUEST FOR PRODUCT COIN PURCHASE--------------------

    //---------------------- CONFIRM EXTERTNAL PURCHASE FUNCTION -----_
    public void confirmationDialogue(int amount)
    {
        // Shared dialogue frame. On 1280x720 it sits at x 284, y 72 and is about 731 by 240
        // pixels.
        GUILayout.BeginArea(new Rect((Screen.width / 4.5f), Screen.height / 10,
                                        Screen.width / 1.75f, Screen.height / 3.0f),
                                        bkgImage);
        GUILayout.BeginHorizontal();
        GUILayout.FlexibleSpace();
        // Asks the player to confirm spending amount coins. The yes button decides from amount
        // which vehicle to unlock.
        GUILayout.Label("Would you like to use " + amount +
        " coins to unlock this item?", noteStyleDialogue);
        GUILayout.FlexibleSpace();
        GUILayout.EndHorizontal();
        
        GUILayout.BeginHorizontal();
        GUILayout.FlexibleSpace();
        // A yes press unlocks the vehicle whose cost equals amount, then saves and closes the
        // dialogue.
        if (GUILayout.Button("", yesbtn, GUILayout.Width(Screen.width / 8.0f), GUILayout.Height(Screen.height / 12.0f)))
        {
            // The first match sets requestStatusProduct, so even when two vehicles cost the same,
            // one click unlocks only the first match, in the order GT Speedster, Transporter
            // Turbo, Cop Car, F1, American Classic.
            if ((amount == UserPrefs.GTSpeedsterCoins) && (requestStatusProduct == false))
            {
                requestStatusProduct = true;
                StartCoroutine(ItemPurchaseRequest("gtspeedster", UserPrefs.GTSpeedsterCoins));
                
                PlayerPreferences.coinCount = PlayerPreferences.coinCount -
                                           UserPrefs.GTSpeedsterCoins;
                ///--------------------------

                
                FlurryAndroid.logEvent("Vehicle Selection, GT Speedster, Buy");
                RRSocialNetworkPluginKit.postToApsalar("Vehicle Selection, GT Speedster, Buy");
                PlayerPreferences.SportsCarLock = false;
                PlayerPreferences.updateCarsPurchased(PlayerPreferences.stringtointConvertor
                       ("gtspeedster"));
                
            }
            if ((amount == UserPrefs.SportyTruckCoins) && (requestStatusProduct == false))
            {
                requestStatusProduct = true;
                StartCoroutine(ItemPurchaseRequest("transporterturbo", UserPrefs.SportyTruckCoins));
                
                PlayerPreferences.coinCount = PlayerPreferences.coinCount -
                                           UserPrefs.SportyTruckCoins;
                //------------------

                
                FlurryAndroid.logEvent("Vehicle Selection, Transporter Turbo, Buy");
                RRSocialNetworkPluginKit.postToApsalar("Vehicle Selection, Transporter Turbo, Buy");
                PlayerPreferences.SportyTruckLock = false;
                PlayerPreferences.updateCarsPurchased(PlayerPreferences.stringtointConvertor
                       ("transporterturbo"));
                
            }
            if ((amount == UserPrefs.PoliceCarCoins) && (requestStatusProduct == false))
            {
                requestStatusProduct = true;
                StartCoroutine(ItemPurchaseRequest("copcar", UserPrefs.PoliceCarCoins));
                
                PlayerPreferences.coinCount = PlayerPreferences.coinCount -
                                           UserPrefs.PoliceCarCoins;
                //------------------

                
                FlurryAndroid.logEvent("Vehicle Selection, Cop Car, Buy");
                RRSocialNetworkPluginKit.postToApsalar("Vehicle Selection, Cop Car, Buy");
                PlayerPreferences.CopCarLock = false;
                PlayerPreferences.updateCarsPurchased(PlayerPreferences.stringtointConvertor
                       ("copcar"));
            }
            if ((amount == UserPrefs.Formula1Coins) && (requestStatusProduct == false))
            {
                requestStatusProduct = true;
                StartCoroutine(ItemPurchaseRequest("formula1", UserPrefs.Formula1Coins));
                
                PlayerPreferences.coinCount = PlayerPreferences.coinCount -
                                           UserPrefs.Formula1Coins;
                //------------------

                
                FlurryAndroid.logEvent("Vehicle Selection, F1, Buy");
                RRSocialNetworkPluginKit.postToApsalar("Vehicle Selection, F1, Buy");
                PlayerPreferences.Formula1Lock = false;
                PlayerPreferences.updateCarsPurchased(PlayerPreferences.stringtointConvertor
                       ("formula1"));
            }
            if ((amount == UserPrefs.AmericanClassicCoins) && (requestStatusProduct == false))
            {
                requestStatusProduct = true;
                StartCoroutine(ItemPurchaseRequest("americanclassic", UserPrefs.AmericanClassicCoins));
                
                PlayerPreferences.coinCount = PlayerPreferences.coinCount -
                                           UserPrefs.AmericanClassicCoins;
                //------------------

                
                FlurryAndroid.logEvent("Vehicle Selection, American Classic, Buy");
                RRSocialNetworkPluginKit.postToApsalar("Vehicle Selection, American Classic, Buy");
                PlayerPreferences.AmericanClassicLock = false;
                 PlayerPreferences.updateCarsPurchased(PlayerPreferences.stringtointConvertor
                       ("americanclassic"));
            }
               
            // Saves after the checks whether or not anything matched, then closes the dialogue.
            PlayerPreferences.Save();
            amount = 0;
            askDialogue = false;
        }
        GUILayout.FlexibleSpace();
        // Cancel closes the dialogue without touching coins or locks.
        if (GUILayout.Button("", cancelbtn, GUILayout.Width(Screen.width / 8.0f), GUILayout.Height(Screen.height / 12.0f)))
        {
            amount = 0;
            askDialogue = false;
        }
        GUILayout.FlexibleSpace();
        GUILayout.EndHorizontal();
        GUILayout.EndArea();
    }
    //-------------------------------------------
    //---------------- Show Less coins Dialogue-----------------------
    public void lessCoinDialogue()
    {

        // Uses the same frame as the confirmation dialogue, so at most one of the two should be
        // open at a time to avoid overlapping frames.
        GUILayout.BeginArea(new Rect((Screen.width / 4.5f), Screen.height / 10,
        Screen.width / 1.75f, Screen.height / 3.0f),
        bkgImage);
        GUILayout.BeginHorizontal();
        GUILayout.FlexibleSpace();
        // The message is fixed. The dialogue does not show how many coins are missing.
        GUILayout.Label("You do not yet have enough Coins to unlock this item.\n", noteStyleDialogue);
        GUILayout.FlexibleSpace();
        GUILayout.EndHorizontal();


        GUILayout.BeginHorizontal();
        GUILayout.FlexibleSpace();
        // OK only clears tellDialogue. The garage buttons respond again on the next GUI pass.
        if (GUILayout.Button("", okbtn, GUILayout.Width(Screen.width / 8.0f), GUILayout.Height(Screen.height / 12.0f))) { tellDialogue = false; }
        GUILayout.FlexibleSpace();
        GUILayout.EndHorizontal();
        GUILayout.EndArea();
    }

	public void Main () {
	
	}
}
