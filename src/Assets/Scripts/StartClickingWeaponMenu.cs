/*
 * Runs the weapon selection screen: the player previews weapons by id 1 to 8, picks exactly three
 * into the shared WeaponCollection list, and can spend coins to unlock the lockable ids 4, 5 and
 * 6. Start seeds a default three-weapon selection from the saved lock flags. OnGUI then redraws
 * the whole immediate-mode menu every frame, handing the large preview to LargeWeaponList, the
 * chosen cards to SmallWeaponList and any modal prompt to the two dialogue methods. An unlock
 * deducts coins locally and reports to the server through ItemPurchaseRequest. When coins run
 * short, productSuggest starts a store purchase of a coin package; its success callback,
 * purchaseSuccessful, credits the coins, reports them through ProductPurchaseRequest and lets
 * weaponChecker possibly finish an unlock, while requestStatusProduct and requestStatusPackage
 * keep one report of each kind in flight.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Serialization;
using System.IO;
using Boo.Lang.Runtime;
using UnityScript.Lang;

[System.Serializable]
public class StartClickingWeaponMenu : MonoBehaviour
{
	
	public PlayerPreferences playerPreferencesScript;
	
	public GUIStyle weaponDescBars;
	
	public GUIStyle GSheading;
	public GUIStyle GSheading2;
	public GUIStyle GSweaponCounter;
	public GUIStyle GSweaponCounter2;
	public GUIStyle GSweaponSelected;
	public GUIStyle selectbtn;
	public GUIStyle selectbtnlocked;
	public GUIStyle tempselectbtn;
	public GUIStyle morebtn;
	public GUIStyle startbtn;
	public GUIStyle startbtnOff;
	public GUIStyle weaponBkg;
	public GUIStyle deleteButton;
	/// <summary>
	/// Holds the chosen weapon ids as boxed ints, at most three, in pick order. It is static, so it
	/// belongs to the class rather than to this component and outlives it when LoadLevel replaces
	/// the scene. Start rebuilds it from scratch, so each visit to this screen discards the
	/// previous selection.
	/// </summary>
	[System.NonSerialized]
	public static UnityScript.Lang.Array WeaponCollection;
	/// <summary>
	/// True while the previewed weaponCounter is 4, 5 or 6 and that weapon's lock flag is still
	/// set. Start and the More button recompute it and every unlock path clears it; OnGUI uses it
	/// to turn the Select button into a buy button.
	/// </summary>
	public bool weaponLocked;
	public GUIStyle SelectWeaponOn;
	public GUIStyle SelectWeaponOff;
	public GUIStyle buttonStyle;
	/// <summary>
	/// Read by weaponChecker as the id of the weapon to unlock after a coin package is credited;
	/// only the values 4, 5 and 6 have any effect there.
	/// </summary>
	public int clickArea;
	public int WeaponCounter;
	public GUIStyle bkgImageSize;
	public GUIStyle noteStyle;
	public GUIStyle itemBkg;
	public GUIStyle itemSelectedBkg;
	
	public GUIStyle nameStyle;
	/// <summary>
	/// Display names keyed by weapon id through their numeric suffix, so id 1 is weaponName1 and id
	/// 8 is weaponName8; LargeWeaponList and SmallWeaponList both pick them by that same id.
	/// </summary>
	private string weaponName1 = "1911 Pistol";
	private string weaponName2 = "SMG";
	private string weaponName3 = "AK-47";
	private string weaponName4 = "M-16";
	private string weaponName5 = "Minigun";
	private string weaponName6 = ".50 Caliber Rifle";
	
	private string weaponName7 = "Python";
	private string weaponName8 = "M-60";	
	
	public GUIStyle weaponStyle;
	/// <summary>
	/// Large preview images by id. The three locked variants replace ids 4, 5 and 6 while their
	/// lock flag is set, and LargeWeaponList draws them as tappable buy buttons instead of plain
	/// labels.
	/// </summary>
	public Texture weapon1;
	public Texture weapon2;
	public Texture weapon3;
	public Texture weapon4;
	public Texture weapon4locked;
	public Texture weapon5;
	public Texture weapon5locked;
	public Texture weapon6;
	public Texture weapon6locked;
	
	public Texture weapon7;
	
	public Texture weapon8;
	
	public GUIStyle sweaponStyle;
	
	/// <summary>
	/// Small card images for the selection panel, indexed by id minus one: SmallWeaponList reads
	/// sweapon[0] for id 1 through sweapon[7] for id 8, so the array needs eight entries whenever
	/// id 8 can be selected.
	/// </summary>
	public Texture[] sweapon;
	public GUIStyle descStyle;
	/// <summary>
	/// Descriptions keyed by weapon id through their numeric suffix, shown under the name in the
	/// large preview.
	/// </summary>
	private string weaponDesc1 = "Your standard issue gun.";
	private string weaponDesc2 = "Counter-zombie auto pistol.";
	private string weaponDesc3 = "Awesome since 1947.";
	private string weaponDesc4 = "The US's weapon of choice.";
	private string weaponDesc5 = "Not so mini once you fire.";
	private string weaponDesc6 = "Special application rifle.  Kills any zombie with one shot.";
	private string weaponDesc7 = "Experts say: the finest production revolver ever made.";
	private string weaponDesc8 = "Machine gun used by the likes of Rambo and, now, you.";
	
	
	
	public GUIStyle detailsStyle;
	public GUIStyle barsStyle;
	
	/// <summary>
	/// Rating bar textures for the stats block: the plain set marks an unlocked weapon's stats and
	/// the Off set a locked weapon's. At width 480, Start overwrites all eight with the S-suffixed
	/// variants, and the S fields are read only there.
	/// </summary>
	public Texture low;
	public Texture med;
	public Texture high;
	public Texture superhigh;
	public Texture lowOff;
	public Texture medOff;
	public Texture highOff;
	public Texture superhighOff;
	public Texture lowS;
	public Texture medhiS;
	public Texture medlowS;
	public Texture highS;
	public Texture lowOffS;
	public Texture medhiOffS;
	public Texture medlowOffS;
	public Texture highOffS;
	public Texture locked;
	
	public GUIStyle logoStyle;
	public GUIStyle backbtn;
	public GUIStyle previousbtn;
	public GUIStyle nextbtn;
	public GUIStyle lockStyle;
	/// <summary>
	/// Update adds each frame's vertical touch drag to this value; the sum has no bounds.
	/// </summary>
	public Vector2 scrollPosition;
	public GUIStyle scrollstyle;
	
	/// <summary>
	/// Id of the weapon being previewed, from 1 to PlayerPreferences.totalWeapons. The More button
	/// steps it and wraps back to 1, and LargeWeaponList draws blocks only for ids 1 to 8.
	/// </summary>
	public int weaponCounter=1;
	
	/// <summary>
	/// Start picks the small set when Screen.width is exactly 480 and the large set for every other
	/// width.
	/// </summary>
	public Font font1small;
	public Font font2small;
	public Font font3small;
	public Font font4small;
	public Font font5small;
	public Font font6small;
	
	public Font font1large;
	public Font font2large;
	public Font font3large;
	public Font font4large;
	public Font font5large;
	public Font font6large;
	
	public GUIStyle bkgImage;
	public GUIStyle yesbtn;
	public GUIStyle cancelbtn;
	/// <summary>
	/// While askDialogue or tellDialogue is set, OnGUI draws the matching modal and every menu
	/// button ignores clicks; only the dialogue's own buttons clear these flags.
	/// </summary>
	public bool askDialogue;
	/// <summary>
	/// Coin price shown in the confirmation dialogue; confirmationDialogue compares it against the
	/// three unlock prices to decide which weapon to unlock.
	/// </summary>
	public int amount;
	public GUIStyle noteStyleDialogue;
	public bool tellDialogue;
	public GUIStyle okbtn;
	
	/// <summary>
	/// Guards for the two server-report coroutines. Each is set just before its coroutine starts
	/// and cleared once the reply or error is handled, so a second unlock or package report is
	/// refused while one is pending. Start resets both, so a flag left set on an earlier visit
	/// cannot block purchases.
	/// </summary>
	public bool requestStatusProduct=false;
	public bool requestStatusPackage=false;
	public string coinsDeducted = "Coins Deducted";
	/// <summary>
	/// Parameter key under which purchaseSuccessful logs the credited package quantity.
	/// </summary>
	public string coinPackage = "CoinPackage";
	public string flurryString = "Weapon Selection, Buy";
	public string flurryKey = "Arsenal";
	public string unlockItems = "Weapon Selection, Select";
	
	/// <summary>
	/// Event names and key passed to FlurryCalling.flurryLogEvent when a coin package purchase
	/// succeeds or a store purchase fails; the failure text goes in as the value.
	/// </summary>
	public string flurryPurchaseString = "Purchase, Success";
	public string flurryErrorString = "Purchase, Error";
	public string flurryErrorKey = "Error";
	
	public float previousDelta;
	public float scrollVelocity;
	
	
	/// <summary>
	/// Resets per-visit state before the first OnGUI. It clears the report guards and revive flags,
	/// picks the first preview and seeds WeaponCollection. It also starts billing support outside
	/// the Amazon build and scales fonts, bar textures and style offsets to the current screen.
	/// </summary>
	public virtual void Start()
	{
		
		// Every lock and version flag in this class is compared against this constant true, so
		// each comparison reads as "flag is set".
		bool nombre = true;
		
		FlurryAndroid.onPageView();
		
		requestStatusProduct=false;
		requestStatusPackage=false;
		PlayerPreferences.isRevived = false;
		PlayerPreferences.reviveFromTutorial = false;
		
		// With the minigun still locked the screen opens on id 5, its buy offer; otherwise the
		// preview stays at the field's default id 1.
		if (PlayerPreferences.MiniGunLock == nombre)
		{
			weaponCounter=5;	
		}
		
		// Same test the More button repeats. Example: weaponCounter 5 with MiniGunLock true gives
		// true; weaponCounter 1 gives false whatever the flags hold.
		if((weaponCounter==5 && PlayerPreferences.MiniGunLock==nombre)||(weaponCounter==4 && PlayerPreferences.M16NLock==nombre) || (weaponCounter==6 && PlayerPreferences.SniperLock==nombre))
		{
			weaponLocked=true;
		}
		else
		{
			weaponLocked=false;
		}
		
		// A fresh list on every visit; each branch below fills it with exactly three ids.
		WeaponCollection= new UnityScript.Lang.Array();
		
		// Turns off screen dimming from here on; the setting is global, not tied to this scene.
		Screen.sleepTimeout=SleepTimeout.NeverSleep;
		
		// Default selection by lock combination. Each branch pushes three ids, none of them a
		// locked weapon, and the paid build always puts id 8 first. Example: all three locked on
		// the free build gives 3, 2, 1; nothing locked on the paid build gives 8, 5, 6. The
		// two-lock tests must stay ahead of the single-lock ones, or the single-lock tests would
		// catch those cases first.
		if (PlayerPreferences.MiniGunLock == nombre && PlayerPreferences.M16NLock == nombre && PlayerPreferences.SniperLock == nombre)
		{
			if(PlayerPreferences.paidVersion1==nombre)
			{
			  WeaponCollection.push((object)8);
		          WeaponCollection.push((object)3);
			  WeaponCollection.push((object)2);
			}
			else
			{
			  WeaponCollection.push((object)3);
		          WeaponCollection.push((object)2);
			  WeaponCollection.push((object)1);
			}
		}
		else if (PlayerPreferences.MiniGunLock == nombre && PlayerPreferences.M16NLock == nombre)
		{
			if(PlayerPreferences.paidVersion1==nombre)
			{
			  WeaponCollection.push((object)8);
		          WeaponCollection.push((object)6);
		          WeaponCollection.push((object)3);
			}
			else
			{
			  WeaponCollection.push((object)3);
		          WeaponCollection.push((object)6);
		          WeaponCollection.push((object)2);
			}
		}
		else if (PlayerPreferences.MiniGunLock == nombre && PlayerPreferences.SniperLock == nombre)
		{
			if(PlayerPreferences.paidVersion1==nombre)
			{
			  WeaponCollection.push((object)8);
		          WeaponCollection.push((object)4);
		          WeaponCollection.push((object)3);
			}
			else
			{
			  WeaponCollection.push((object)4);
		          WeaponCollection.push((object)3);
		          WeaponCollection.push((object)2);
			}
		}
		else if (PlayerPreferences.M16NLock == nombre && PlayerPreferences.SniperLock == nombre)
		{
			if(PlayerPreferences.paidVersion1==nombre)
			{
			  WeaponCollection.push((object)8);
		          WeaponCollection.push((object)5);
		          WeaponCollection.push((object)3);
			}
			else
			{
			  WeaponCollection.push((object)5);
		          WeaponCollection.push((object)3);
		          WeaponCollection.push((object)2);
			}
		}
		else if (PlayerPreferences.MiniGunLock == nombre)
		{
			if(PlayerPreferences.paidVersion1==nombre)
			{
			  WeaponCollection.push((object)8);
		          WeaponCollection.push((object)4);
		          WeaponCollection.push((object)6);
			}
			else
			{
			  WeaponCollection.push((object)4);
		          WeaponCollection.push((object)6);
			  WeaponCollection.push((object)3);
			}
		}
		else if (PlayerPreferences.M16NLock == nombre)
		{
			if(PlayerPreferences.paidVersion1==nombre)
			{
			  WeaponCollection.push((object)8);
		          WeaponCollection.push((object)5);
		          WeaponCollection.push((object)6);
			}
			else
			{
			  WeaponCollection.push((object)5);
		          WeaponCollection.push((object)6);
			  WeaponCollection.push((object)3);
			}
		}
		else if (PlayerPreferences.SniperLock == nombre)
		{
			if(PlayerPreferences.paidVersion1==nombre)
			{
			  WeaponCollection.push((object)8);
		          WeaponCollection.push((object)5);
		          WeaponCollection.push((object)4);
			}
			else
			{
			  WeaponCollection.push((object)5);
		          WeaponCollection.push((object)4);
			  WeaponCollection.push((object)3);
			}
		}
		else
		{
			if(PlayerPreferences.paidVersion1==nombre)
			{
			  WeaponCollection.push((object)8);
		          WeaponCollection.push((object)5);
		          WeaponCollection.push((object)6);
			}
			else
			{
			  WeaponCollection.push((object)5);
		          WeaponCollection.push((object)6);
			  WeaponCollection.push((object)4);
			}
		}
		
		// Billing support is started only outside the Amazon build; the Amazon build goes through
		// the AmazonIAP calls in productSuggest instead.
		if(!PlayerPreferences.isAmazon)
		RRInappBillingPluginKit.InitInAppBillingSupport();
		
		// Exact match on 480 pixels: only that width gets the small fonts and the S bar textures,
		// and any other width, larger or smaller, gets the large fonts and keeps the inspector
		// textures.
		if(Screen.width == 480)
		{
			GSheading.font = font1small;
			GSheading2.font = font2small;
			GSweaponCounter.font = font2small;
			GSweaponSelected.font = font3small;
			noteStyle.font = font2small;
			noteStyleDialogue.font = font6small;
			
			
			nameStyle.font = font4small;
			descStyle.font = font2small;
			detailsStyle.font = font5small;
			
			low= lowS;
			med = medlowS;
			high = medhiS;
			superhigh = highS;
			lowOff = lowOffS;
			medOff = medlowOffS;
			highOff = medhiOffS;
			superhighOff = highOffS;
		}
		else
		{
			GSheading.font = font1large;
			GSheading2.font = font2large;
			GSweaponCounter.font = font2large;
			GSweaponSelected.font = font3large;
			noteStyle.font = font2large;
			noteStyleDialogue.font = font6large;
			
			
			nameStyle.font = font4large;
			descStyle.font = font2large;
			detailsStyle.font = font5large;
		}
		// Offsets scale with the screen and use integer division, which truncates: on an 800 by
		// 480 screen the heading margin becomes 800/40 = 20 left and 480/32 = 15 top.
		GSheading.margin.left = Screen.width / 40; 
		GSheading.margin.top = Screen.height / 32;
		
		// A decimal divisor forces floating-point division before the cast truncates: 800/53.33 is
		// about 15.0, giving 15, and 480/53.33 gives 9.
		GSheading2.margin.left = (int) (Screen.width / 53.33);
		
		GSweaponCounter.margin.left = Screen.width / 8;
		GSweaponCounter2.margin.top = (int) (Screen.width / 53.33);
		
		// Negative top padding pulls the selected-weapon label upward; 800/36.36 is about 22.0, so
		// padding.top becomes -22.
		GSweaponSelected.padding.top = (int) (-1 * (Screen.width / 36.36));
		GSweaponSelected.margin.left = Screen.width / 40;
		
		selectbtn.margin.left = (int) (Screen.width / 53.33);
		selectbtnlocked.margin.left = (int) (Screen.width / 53.33);
		morebtn.margin.left = (int) (Screen.width / 5.33);
		
		deleteButton.margin.left = Screen.width / 50;
		deleteButton.margin.top = Screen.height / 48;
		
		weaponStyle.margin.left = (int) (Screen.width / 26.67);
		sweaponStyle.margin.left = (int) (Screen.width / 22.86);
		
		barsStyle.padding.top = Screen.width / 160;
		detailsStyle.padding.top = Screen.width / 400;
		// GUIStyle is a reference type, so tempselectbtn becomes the same object as selectbtn, not
		// a copy, and a later change through either name shows in both.
		tempselectbtn = selectbtn;
		
		// Dialogue spacing scales with height: on a 480-pixel-high screen the note drops 50 pixels
		// and the Yes and Cancel buttons 15.
		noteStyleDialogue.margin.top = (int)(Screen.height / 9.6);
		yesbtn.margin.top = Screen.height / 32;
		cancelbtn.margin.top = Screen.height / 32;
		
			
	}
	
	/// <summary>
	/// Opens an analytics session when the app regains focus and closes it when focus is lost. The
	/// key is chosen by priority: the test flag first, then the non-Amazon build by paid or free,
	/// then the Amazon build by paid or free. Only the non-Amazon branch also enables the
	/// app-circle feature. isHomePressed is set true on regaining focus and false on losing it.
	/// </summary>
	public virtual void OnApplicationFocus (bool focus)
	{
		bool nombre = true;
		if (focus)
		{
			FlurryAndroid.setContinueSessionMillis(PlayerPreferences.flurryTimeOut);
			
			if(PlayerPreferences.isFlurryTest == nombre)
			{
				FlurryAndroid.onStartSession("FLURRY_TEST_API_KEY");
			}
			else if(!PlayerPreferences.isAmazon)
			{
				if(PlayerPreferences.paidVersion1 == nombre)
				{
					FlurryAndroid.enableAppCircle("FLURRY_APPCIRCLE_KEY_PAID");
					FlurryAndroid.onStartSession("FLURRY_API_KEY_PAID");
				}
				else
				{
					FlurryAndroid.enableAppCircle("FLURRY_APPCIRCLE_KEY_FREE");
					FlurryAndroid.onStartSession("FLURRY_API_KEY_FREE");
				}

			}
			else
			{
				if(PlayerPreferences.paidVersion1 == nombre)
				{
					FlurryAndroid.onStartSession("FLURRY_AMAZON_API_KEY_PAID");
				}
				else
				{
					FlurryAndroid.onStartSession("FLURRY_AMAZON_API_KEY_FREE");
				}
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
	
	/// <summary>
	/// Subscribes nine handlers to the billing callbacks, which are static events; a static event
	/// holds a reference to this component until the handler is removed again.
	/// </summary>
	public virtual void OnEnable()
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
	
	/// <summary>
	/// Must mirror OnEnable one for one. A handler added there but not removed here would keep
	/// firing on this component after it is disabled, and enabling again would add it a second
	/// time, so it would run twice per event.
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
	
	/// <summary>
	/// Store success callback for both builds. It maps the product id to a coin package, credits
	/// the coins locally, reports the package to the server, lets weaponChecker possibly complete
	/// an unlock, and saves. An id that matches none of the six suffixes changes nothing.
	/// </summary>
	public virtual void purchaseSuccessful(string productIdentifier)
	{
		string orderID = string.Empty;
		// Outside the Amazon build the callback string carries "productId,orderId" and is split on
		// the comma so the order id can go into the server report; a string without a comma throws
		// at splitData[1]. Amazon SKUs arrive bare and leave orderID empty.
		if(!PlayerPreferences.isAmazon)
		{
			string _productIdentifier=productIdentifier;
			// Indexing the one-character string yields the char ',' that Split takes.
			var splitData = _productIdentifier.Split(","[0]);
			orderID = splitData[1];
			productIdentifier = splitData[0];
		}
			
		// Ids are packageName plus a suffix; for example packageName + "3" credits pkg3qty. Suffix
		// "22" credits the same pkg2qty as "2", and productSuggest requests "22" on the paid
		// Amazon build.
		if(productIdentifier == RuntimeServices.op_Addition(PlayerPreferences.packageName, "1"))
		{
			// The credit stays even if the report fails; in that case ProductPurchaseRequest
			// queues the package in the pending request. If a package report is already pending,
			// this credit is applied locally and no second report starts.
			PlayerPreferences.coinCount += UserPrefs.pkg1qty;
			if(!requestStatusPackage)
			{
				requestStatusPackage = true;
				StartCoroutine_Auto(ProductPurchaseRequest(productIdentifier, orderID, UserPrefs.pkg1qty));
			}
			FlurryCalling.flurryLogEvent(flurryPurchaseString, coinPackage, UserPrefs.pkg1qty.ToString());
			// weaponChecker runs after the credit, so an unlock it completes spends the coins just
			// added; Save follows because weaponChecker does not save on its own.
			weaponChecker();
			PlayerPreferences.Save();
		}
		else if(productIdentifier == RuntimeServices.op_Addition(PlayerPreferences.packageName, "2"))
		{
			PlayerPreferences.coinCount += UserPrefs.pkg2qty;
			if(!requestStatusPackage)
			{
				requestStatusPackage = true;
				StartCoroutine_Auto(ProductPurchaseRequest(productIdentifier, orderID, UserPrefs.pkg2qty));
			}
			FlurryCalling.flurryLogEvent(flurryPurchaseString, coinPackage, UserPrefs.pkg2qty.ToString());
			weaponChecker();
			PlayerPreferences.Save();
		}
		else if(productIdentifier == RuntimeServices.op_Addition(PlayerPreferences.packageName, "22"))
		{
			PlayerPreferences.coinCount += UserPrefs.pkg2qty;
			if(!requestStatusPackage)
			{
				requestStatusPackage = true;
				StartCoroutine_Auto(ProductPurchaseRequest(productIdentifier, orderID, UserPrefs.pkg2qty));
			}
			FlurryCalling.flurryLogEvent(flurryPurchaseString, coinPackage, UserPrefs.pkg2qty.ToString());
			weaponChecker();
			PlayerPreferences.Save();
		}
		else if(productIdentifier == RuntimeServices.op_Addition(PlayerPreferences.packageName, "3"))
		{
			PlayerPreferences.coinCount += UserPrefs.pkg3qty;
			if(!requestStatusPackage)
			{
				requestStatusPackage = true;
				StartCoroutine_Auto(ProductPurchaseRequest(productIdentifier, orderID, UserPrefs.pkg3qty));
			}
			FlurryCalling.flurryLogEvent(flurryPurchaseString, coinPackage, UserPrefs.pkg3qty.ToString());
			weaponChecker();
			PlayerPreferences.Save();
		}
		else if(productIdentifier == RuntimeServices.op_Addition(PlayerPreferences.packageName, "4"))
		{
			PlayerPreferences.coinCount += UserPrefs.pkg4qty;
			if(!requestStatusPackage)
			{
				requestStatusPackage = true;
				StartCoroutine_Auto(ProductPurchaseRequest(productIdentifier, orderID, UserPrefs.pkg4qty));
			}
			FlurryCalling.flurryLogEvent(flurryPurchaseString, coinPackage, UserPrefs.pkg4qty.ToString());
			weaponChecker();
			PlayerPreferences.Save();
		}
		else if(productIdentifier == RuntimeServices.op_Addition(PlayerPreferences.packageName, "5"))
		{
			PlayerPreferences.coinCount += UserPrefs.pkg5qty;
			if(!requestStatusPackage)
			{
				requestStatusPackage = true;
				StartCoroutine_Auto(ProductPurchaseRequest(productIdentifier, orderID, UserPrefs.pkg5qty));
			}
			FlurryCalling.flurryLogEvent(flurryPurchaseString, coinPackage, UserPrefs.pkg5qty.ToString());
			weaponChecker();
			PlayerPreferences.Save();
		}
		
		
	}
	
	/// <summary>
	/// Failure callbacks only log the error text; no coin or lock state changes.
	/// </summary>
	public virtual void purchaseFailed(string error)
	{
		FlurryCalling.flurryLogEvent(flurryErrorString, flurryErrorKey, error);
	}
	
	public virtual void purchaseCancelled(string error)
	{
		
	}
	
	public virtual void itemDataRequestFailedEvent() 
	{

	}
	
	public virtual void purchaseFailedEvent( string reason ) 
	{
		FlurryCalling.flurryLogEvent(flurryErrorString, flurryErrorKey, reason);
	}
	
	/// <summary>
	/// Amazon receipts go through the same handler; because isAmazon is set, the sku is used as it
	/// is, without the comma split.
	/// </summary>
	public virtual void purchaseSuccessfulEvent(AmazonReceipt receipt) 
	{
		purchaseSuccessful(receipt.sku);
	}
	
	public virtual void purchaseUpdatesRequestFailedEvent() 
	{

	}
	
	public virtual void onSdkAvailableEvent( bool isTestMode )
	{

	}
	
	public virtual void onGetUserIdResponseEvent( string userId ) 
	{

	}
	
	/// <summary>
	/// Rebuilds the whole menu every frame in immediate mode: a back logo, the left panel with the
	/// large preview and the More and Select buttons, the right panel with the chosen cards and the
	/// Start button, and last any open dialogue. Begin and End calls must stay paired in exactly
	/// this nesting, or Unity reports a layout error.
	/// </summary>
	public virtual void OnGUI()
	{
		bool nombre = true;
		
		// The Android back key arrives as Escape; it saves and returns to the main menu even while
		// a dialogue is open.
		if(Input.GetKeyDown (KeyCode.Escape))
		{
			FlurryAndroid.logEvent("Weapon Selection, Back");
			RRSocialNetworkPluginKit.postToApsalar("Weapon Selection, Back");
			PlayerPreferences.Save ();
			Application.LoadLevel ("MainMenu");
		}
		
		// The outer area covers the whole screen; each nested BeginArea Rect is measured from its
		// enclosing area's corner, not from the screen's.
		GUILayout.BeginArea(new Rect(0,0,Screen.width,Screen.height),bkgImageSize);
		GUILayout.BeginVertical(GUIStyle.none, GUILayout.Width(Screen.width / 4f), GUILayout.Height(Screen.height));
		
		// Logo at the top right: x is the width minus a quarter and a sixteenth of it, so an
		// 800-wide screen gives 800 - (200 + 50) = 550.
		GUILayout.BeginArea(new Rect(Screen.width - ((Screen.width / 4f) + (Screen.width / 4f / 4f)), Screen.height / 25, Screen.width / 5f, Screen.height / 5f));
		// GUILayout.Button is evaluated first, so the button is always drawn; the dialogue flags
		// only stop the click from acting.
		if (GUILayout.Button ("", logoStyle, GUILayout.Width(Screen.width / 5f), GUILayout.Height(Screen.height / 5f))  && !askDialogue && !tellDialogue) 
		{
			FlurryAndroid.logEvent("Weapon Selection, Back");
			RRSocialNetworkPluginKit.postToApsalar("Weapon Selection, Back");
			PlayerPreferences.Save ();
			Application.LoadLevel ("MainMenu");
		}
		GUILayout.EndArea();
		
		GUILayout.BeginArea(new Rect((Screen.width / 80), Screen.height / 4.5f , Screen.width / 1.7f, Screen.height / 1.37f), itemBkg);
		GUILayout.Label ("ARSENAL", GSheading);
		GUILayout.BeginHorizontal ();
		GUILayout.Label ("Select your weapons below (choose 3)", GSheading2);
		// Shows the preview position against the total; for example (5/8) while the minigun is
		// previewed and totalWeapons is 8.
		GUILayout.Label ("(" + weaponCounter + "/" + PlayerPreferences.totalWeapons + ")", GSweaponCounter);
		GUILayout.EndHorizontal();
		LargeWeaponList();
		
		GUILayout.EndArea();
		
		GUILayout.BeginArea(new Rect(Screen.width / 22.86f, Screen.height / 1.2f, Screen.width / 7.34f, Screen.height / 10.91f));
		// Steps the preview forward and wraps after the last id: with totalWeapons 8, 7 becomes 8
		// and 8 becomes 1. weaponLocked is recomputed at once, so the Select button below matches
		// the new id in this same frame.
		if (GUILayout.Button ("", morebtn, GUILayout.Width(Screen.width / 7.34f), GUILayout.Height(Screen.height / 10.91f))  && !askDialogue && !tellDialogue) 
		{
			if (weaponCounter < PlayerPreferences.totalWeapons)
				weaponCounter++;
			else
				weaponCounter = 1;
			if((weaponCounter == 5 && PlayerPreferences.MiniGunLock == nombre) || (weaponCounter == 4 && PlayerPreferences.M16NLock == nombre) || (weaponCounter == 6 && PlayerPreferences.SniperLock == nombre))
			{
				weaponLocked=true;
			}
			else
			{
				weaponLocked=false;
			}
		}
		GUILayout.EndArea();
		
		GUILayout.BeginArea(new Rect(Screen.width / 2.11f, Screen.height / 1.18f, Screen.width / 9.88f, Screen.height / 15.48f));
		// Select button states in priority order: an id already chosen gets the disabled style; a
		// full list blocks ids 1 to 3; a locked 4, 5 or 6 turns the button into a buy; anything
		// else adds the id.
		if (CheckDublicateWeapon(weaponCounter))
		{
			if (GUILayout.Button ("", selectbtnlocked, GUILayout.Width(Screen.width / 9.76f), GUILayout.Height(Screen.height / 15.48f))  && !askDialogue && !tellDialogue) 
			{
				
			}
		}
		else if (WeaponCollection.length == 3 && weaponCounter<4)
		{
			if (GUILayout.Button ("", selectbtnlocked, GUILayout.Width(Screen.width / 9.76f), GUILayout.Height(Screen.height / 15.48f))  && !askDialogue && !tellDialogue) 
			{
				
			}
		}
		else if (weaponLocked)
		{
			// Buy flow for the locked preview. With enough coins it reports the unlock, deducts
			// the price locally, clears the lock, records the purchase and saves. With too few it
			// asks productSuggest to buy a coin package sized to the shortfall. While
			// requestStatusProduct is set, a tap with enough coins does nothing.
			if (GUILayout.Button ("", selectbtn, GUILayout.Width(Screen.width / 9.76f), GUILayout.Height(Screen.height / 15.48f))  && !askDialogue && !tellDialogue) 
			{
				// Example: with M16Coins 500, a coinCount of 600 unlocks and leaves 100; a
				// coinCount of 300 leaves a shortfall of 200 and takes no coins.
				if(weaponCounter == 4 && PlayerPreferences.M16NLock == nombre)
				{
					FlurryAndroid.logEvent("Weapon Selection, M-16, Tap");
					RRSocialNetworkPluginKit.postToApsalar("Weapon Selection, M-16, Tap");
					if(UserPrefs.M16Coins <= PlayerPreferences.coinCount)
					{
						if(!requestStatusProduct)
						{
							requestStatusProduct = true;
							// The coroutine posts the price, not the new balance; when its reply
							// arrives it may overwrite coinCount with the server's total.
							StartCoroutine_Auto(ItemPurchaseRequest("m16", UserPrefs.M16Coins));
							PlayerPreferences.coinCount -= UserPrefs.M16Coins;
							FlurryAndroid.logEvent("Weapon Selection, M-16, Buy");
							RRSocialNetworkPluginKit.postToApsalar("Weapon Selection, M-16, Buy");
							PlayerPreferences.M16NLock = false;
							weaponLocked=false;
							PlayerPreferences.updateWeaponsPurchased(PlayerPreferences.stringtointConvertor("m16"));
							PlayerPreferences.Save ();
						}
					}
					else
					{	
						productSuggest(UserPrefs.M16Coins,PlayerPreferences.coinCount);
					}
				}
				if(weaponCounter == 5 && PlayerPreferences.MiniGunLock == nombre)
				{
					FlurryAndroid.logEvent("Weapon Selection, Minigun, Tap");
					RRSocialNetworkPluginKit.postToApsalar("Weapon Selection, Minigun, Tap");
					if(UserPrefs.MiniGunCoins <= PlayerPreferences.coinCount)
					{
						if(!requestStatusProduct)
						{
							requestStatusProduct = true;
							StartCoroutine_Auto(ItemPurchaseRequest("minigun", UserPrefs.MiniGunCoins));
							PlayerPreferences.coinCount -= UserPrefs.MiniGunCoins;
							FlurryAndroid.logEvent("Weapon Selection, Minigun, Buy");
							RRSocialNetworkPluginKit.postToApsalar("Weapon Selection, Minigun, Buy");
							PlayerPreferences.MiniGunLock = false;
							weaponLocked=false;
							PlayerPreferences.updateWeaponsPurchased(PlayerPreferences.stringtointConvertor("minigun"));
							PlayerPreferences.Save ();
						}
					}
					else
					{
						productSuggest(UserPrefs.MiniGunCoins,PlayerPreferences.coinCount);
					}
				}
				if(weaponCounter == 6 && PlayerPreferences.SniperLock == nombre)
				{
					FlurryAndroid.logEvent("Weapon Selection, .50 Caliber Rifle, Tap");
					RRSocialNetworkPluginKit.postToApsalar("Weapon Selection, .50 Caliber Rifle, Tap");
					if(UserPrefs.SniperCoins <= PlayerPreferences.coinCount)
					{
						if(!requestStatusProduct)
						{
							requestStatusProduct = true;
							StartCoroutine_Auto(ItemPurchaseRequest("sniper", UserPrefs.SniperCoins));
							PlayerPreferences.coinCount -= UserPrefs.SniperCoins;
							FlurryAndroid.logEvent("Weapon Selection, .50 Caliber Rifle, Buy");
							RRSocialNetworkPluginKit.postToApsalar("Weapon Selection, .50 Caliber Rifle, Buy");
							PlayerPreferences.SniperLock = false;
							weaponLocked=false;
							PlayerPreferences.updateWeaponsPurchased(PlayerPreferences.stringtointConvertor("sniper"));
							PlayerPreferences.Save ();
						}
					}
					else
					{
						productSuggest(UserPrefs.SniperCoins,PlayerPreferences.coinCount);
					}
				}
			}
		}
		else
		{
			// The guard re-checks length and duplicates because this branch is also reached with a
			// full list when the preview is 4 or higher; the click then does nothing.
			if (GUILayout.Button ("", selectbtn) && !askDialogue && !tellDialogue && WeaponCollection.length < 3 && !CheckDublicateWeapon(weaponCounter)) 
			{
				// weaponCounter is boxed into the list as an int, matching the ints Start pushes,
				// so the equality test in CheckDublicateWeapon finds it.
				WeaponCollection.push(weaponCounter);
			}
		}
		GUILayout.EndArea();
		
		GUILayout.BeginArea (new Rect (Screen.width / 1.6f, Screen.height / 4.5f , Screen.width / 2.85f, Screen.height / 1.37f),itemSelectedBkg);
		GUILayout.BeginHorizontal();
		GUILayout.Label("SELECTION", GSheading);
		GUILayout.Label("(" + WeaponCollection.length + " selected)", GSweaponCounter2);
		GUILayout.EndHorizontal();
		GUILayout.BeginHorizontal();
		GUILayout.Label("You have chosen the arsenal below", GSheading2);
		GUILayout.EndHorizontal();
		SmallWeaponList();
		
		GUILayout.BeginArea(new Rect(Screen.width / 40, (Screen.height / 1.66f), Screen.width / 3.07f, Screen.height / 6.58f));
		// Start stays in its off style until exactly three ids are chosen. Only then does a click
		// save, request content named "start" and load LoadingScene, with WeaponCollection still
		// holding the choice.
		if (WeaponCollection.length<3)
		{
			if (GUILayout.Button ("", startbtnOff, GUILayout.Width(Screen.width / 4.97f), GUILayout.Height(Screen.height / 9.41f)) && !askDialogue && !tellDialogue) 
			{
			}
		}
		else
		{
			if (GUILayout.Button ("", startbtn, GUILayout.Width(Screen.width / 4.97f), GUILayout.Height(Screen.height / 9.41f)) && !askDialogue && !tellDialogue && WeaponCollection.length==3) 
			{
				FlurryAndroid.logEvent("Weapon Selection, Start");
				RRSocialNetworkPluginKit.postToApsalar("Weapon Selection, Start");
				PlayerPreferences.Save ();
				PlayHaven.PlayHavenManager.instance.ContentRequest("start");
				Application.LoadLevel("LoadingScene");
			}
		}
		GUILayout.EndArea();
		
		GUILayout.EndArea();
		GUILayout.EndVertical();
		
		
		GUILayout.EndArea();
		
		//CHECKER
		if(askDialogue)
		{
			// Drawn after the menu, so the dialogue renders over it.
			confirmationDialogue(amount);
			
		}
		if(tellDialogue)
		{
			lessCoinDialogue();
		}
		
	}
	
	/// <summary>
	/// Linear scan of the list. RuntimeServices.EqualityOperator compares the boxed entry with the
	/// int by value, whereas a plain == between object and int would compare references and never
	/// match.
	/// </summary>
	public virtual bool CheckDublicateWeapon(int weaponCounter)
	{
		for(int i=0; i < WeaponCollection.length; i++)
		{
	   		if(RuntimeServices.EqualityOperator(WeaponCollection[i], weaponCounter))
				return true;
		}
   		return false;
	}//end of bool from dublicate
		
	/// <summary>
	/// Returns the first position holding the id, or 0 when it is absent, so 0 alone cannot tell
	/// "first entry" from "not found"; call CheckDublicateWeapon first when that difference
	/// matters.
	/// </summary>
	public virtual int GetWeaponIndex(int weaponCounter)
	{
		for(int i=0; i < WeaponCollection.length; i++)
		{
			if(RuntimeServices.EqualityOperator(WeaponCollection[i], weaponCounter))
				return i;
		}
		return 0;
	}//end of int from weapon index
		
	/// <summary>
	/// Draws the preview for weaponCounter: name, description, image and a three-row stats block of
	/// Fire Rate, Damage and Capacity bars. Ids without a block, including anything above 8, draw
	/// nothing. For the lockable ids 4, 5 and 6 the image is a buy button and the bars use Off
	/// textures until the weapon is unlocked.
	/// </summary>
	public virtual void LargeWeaponList()
	{
		bool nombre = true;
		if(weaponCounter == 1)//1911
		{
			
				GUILayout.Label (weaponName1, nameStyle); //Name
				GUILayout.Label (weaponDesc1, descStyle); //Description
				GUILayout.Label (weapon1,weaponStyle);//texture image
				// The stats block is an area at fixed fractions of the screen, measured from the
				// left panel's corner; an 800 by 480 screen places it at about x 30, y 232.
				GUILayout.BeginArea(new Rect (Screen.width / 26.67f, Screen.height / 2.07f, Screen.width / 2.67f, Screen.height / 1.6f),weaponDescBars);
				GUILayout.BeginHorizontal();
				GUILayout.BeginVertical();
				
			
			
				GUILayout.BeginHorizontal();
				GUILayout.Label ("Fire Rate\t" , detailsStyle);
				GUILayout.Label(low, barsStyle);
				GUILayout.EndHorizontal();
				GUILayout.BeginHorizontal();
				// The second tab after Damage is dropped only at width 480, the same width that
				// gets the small fonts in Start.
				if(Screen.width == 480)
				{
					GUILayout.Label ("Damage\t"  , detailsStyle);
				}
				else
				{
					GUILayout.Label ("Damage\t\t"  , detailsStyle);
				}
				GUILayout.Label(low, barsStyle);
				GUILayout.EndHorizontal();
				GUILayout.BeginHorizontal();
				GUILayout.Label ("Capacity\t"  , detailsStyle);
				GUILayout.Label(med, barsStyle);
				GUILayout.EndHorizontal();

				GUILayout.EndVertical();
				GUILayout.EndHorizontal();
				GUILayout.EndArea();
				
			
		}
		if(weaponCounter == 2)//smg
		{
				GUILayout.Label (weaponName2, nameStyle); //Name
				GUILayout.Label (weaponDesc2, descStyle); //Description
				GUILayout.Label (weapon2,weaponStyle);//texture image
				GUILayout.BeginArea(new Rect (Screen.width / 26.67f, Screen.height / 2.07f, Screen.width / 2.67f, Screen.height / 1.6f),weaponDescBars);
				GUILayout.BeginHorizontal();
				GUILayout.BeginVertical();
				
				
				GUILayout.BeginHorizontal();
				GUILayout.Label ("Fire Rate\t"  , detailsStyle);
				GUILayout.Label(high, barsStyle);
				GUILayout.EndHorizontal();
				GUILayout.BeginHorizontal();
				if(Screen.width == 480)
				{
					GUILayout.Label ("Damage\t"  , detailsStyle);
				}
				else
				{
					GUILayout.Label ("Damage\t\t"  , detailsStyle);
				}
				GUILayout.Label(low, barsStyle);
				GUILayout.EndHorizontal();
				GUILayout.BeginHorizontal();
				GUILayout.Label ("Capacity\t"  , detailsStyle);
				GUILayout.Label(high, barsStyle);
				GUILayout.EndHorizontal();

				GUILayout.EndVertical();
				GUILayout.EndHorizontal();
				GUILayout.EndArea();
			
		}
		if(weaponCounter == 3)//ak
		{
				GUILayout.Label (weaponName3, nameStyle); //Name
				GUILayout.Label (weaponDesc3, descStyle); //Description
				GUILayout.Label (weapon3,weaponStyle);//texture image
				GUILayout.BeginArea(new Rect (Screen.width / 26.67f, Screen.height / 2.07f, Screen.width / 2.67f, Screen.height / 1.6f),weaponDescBars);
				GUILayout.BeginHorizontal();
				GUILayout.BeginVertical();
				
			
				
				GUILayout.BeginHorizontal();
				GUILayout.Label ("Fire Rate\t"  , detailsStyle);
				GUILayout.Label(med, barsStyle);
				GUILayout.EndHorizontal();
				GUILayout.BeginHorizontal();
				if(Screen.width == 480)
				{
					GUILayout.Label ("Damage\t"  , detailsStyle);
				}
				else
				{
					GUILayout.Label ("Damage\t\t"  , detailsStyle);
				}
				GUILayout.Label(med, barsStyle);
				GUILayout.EndHorizontal();
				GUILayout.BeginHorizontal();
				GUILayout.Label ("Capacity\t"  , detailsStyle);
				GUILayout.Label(low, barsStyle);
				GUILayout.EndHorizontal();
			
				GUILayout.EndVertical();
				GUILayout.EndHorizontal();
				GUILayout.EndArea();

		}
		
		if(weaponCounter == 4)//m16
		{
				GUILayout.Label (weaponName4, nameStyle); //Name
				GUILayout.Label (weaponDesc4, descStyle); //Description
				// Tapping the locked image buys the M-16 by the same steps as the Select button's
				// buy flow, under the same requestStatusProduct guard.
				if( PlayerPreferences.M16NLock == nombre)
				{
					if(GUILayout.Button (weapon4locked, weaponStyle)  && !askDialogue && !tellDialogue ) 
					{
						if(UserPrefs.M16Coins <= PlayerPreferences.coinCount)
						{
							if(!requestStatusProduct)
							{
								requestStatusProduct = true;
								StartCoroutine_Auto(ItemPurchaseRequest("m16", UserPrefs.M16Coins));
								PlayerPreferences.coinCount -= UserPrefs.M16Coins;
								FlurryAndroid.logEvent("Weapon Selection, M-16, Buy");
								RRSocialNetworkPluginKit.postToApsalar("Weapon Selection, M-16, Buy");
								PlayerPreferences.M16NLock = false;
								weaponLocked=false;
								PlayerPreferences.updateWeaponsPurchased(PlayerPreferences.stringtointConvertor("m16"));
								PlayerPreferences.Save ();
							}
						}
						else
						{	
							productSuggest(UserPrefs.M16Coins,PlayerPreferences.coinCount);
						}
					}
				}
				else
				{
					GUILayout.Label (weapon4,weaponStyle);//texture image
				}
				GUILayout.BeginArea(new Rect (Screen.width / 26.67f, Screen.height / 2.07f, Screen.width / 2.67f, Screen.height / 1.6f),weaponDescBars);
				GUILayout.BeginHorizontal();
				GUILayout.BeginVertical();
				
				
				GUILayout.BeginHorizontal();
				GUILayout.Label ("Fire Rate\t"  , detailsStyle);
				// Each bar uses its Off texture while M16NLock is set and switches to the plain
				// one once the weapon is unlocked.
				if( PlayerPreferences.M16NLock == nombre)
				{
					GUILayout.Label(medOff, barsStyle);
				}
				else
				{
					GUILayout.Label(med, barsStyle);
				}
				GUILayout.EndHorizontal();
				GUILayout.BeginHorizontal();
				if(Screen.width == 480)
				{
					GUILayout.Label ("Damage\t"  , detailsStyle);
				}
				else
				{
					GUILayout.Label ("Damage\t\t"  , detailsStyle);
				}
				if( PlayerPreferences.M16NLock == nombre)
				{
					GUILayout.Label(medOff, barsStyle);
				}
				else
				{
					GUILayout.Label(med, barsStyle);
				}
				GUILayout.EndHorizontal();
				GUILayout.BeginHorizontal();
				GUILayout.Label ("Capacity\t"  , detailsStyle);
				if( PlayerPreferences.M16NLock == nombre)
				{
					GUILayout.Label(lowOff, barsStyle);
				}
				else
				{
					GUILayout.Label(low, barsStyle);
				}
				GUILayout.EndHorizontal();
			
				GUILayout.EndVertical();
				GUILayout.EndHorizontal();
				GUILayout.EndArea();
		}
		
		if(weaponCounter == 5)//minigun
		{
				GUILayout.Label (weaponName5, nameStyle); //Name
				GUILayout.Label (weaponDesc5, descStyle); //Description
				// Tapping the locked image buys the minigun by the same steps as the Select
				// button's buy flow; its Fire Rate and Capacity bars use the superhigh textures.
				if( PlayerPreferences.MiniGunLock == nombre)
				{
					if(GUILayout.Button (weapon5locked, weaponStyle)  && !askDialogue && !tellDialogue  ) 
					{
						if(UserPrefs.MiniGunCoins <= PlayerPreferences.coinCount)
						{
							if(!requestStatusProduct)
							{
								requestStatusProduct = true;
								StartCoroutine_Auto(ItemPurchaseRequest("minigun", UserPrefs.MiniGunCoins));
								PlayerPreferences.coinCount -= UserPrefs.MiniGunCoins;
								FlurryAndroid.logEvent("Weapon Selection, Minigun, Buy");
								RRSocialNetworkPluginKit.postToApsalar("Weapon Selection, Minigun, Buy");
								PlayerPreferences.MiniGunLock = false;
								weaponLocked=false;
								PlayerPreferences.updateWeaponsPurchased(PlayerPreferences.stringtointConvertor("minigun"));
								PlayerPreferences.Save ();
							}
						}
						else
						{
							productSuggest(UserPrefs.MiniGunCoins,PlayerPreferences.coinCount);
						}
					}
				}
				else
				{
					GUILayout.Label (weapon5,weaponStyle);//texture image
				}
				GUILayout.BeginArea(new Rect (Screen.width / 26.67f, Screen.height / 2.07f, Screen.width / 2.67f, Screen.height / 1.6f),weaponDescBars);
				GUILayout.BeginHorizontal();
				GUILayout.BeginVertical();
				
				GUILayout.BeginHorizontal();
				GUILayout.Label ("Fire Rate\t"  , detailsStyle);
				if( PlayerPreferences.MiniGunLock == nombre)
				{
					GUILayout.Label(superhighOff, barsStyle);
				}
				else
				{
					GUILayout.Label(superhigh, barsStyle);
				}
				GUILayout.EndHorizontal();
				GUILayout.BeginHorizontal();
				if(Screen.width == 480)
				{
					GUILayout.Label ("Damage\t"  , detailsStyle);
				}
				else
				{
					GUILayout.Label ("Damage\t\t"  , detailsStyle);
				}
				if( PlayerPreferences.MiniGunLock == nombre)
				{
					GUILayout.Label(medOff, barsStyle);
				}
				else
				{
					GUILayout.Label(med, barsStyle);
				}
				GUILayout.EndHorizontal();
				GUILayout.BeginHorizontal();
				GUILayout.Label ("Capacity\t"  , detailsStyle);
				if( PlayerPreferences.MiniGunLock == nombre)
				{
					GUILayout.Label(superhighOff, barsStyle);
				}
				else
				{
					GUILayout.Label(superhigh, barsStyle);
				}
				GUILayout.EndHorizontal();

				GUILayout.EndVertical();
				GUILayout.EndHorizontal();
				GUILayout.EndArea();

		}
		if(weaponCounter == 6)//.50 Caliber Rifle
		{
				GUILayout.Label (weaponName6, nameStyle); //Name
				GUILayout.Label (weaponDesc6, descStyle); //Description
				// Tapping the locked image buys the rifle by the same steps as the Select button's
				// buy flow; its Damage bar uses superhigh and its other two bars low.
				if( PlayerPreferences.SniperLock == nombre)
				{
					if(GUILayout.Button (weapon6locked, weaponStyle)  && !askDialogue && !tellDialogue   ) 
					{
						if(UserPrefs.SniperCoins <= PlayerPreferences.coinCount)
						{
							if(!requestStatusProduct)
							{
								requestStatusProduct = true;
								StartCoroutine_Auto(ItemPurchaseRequest("sniper", UserPrefs.SniperCoins));
								PlayerPreferences.coinCount -= UserPrefs.SniperCoins;
								FlurryAndroid.logEvent("Weapon Selection, .50 Caliber Rifle, Buy");
								RRSocialNetworkPluginKit.postToApsalar("Weapon Selection, .50 Caliber Rifle, Buy");
								PlayerPreferences.SniperLock = false;
								weaponLocked=false;
								PlayerPreferences.updateWeaponsPurchased(PlayerPreferences.stringtointConvertor("sniper"));
								PlayerPreferences.Save ();
							}
						}
						else
						{
							productSuggest(UserPrefs.SniperCoins,PlayerPreferences.coinCount);
						}
					}
				}
				else
				{
					GUILayout.Label (weapon6,weaponStyle);//texture image
				}
				GUILayout.BeginArea(new Rect (Screen.width / 26.67f, Screen.height / 2.07f, Screen.width / 2.67f, Screen.height / 1.6f),weaponDescBars);
				GUILayout.BeginHorizontal();
				GUILayout.BeginVertical();
				
				
				
				GUILayout.BeginHorizontal();
				GUILayout.Label ("Fire Rate\t"  , detailsStyle);
				if( PlayerPreferences.SniperLock == nombre)
				{
					GUILayout.Label(lowOff, barsStyle);
				}
				else
				{
					GUILayout.Label(low, barsStyle);
				}
				GUILayout.EndHorizontal();
				GUILayout.BeginHorizontal();
				if(Screen.width == 480)
				{
					GUILayout.Label ("Damage\t"  , detailsStyle);
				}
				else
				{
					GUILayout.Label ("Damage\t\t"  , detailsStyle);
				}
				if( PlayerPreferences.SniperLock == nombre)
				{
					GUILayout.Label(superhighOff, barsStyle);
				}
				else
				{
					GUILayout.Label(superhigh, barsStyle);
				}
				GUILayout.EndHorizontal();
				GUILayout.BeginHorizontal();
				GUILayout.Label ("Capacity\t"  , detailsStyle);
				if( PlayerPreferences.SniperLock == nombre)
				{
					GUILayout.Label(lowOff, barsStyle);
				}
				else
				{
					GUILayout.Label(low, barsStyle);
				}
				GUILayout.EndHorizontal();
				GUILayout.EndVertical();
				GUILayout.EndHorizontal();
				GUILayout.EndArea();
		}
		
		if(weaponCounter == 7)//7
		{
				GUILayout.Label (weaponName7, nameStyle); //Name
				GUILayout.Label (weaponDesc7, descStyle); //Description
				GUILayout.Label (weapon7,weaponStyle);//texture image
				GUILayout.BeginArea(new Rect (Screen.width / 26.67f, Screen.height / 2.07f, Screen.width / 2.67f, Screen.height / 1.6f),weaponDescBars);
				GUILayout.BeginHorizontal();
				GUILayout.BeginVertical();
				

				GUILayout.BeginHorizontal();
				GUILayout.Label ("Fire Rate\t"  , detailsStyle);
				GUILayout.Label(low, barsStyle);
				GUILayout.EndHorizontal();
				GUILayout.BeginHorizontal();
				if(Screen.width == 480)
				{
					GUILayout.Label ("Damage\t"  , detailsStyle);
				}
				else
				{
					GUILayout.Label ("Damage\t\t"  , detailsStyle);
				}
				GUILayout.Label(med, barsStyle);
				GUILayout.EndHorizontal();
				GUILayout.BeginHorizontal();
				GUILayout.Label ("Capacity\t"  , detailsStyle);
				GUILayout.Label(med, barsStyle);
				GUILayout.EndHorizontal();
				
				GUILayout.EndVertical();
				GUILayout.EndHorizontal();
				GUILayout.EndArea();
		}
		
		if(weaponCounter == 8)//8
		{
				GUILayout.Label (weaponName8, nameStyle); //Name
				GUILayout.Label (weaponDesc8, descStyle); //Description
				GUILayout.Label (weapon8,weaponStyle);//texture image
				GUILayout.BeginArea(new Rect (Screen.width / 26.67f, Screen.height / 2.07f, Screen.width / 2.67f, Screen.height / 1.6f),weaponDescBars);
				GUILayout.BeginHorizontal();
				GUILayout.BeginVertical();
				
				
				GUILayout.BeginHorizontal();
				GUILayout.Label ("Fire Rate\t"  , detailsStyle);
				GUILayout.Label(high, barsStyle);
				GUILayout.EndHorizontal();
				GUILayout.BeginHorizontal();
				if(Screen.width == 480)
				{
					GUILayout.Label ("Damage\t"  , detailsStyle);
				}
				else
				{
					GUILayout.Label ("Damage\t\t"  , detailsStyle);
				}
				GUILayout.Label(med, barsStyle);
				GUILayout.EndHorizontal();
				GUILayout.BeginHorizontal();
				GUILayout.Label ("Capacity\t"  , detailsStyle);
				GUILayout.Label(med, barsStyle);
				GUILayout.EndHorizontal();
				
				GUILayout.EndVertical();
				GUILayout.EndHorizontal();
				GUILayout.EndArea();
		}
	}
	
	/// <summary>
	/// Draws one card per chosen id in list order, each with its small image, a delete button and
	/// its name. Cards are stacked by a 1-based index: on a 480-high screen their tops fall at
	/// about 70, 140 and 210. Deleting an entry frees a slot, so Select accepts a new id.
	/// </summary>
	public virtual void SmallWeaponList()
	{
		int index = 1;
  		for (int i = 0; i < WeaponCollection.length; i++)
		{
			if (RuntimeServices.EqualityOperator(WeaponCollection[i], 1))
			{
			GUILayout.BeginHorizontal();
			// Card area measured from the right panel's corner; only its height offset depends on
			// index.
			GUILayout.BeginArea(new Rect (Screen.width / 66.67f, Screen.height / 6.86f * index, Screen.width / 3.07f, Screen.height / 6.58f),weaponBkg);
			GUILayout.BeginVertical();
			GUILayout.BeginHorizontal();
			// sweapon is indexed by id minus one, so id 1 reads sweapon[0].
			GUILayout.Label (sweapon[0],sweaponStyle, GUILayout.Width(Screen.width / 4.57f), GUILayout.Height(Screen.height / 7.38f));
			if (GUILayout.Button ("", deleteButton, GUILayout.Width(Screen.width / 29.63f), GUILayout.Height(Screen.height / 17.78f)) && !askDialogue && !tellDialogue) 
			{
				// splice removes the one entry at i and shifts later ones down; the loop carries
				// on over the shorter list in this frame.
				WeaponCollection.splice(i, 1);
			}
			GUILayout.EndHorizontal();
			GUILayout.Label (weaponName1,GSweaponSelected);
			GUILayout.EndVertical();
			GUILayout.EndArea();
			GUILayout.EndHorizontal();
			}
			else if(RuntimeServices.EqualityOperator(WeaponCollection[i], 2))
			{
			GUILayout.BeginHorizontal();
			GUILayout.BeginArea(new Rect (Screen.width / 66.67f, Screen.height / 6.86f * index, Screen.width / 3.07f, Screen.height / 6.58f),weaponBkg);
			GUILayout.BeginVertical();
			GUILayout.BeginHorizontal();
			GUILayout.Label (sweapon[1],sweaponStyle, GUILayout.Width(Screen.width / 4.57f), GUILayout.Height(Screen.height / 7.38f));
			if (GUILayout.Button ("", deleteButton, GUILayout.Width(Screen.width / 29.63f), GUILayout.Height(Screen.height / 17.78f)) && !askDialogue && !tellDialogue) 
			{
				WeaponCollection.splice(i, 1);
			}
			GUILayout.EndHorizontal();
			GUILayout.Label (weaponName2,GSweaponSelected);
			GUILayout.EndVertical();
			GUILayout.EndArea();
			GUILayout.EndHorizontal();
			}
			else if(RuntimeServices.EqualityOperator(WeaponCollection[i], 3))
			{
			GUILayout.BeginHorizontal();
			GUILayout.BeginArea(new Rect (Screen.width / 66.67f, Screen.height / 6.86f * index, Screen.width / 3.07f, Screen.height / 6.58f),weaponBkg);
			GUILayout.BeginVertical();
			GUILayout.BeginHorizontal();
			GUILayout.Label (sweapon[2],sweaponStyle, GUILayout.Width(Screen.width / 4.57f), GUILayout.Height(Screen.height / 7.38f));
			if (GUILayout.Button ("", deleteButton, GUILayout.Width(Screen.width / 29.63f), GUILayout.Height(Screen.height / 17.78f)) && !askDialogue && !tellDialogue) 
			{
				WeaponCollection.splice(i, 1);
			}
			GUILayout.EndHorizontal();
			GUILayout.Label (weaponName3,GSweaponSelected);
			GUILayout.EndVertical();
			GUILayout.EndArea();
			GUILayout.EndHorizontal();
			}
			else if(RuntimeServices.EqualityOperator(WeaponCollection[i], 4))
			{
			GUILayout.BeginHorizontal();
			GUILayout.BeginArea(new Rect (Screen.width / 66.67f, Screen.height / 6.86f * index, Screen.width / 3.07f, Screen.height / 6.58f),weaponBkg);
			GUILayout.BeginVertical();
			GUILayout.BeginHorizontal();
			GUILayout.Label (sweapon[3],sweaponStyle, GUILayout.Width(Screen.width / 4.57f), GUILayout.Height(Screen.height / 7.38f));
			if (GUILayout.Button ("", deleteButton, GUILayout.Width(Screen.width / 29.63f), GUILayout.Height(Screen.height / 17.78f)) && !askDialogue && !tellDialogue) 
			{
				WeaponCollection.splice(i, 1);
			}
			GUILayout.EndHorizontal();
			GUILayout.Label (weaponName4,GSweaponSelected);
			GUILayout.EndVertical();
			GUILayout.EndArea();
			GUILayout.EndHorizontal();
			}
			else if(RuntimeServices.EqualityOperator(WeaponCollection[i], 5))
			{
			GUILayout.BeginHorizontal();
			GUILayout.BeginArea(new Rect (Screen.width / 66.67f, Screen.height / 6.86f * index, Screen.width / 3.07f, Screen.height / 6.58f),weaponBkg);
			GUILayout.BeginVertical();
			GUILayout.BeginHorizontal();
			GUILayout.Label (sweapon[4],sweaponStyle, GUILayout.Width(Screen.width / 4.57f), GUILayout.Height(Screen.height / 7.38f));
			if (GUILayout.Button ("", deleteButton, GUILayout.Width(Screen.width / 29.63f), GUILayout.Height(Screen.height / 17.78f)) && !askDialogue && !tellDialogue) 
			{
				WeaponCollection.splice(i, 1);
			}
			GUILayout.EndHorizontal();
			GUILayout.Label (weaponName5,GSweaponSelected);
			GUILayout.EndVertical();
			GUILayout.EndArea();
			GUILayout.EndHorizontal();
			}
			else if(RuntimeServices.EqualityOperator(WeaponCollection[i], 6))
			{
			GUILayout.BeginHorizontal();
			GUILayout.BeginArea(new Rect (Screen.width / 66.67f, Screen.height / 6.86f * index, Screen.width / 3.07f, Screen.height / 6.58f),weaponBkg);
			GUILayout.BeginVertical();
			GUILayout.BeginHorizontal();
			GUILayout.Label (sweapon[5],sweaponStyle, GUILayout.Width(Screen.width / 4.57f), GUILayout.Height(Screen.height / 7.38f));
			if (GUILayout.Button ("", deleteButton, GUILayout.Width(Screen.width / 29.63f), GUILayout.Height(Screen.height / 17.78f)) && !askDialogue && !tellDialogue) 
			{
				WeaponCollection.splice(i, 1);
			}
			GUILayout.EndHorizontal();
			GUILayout.Label (weaponName6,GSweaponSelected);
			GUILayout.EndVertical();
			GUILayout.EndArea();
			GUILayout.EndHorizontal();				
			}
			else if(RuntimeServices.EqualityOperator(WeaponCollection[i], 7))
			{
			GUILayout.BeginHorizontal();
			GUILayout.BeginArea(new Rect (Screen.width / 66.67f, Screen.height / 6.86f * index, Screen.width / 3.07f, Screen.height / 6.58f),weaponBkg);
			GUILayout.BeginVertical();
			GUILayout.BeginHorizontal();
			GUILayout.Label (sweapon[6],sweaponStyle, GUILayout.Width(Screen.width / 4.57f), GUILayout.Height(Screen.height / 7.38f));
			if (GUILayout.Button ("", deleteButton, GUILayout.Width(Screen.width / 29.63f), GUILayout.Height(Screen.height / 17.78f)) && !askDialogue && !tellDialogue) 
			{
				WeaponCollection.splice(i, 1);
			}
			GUILayout.EndHorizontal();
			GUILayout.Label (weaponName7,GSweaponSelected);
			GUILayout.EndVertical();
			GUILayout.EndArea();
			GUILayout.EndHorizontal();				
			}
			else if(RuntimeServices.EqualityOperator(WeaponCollection[i], 8))
			{
			GUILayout.BeginHorizontal();
			GUILayout.BeginArea(new Rect (Screen.width / 66.67f, Screen.height / 6.86f * index, Screen.width / 3.07f, Screen.height / 6.58f),weaponBkg);
			GUILayout.BeginVertical();
			GUILayout.BeginHorizontal();
			GUILayout.Label (sweapon[7],sweaponStyle, GUILayout.Width(Screen.width / 4.57f), GUILayout.Height(Screen.height / 7.38f));
			if (GUILayout.Button ("", deleteButton, GUILayout.Width(Screen.width / 29.63f), GUILayout.Height(Screen.height / 17.78f)) && !askDialogue && !tellDialogue) 
			{
				WeaponCollection.splice(i, 1);
			}
			GUILayout.EndHorizontal();
			GUILayout.Label (weaponName8,GSweaponSelected);
			GUILayout.EndVertical();
			GUILayout.EndArea();
			GUILayout.EndHorizontal();				
			}
			index++;
		}
	}

	/// <summary>
	/// Adds the vertical drag of the first touch to scrollPosition on each frame where that touch
	/// moves; other touches and phases are ignored.
	/// </summary>
	public virtual void Update () 
	{
		if (Input.touchCount > 0)
		{
			if (Input.GetTouch(0).phase == TouchPhase.Moved)
			{
				Vector2 delta = Input.GetTouch(0).deltaPosition;
				scrollPosition.y += delta.y;
			}
		}
		
	}
	
	/// <summary>
	/// Adds a bought weapon to the selection. With room, the id is appended. When the list is full,
	/// the loop stops at the first entry holding any id from 1 to 8, removes the entry that
	/// GetWeaponIndex(1) points to and appends the new id. Example: list 3, 2, 1 with id 5 removes
	/// position 2, giving 3, 2, 5; list 8, 5, 6 has no 1, so position 0 goes, and id 4 gives 5, 6,
	/// 4.
	/// </summary>
	public virtual void PurchasedWeapon(int weaponCounter)
	{
		if(WeaponCollection.length < 3)
		{

			WeaponCollection.push(weaponCounter);
		}
		else
		{
			for(int i=0; i < WeaponCollection.length; i++)
			{
				if(RuntimeServices.EqualityOperator(WeaponCollection[i], 1))
				{
					WeaponCollection.splice(GetWeaponIndex(1),1);
					WeaponCollection.push(weaponCounter);
					break;
				}
				else if(RuntimeServices.EqualityOperator(WeaponCollection[i], 2))
				{
					WeaponCollection.splice(GetWeaponIndex(1),1);
					WeaponCollection.push(weaponCounter);
					break;
				}
				else if(RuntimeServices.EqualityOperator(WeaponCollection[i], 3))
				{
					WeaponCollection.splice(GetWeaponIndex(1),1);
					WeaponCollection.push(weaponCounter);
					break;
				}
				else if(RuntimeServices.EqualityOperator(WeaponCollection[i], 4))
				{
					WeaponCollection.splice(GetWeaponIndex(1),1);
					WeaponCollection.push(weaponCounter);
					break;
				}
				else if(RuntimeServices.EqualityOperator(WeaponCollection[i], 5))
				{
					WeaponCollection.splice(GetWeaponIndex(1),1);
					WeaponCollection.push(weaponCounter);
					break;
				}
				else if(RuntimeServices.EqualityOperator(WeaponCollection[i], 6))
				{
					WeaponCollection.splice(GetWeaponIndex(1),1);
					WeaponCollection.push(weaponCounter);
					break;
				}
				else if(RuntimeServices.EqualityOperator(WeaponCollection[i], 7))
				{
					WeaponCollection.splice(GetWeaponIndex(1),1);
					WeaponCollection.push(weaponCounter);
					break;
				}
				else if(RuntimeServices.EqualityOperator(WeaponCollection[i], 8))
				{
					WeaponCollection.splice(GetWeaponIndex(1),1);
					WeaponCollection.push(weaponCounter);
					break;
				}
				
			}//end of for loop
		}//end of else
		
	}

	/// <summary>
	/// Buys the smallest coin package that covers the shortfall, price minus balance, testing
	/// pkg1qty to pkg5qty in that order. Example: price 500 and balance 200 give a shortfall of
	/// 300; with pkg1qty 250 and pkg2qty 500, package 2 is requested. A shortfall above pkg5qty
	/// starts nothing. The coins arrive only later, through purchaseSuccessful.
	/// </summary>
	public virtual void productSuggest(int tempCarCoin, int tempTotalCoin)
	{
		int differenceCoin = 0;
		differenceCoin = tempCarCoin - tempTotalCoin;

	
		if(differenceCoin <= UserPrefs.pkg1qty)
		{
			// Non-Amazon builds buy by the fixed ids coinspkg1 to coinspkg5; the Amazon build
			// sends an item data request, then a purchase for packageName plus the package number.
			if(!PlayerPreferences.isAmazon)
			RRInappBillingPluginKit.BuyProduct("coinspkg1");
			else
			{
				AmazonIAP.initiateItemDataRequest(null,  PlayerPreferences.paidVersion1);
				AmazonIAP.initiatePurchaseRequest(PlayerPreferences.packageName + "1");
			}
		}
		else if(differenceCoin > UserPrefs.pkg1qty && differenceCoin <= UserPrefs.pkg2qty)
		{
			if(!PlayerPreferences.isAmazon)
			RRInappBillingPluginKit.BuyProduct("coinspkg2");
			else
			{
				AmazonIAP.initiateItemDataRequest(null,  PlayerPreferences.paidVersion1);
				// The paid Amazon build buys package 2 under suffix "22", which purchaseSuccessful
				// credits as pkg2qty.
				if(PlayerPreferences.paidVersion1)
					AmazonIAP.initiatePurchaseRequest(PlayerPreferences.packageName + "22");
				else
					AmazonIAP.initiatePurchaseRequest(PlayerPreferences.packageName + "2");
			}
		}
		else if(differenceCoin > UserPrefs.pkg2qty && differenceCoin <= UserPrefs.pkg3qty)
		{
			if(!PlayerPreferences.isAmazon)
			RRInappBillingPluginKit.BuyProduct("coinspkg3");
			else
			{
				AmazonIAP.initiateItemDataRequest(null,  PlayerPreferences.paidVersion1);
				AmazonIAP.initiatePurchaseRequest(PlayerPreferences.packageName + "3");
			}
		}
		else if(differenceCoin > UserPrefs.pkg3qty && differenceCoin <= UserPrefs.pkg4qty)
		{
			if(!PlayerPreferences.isAmazon)
			RRInappBillingPluginKit.BuyProduct("coinspkg4");
			else
			{
				AmazonIAP.initiateItemDataRequest(null,  PlayerPreferences.paidVersion1);
				AmazonIAP.initiatePurchaseRequest(PlayerPreferences.packageName + "4");
			}
		}
		else if(differenceCoin > UserPrefs.pkg4qty && differenceCoin <= UserPrefs.pkg5qty)
		{
			if(!PlayerPreferences.isAmazon)
			RRInappBillingPluginKit.BuyProduct("coinspkg5");
			else
			{
				AmazonIAP.initiateItemDataRequest(null,  PlayerPreferences.paidVersion1);
				AmazonIAP.initiatePurchaseRequest(PlayerPreferences.packageName + "5");
			}
		}
		


	}

	//Weapon Checker// for Buy
	
	public virtual void weaponChecker()
	{
			// Completes a weapon unlock after a coin package has been credited; clickArea picks
			// the weapon, 4, 5 or 6. Each branch sets requestStatusProduct, which the later
			// branches test, so at most one unlock runs per call. It does not save;
			// purchaseSuccessful saves right after calling it.
			if (clickArea == 5 && !requestStatusProduct){
				requestStatusProduct = true;
				StartCoroutine_Auto(ItemPurchaseRequest("minigun", UserPrefs.MiniGunCoins));
				FlurryAndroid.logEvent("Weapon Selection, Minigun, Buy");
				RRSocialNetworkPluginKit.postToApsalar("Weapon Selection, Minigun, Buy");
				PlayerPreferences.coinCount -= UserPrefs.MiniGunCoins;
				PlayerPreferences.MiniGunLock = false;
				weaponLocked=false;
				PlayerPreferences.updateWeaponsPurchased(PlayerPreferences.stringtointConvertor("minigun"));
			}
			
			if (clickArea == 4 && !requestStatusProduct){
				requestStatusProduct = true;
				StartCoroutine_Auto(ItemPurchaseRequest("m16", UserPrefs.M16Coins));
				FlurryAndroid.logEvent("Weapon Selection, M-16, Buy");
				RRSocialNetworkPluginKit.postToApsalar("Weapon Selection, M-16, Buy");
				PlayerPreferences.coinCount -= UserPrefs.M16Coins;
				PlayerPreferences.M16NLock = false;
				weaponLocked=false;
				PlayerPreferences.updateWeaponsPurchased(PlayerPreferences.stringtointConvertor("m16"));
			}
			
			if (clickArea == 6 && !requestStatusProduct){
				requestStatusProduct = true;
				StartCoroutine_Auto(ItemPurchaseRequest("sniper", UserPrefs.SniperCoins));
				FlurryAndroid.logEvent("Weapon Selection, .50 Caliber Rifle, Buy");
				RRSocialNetworkPluginKit.postToApsalar("Weapon Selection, .50 Caliber Rifle, Buy");
				PlayerPreferences.coinCount -= UserPrefs.SniperCoins;
				PlayerPreferences.SniperLock = false;
				weaponLocked=false;
				PlayerPreferences.updateWeaponsPurchased(PlayerPreferences.stringtointConvertor("sniper"));
			}
	}
	
	/// <summary>
	/// Reports a coin-spending unlock to the server as a POST form and reconciles the coin balance
	/// from its XML reply. The form carries the device id, page name, lifetime miles and kills, the
	/// product id and the price. Both the reply path and the error path clear requestStatusProduct,
	/// and the preferences are saved at the end.
	/// </summary>
	public virtual System.Collections.IEnumerator ItemPurchaseRequest(string itemIdentifier, int itemCoins)
	{
		string url = UserPrefs.URL;
		WWWForm form = new WWWForm();
		form.AddField("imei", PlayerPreferences.deviceUniqueIdentifier);
		form.AddField("PageName", "productPurchased.aspx");
		form.AddField("totalMiles", string.Empty + PlayerPreferences.totalMiles + string.Empty);
		form.AddField("totalKills", string.Empty + PlayerPreferences.totalKills + string.Empty); 
		form.AddField("productIdenitifer", itemIdentifier);
		form.AddField("coins", string.Empty +itemCoins+ string.Empty);
		WWW www = new WWW(url, form);
		
		string status = "false";
		int status_total_coin = 0;
		// Suspends here until the request completes; the code below runs on a later frame.
		yield return www;
		if (www.error == null)
		{
			
			XmlTextReader textReader = new XmlTextReader(new System.IO.StringReader(www.text));
			// With DTD processing prohibited, a reply containing a DOCTYPE makes the reader throw
			// instead of processing it.
			textReader.DtdProcessing = DtdProcessing.Prohibit;
		
			while (textReader.Read())
			{
				
				// Status must come before TotalCoins in the reply: status starts as "false", so a
				// TotalCoins element read first is ignored.
				if (textReader.Name == "Status")
				{
					status = textReader.ReadString();
					if (status == "true" || status == "True")
		            {
						
					}
		            else if (status == "false" || status == "False")
					{
						//request is not successful..Pending call Initiated
						PlayerPreferences.pendingCall = true;
						// Queues the unlock: pendingCallRequest must end with the 7-character
						// "</Game>" closing tag, which is cut off, the Product record appended and
						// the tag put back. A stored string shorter than 7 characters makes Remove
						// throw.
						int totalLength = PlayerPreferences.pendingCallRequest.Length;
						PlayerPreferences.pendingCallRequest = PlayerPreferences.pendingCallRequest.Remove(totalLength-7);
						PlayerPreferences.pendingCallRequest = PlayerPreferences.pendingCallRequest+
						"<Product>"+
						"<pageName>productPurchased.aspx</pageName>"+
						"<totalMiles>"+PlayerPreferences.totalMiles+"</totalMiles>"+
						"<totalKills>"+PlayerPreferences.totalKills+"</totalKills>"+
						"<productIdenitifer>"+itemIdentifier+"</productIdenitifer>"+
						"<coins>"+itemCoins+"</coins>"+
						
						"</Product>"+
						"</Game>";
					}
					
				}
				// Reconciles only after a true status. A server total at or above the local count
				// is taken; a lower one is taken only when no call is pending, since queued
				// records hold changes the server has not confirmed. Example: local 300, server
				// 250: pendingCall false sets 250, pendingCall true keeps 300.
				if (textReader.Name == "TotalCoins")
				{
					if (status == "true" || status == "True")
		            {
		                status_total_coin = int.Parse(textReader.ReadString());
						if (status_total_coin >= PlayerPreferences.coinCount)
			            {
			                PlayerPreferences.coinCount = status_total_coin;
			            }
		                else
		                {
							//For Pending Call
							if(!PlayerPreferences.pendingCall)
							{
		                		PlayerPreferences.coinCount = status_total_coin;
							}
						}
					}
		        }
				
			}//end of textreader while
			requestStatusProduct = false;
		}
		else
		{
			// A network error queues the same Product record that a false status does.
			PlayerPreferences.pendingCall = true;
			int totalLength = PlayerPreferences.pendingCallRequest.Length;
			PlayerPreferences.pendingCallRequest = PlayerPreferences.pendingCallRequest.Remove(totalLength-7);
			PlayerPreferences.pendingCallRequest = PlayerPreferences.pendingCallRequest+
			"<Product>"+
			"<pageName>productPurchased.aspx</pageName>"+
			"<totalMiles>"+PlayerPreferences.totalMiles+"</totalMiles>"+
			"<totalKills>"+PlayerPreferences.totalKills+"</totalKills>"+
			"<productIdenitifer>"+itemIdentifier+"</productIdenitifer>"+
			"<coins>"+itemCoins+"</coins>"+
			
			"</Product>"+
			"</Game>";
			requestStatusProduct = false;
		}
		
		
		PlayerPreferences.Save();
	}
	
	/// <summary>
	/// Reports a credited coin package, with its store order id and coin count, to the server and
	/// reconciles the balance as ItemPurchaseRequest does, clearing requestStatusPackage instead.
	/// Here any status other than true, not only false, queues a record.
	/// </summary>
	public virtual System.Collections.IEnumerator ProductPurchaseRequest(string productIdenitifer, string orderID, int itemCoins)
	{
		string url = UserPrefs.URL;
		WWWForm form = new WWWForm();
		form.AddField("imei", PlayerPreferences.deviceUniqueIdentifier);
		form.AddField("pageName", "availPackage.aspx");
		form.AddField("productIdenitifer", productIdenitifer);
		form.AddField("totalMiles", string.Empty + PlayerPreferences.totalMiles + string.Empty);
		form.AddField("totalKills", string.Empty + PlayerPreferences.totalKills + string.Empty);
		form.AddField("orderID", orderID);
		form.AddField("gainedCoins", string.Empty +itemCoins+ string.Empty);
		WWW www = new WWW(url, form);
		
		string status = "false";
		int status_total_coin = 0;
		yield return www;
		if (www.error == null)
		{
			
			XmlTextReader textReader = new XmlTextReader(new System.IO.StringReader(www.text));
			textReader.DtdProcessing = DtdProcessing.Prohibit;
		
			while (textReader.Read())
			{
				
				if (textReader.Name == "Status")
				{
					status = textReader.ReadString();
					if (status == "true" || status == "True")
		            {
						
					}
		            else
		            {
						//request is not successful..Pending call Initiated
						PlayerPreferences.pendingCall = true;
						// Same "</Game>" splice as in ItemPurchaseRequest, here appending a
						// Package record with the order id, coin count and product id.
						int totalLength = PlayerPreferences.pendingCallRequest.Length;
						PlayerPreferences.pendingCallRequest = PlayerPreferences.pendingCallRequest.Remove(totalLength-7);
						PlayerPreferences.pendingCallRequest = PlayerPreferences.pendingCallRequest +
						"<Package>"+
						"<pageName>availPackage.aspx</pageName>"+
						"<orderID>"+orderID+"</orderID>"+
						"<gainedCoins>"+itemCoins+"</gainedCoins>"+
						"<productIdenitifer>"+productIdenitifer+"</productIdenitifer>"+
						"</Package>"+
						"</Game>";
					}
				}
				if (textReader.Name == "TotalCoins")
				{
					if (status == "true" || status == "True")
		            {
		                status_total_coin = int.Parse(textReader.ReadString());
						if (status_total_coin >= PlayerPreferences.coinCount)
			            {
			                PlayerPreferences.coinCount = status_total_coin;
			            }
		                else
		                {
							//For Pending Call
							if(!PlayerPreferences.pendingCall)
							{
		                		PlayerPreferences.coinCount = status_total_coin;
							}
						}
					}
		        }
				
			}//end of textreader while
			requestStatusPackage = false;
		}
		else
		{
			// A network error queues the same Package record that a non-true status does.
			PlayerPreferences.pendingCall = true;
			int totalLength = PlayerPreferences.pendingCallRequest.Length;
			PlayerPreferences.pendingCallRequest = PlayerPreferences.pendingCallRequest.Remove(totalLength-7);
			PlayerPreferences.pendingCallRequest = PlayerPreferences.pendingCallRequest+
			"<Package>"+
			"<pageName>availPackage.aspx</pageName>"+
			"<orderID>"+orderID+"</orderID>"+
			"<gainedCoins>"+itemCoins+"</gainedCoins>"+
			"<productIdenitifer>"+productIdenitifer+"</productIdenitifer>"+
			"</Package>"+
			"</Game>";
			requestStatusPackage = false;
			
		}
		
		PlayerPreferences.Save();
	}
	
	/// <summary>
	/// Modal asking to spend amount coins. Yes unlocks the weapon whose price equals amount,
	/// checking M-16, then minigun, then rifle; since each branch sets requestStatusProduct, equal
	/// prices unlock only the first match. Yes and Cancel both close the dialogue by clearing
	/// askDialogue.
	/// </summary>
	public virtual void confirmationDialogue(int amount)
	{
		GUILayout.BeginArea(new Rect(Screen.width / 4.5f, Screen.height / 10, Screen.width / 1.75f, Screen.height / 3f), bkgImage);
		GUILayout.BeginHorizontal();
		GUILayout.FlexibleSpace();
		GUILayout.Label("Would you like to use " + amount + " coins to unlock this item?", noteStyleDialogue);
		GUILayout.FlexibleSpace();
		GUILayout.EndHorizontal();
		GUILayout.BeginHorizontal();
		GUILayout.FlexibleSpace();
		
		if(GUILayout.Button ("", yesbtn, GUILayout.Width(Screen.width / 8f), GUILayout.Height(Screen.height / 12f)))
		{
			if(amount == UserPrefs.M16Coins && !requestStatusProduct)
			{
				requestStatusProduct = true;
				StartCoroutine_Auto(ItemPurchaseRequest("m16", UserPrefs.M16Coins));
				PlayerPreferences.coinCount -= UserPrefs.M16Coins;
				FlurryAndroid.logEvent("Weapon Selection, M-16, Buy");
				RRSocialNetworkPluginKit.postToApsalar("Weapon Selection, M-16, Buy");
				PlayerPreferences.M16NLock = false;
				weaponLocked=false;
				PlayerPreferences.updateWeaponsPurchased(PlayerPreferences.stringtointConvertor("m16"));
			}
			if(amount == UserPrefs.MiniGunCoins && !requestStatusProduct)
			{
				requestStatusProduct = true;
				StartCoroutine_Auto(ItemPurchaseRequest("minigun", UserPrefs.MiniGunCoins));
				PlayerPreferences.coinCount -= UserPrefs.MiniGunCoins;
				FlurryAndroid.logEvent("Weapon Selection, Minigun, Buy");
				RRSocialNetworkPluginKit.postToApsalar("Weapon Selection, Minigun, Buy");
				PlayerPreferences.MiniGunLock = false;
				weaponLocked=false;
				PlayerPreferences.updateWeaponsPurchased(PlayerPreferences.stringtointConvertor("minigun"));
			}
			if(amount == UserPrefs.SniperCoins && !requestStatusProduct)
			{
				requestStatusProduct = true;
				StartCoroutine_Auto(ItemPurchaseRequest("sniper", UserPrefs.SniperCoins));
				PlayerPreferences.coinCount -= UserPrefs.SniperCoins;
				FlurryAndroid.logEvent("Weapon Selection, .50 Caliber Rifle, Buy");
				RRSocialNetworkPluginKit.postToApsalar("Weapon Selection, .50 Caliber Rifle, Buy");
				PlayerPreferences.SniperLock = false;
				weaponLocked=false;
				PlayerPreferences.updateWeaponsPurchased(PlayerPreferences.stringtointConvertor("sniper"));
			}
			// Runs even when no price matched or a report was already pending, and the dialogue
			// closes either way.
			PlayerPreferences.Save();
			amount=0;
			askDialogue = false;
		}
		GUILayout.FlexibleSpace();
		if(GUILayout.Button ("", cancelbtn, GUILayout.Width(Screen.width / 8f), GUILayout.Height(Screen.height / 12f)))
		{
			amount=0;
			askDialogue = false;
		}
		GUILayout.FlexibleSpace();
		GUILayout.EndHorizontal();
		GUILayout.EndArea();
	}
	
	/// <summary>
	/// Informational modal; its OK button only clears tellDialogue, after which the menu buttons
	/// respond to clicks again.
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
		if(GUILayout.Button ("", okbtn, GUILayout.Width(Screen.width / 8f), GUILayout.Height(Screen.height / 12f)))
		{
			tellDialogue = false;
		}
		GUILayout.FlexibleSpace();
		GUILayout.EndHorizontal();
		GUILayout.EndArea();
	}
	
	public virtual void Main ()
	{
		
	}
	
}//end
