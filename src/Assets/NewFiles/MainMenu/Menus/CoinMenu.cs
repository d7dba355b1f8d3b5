/*
 * Runs the coin store screen: it draws the coin balance and five bundle buttons, starts purchases,
 * credits coins when a store reports success, and reports each purchase to a server. Every
 * purchase goes through one of two paths, chosen by PlayerPreferences.isAmazon:
 * RRInappBillingPluginKit with its RRInappBillingCallback events, or AmazonIAP with
 * AmazonIAPManager events. Start launches SyncRequest to send queued purchase reports and fetch
 * the server's coin total. purchaseSuccessful adds coins locally, saves them and starts
 * ProductPurchaseRequest. If that report fails, it is stored as XML in
 * PlayerPreferences.pendingCallRequest, and a later SyncRequest sends it again.
 */
using System;
using Boo.Lang.Runtime;
using Boo.Lang;
using UnityEngine;
using System.Collections;

[System.Serializable]
public class CoinMenu : MonoBehaviour
{
	public PlayerPreferences playerPreferencesScript;
	public GUIStyle bkgImageSize;
	public GUIStyle Background;
	public GUIStyle Background2;
	public GUIStyle logoStyle;
	public GUIStyle pageNoteStyle;
	public GUIStyle coinStatus;
	public GUIStyle noteStyle1;
	public GUIStyle noteStyle2;
	public GUIStyle pkgStyle;
	public GUIStyle coinsStyle2;
	public GUIStyle coinsStyle3;
	public GUIStyle coinsStyle4;
	public GUIStyle coinsStyle5;
	public Texture pkg1;
	public Texture pkg2;
	public Texture pkg3;
	public Texture pkg4;
	public Texture pkg5;
	public GUIStyle speratorTextureStyle;
	public GUIStyle qtyStyle;
	public GUIStyle priceStyle;
	public GUIStyle noteStyle3;
	public GUIStyle freeCoinBtn;
	public Font font1Small;
	public Font font2Small;
	public Font font3Small;
	public Font font1Large;
	public Font font2Large;
	public Font font3Large;
	public Font font4Large;
	public Font font5Large;
	public GUIStyle coinStatus2;
	public GUIStyle noteStyleKindle;
	/// <summary>
	/// True while a ProductPurchaseRequest coroutine is running. purchaseSuccessful starts a report
	/// only when this is false, and the coroutine clears it at the end. A second purchase that
	/// arrives in the meantime is still credited locally but gets no server report of its own.
	/// </summary>
	public bool requestStatusPackage;
	/// <summary>
	/// Incremented by each AmazonIAPManager callback handler below; nothing in this class reads it.
	/// </summary>
	public int count;
	
	public string flurryString;
	public string flurryKey;
	public string flurryPurchaseString;
	
	/// <summary>
	/// Event name and parameter key passed to FlurryCalling.flurryLogEvent when a purchase fails,
	/// with the store's error text as the value.
	/// </summary>
	public string flurryErrorString;
	public string flurryErrorKey;
	
	/// <summary>
	/// Unity creates this MonoBehaviour itself, so the serialized values of these public fields
	/// saved in the scene replace the defaults set here.
	/// </summary>
	public CoinMenu()
	{
		flurryString = "Coins, Buy";
		flurryKey = "CoinPackage";
		flurryPurchaseString = "Purchase, Success";
		
		flurryErrorString = "Purchase, Error";
		flurryErrorKey = "Error";
	}

	public virtual void  Start()
	{
		FlurryAndroid.onPageView();
		
		// Cleared so that the first purchase callback can start a server report.
		requestStatusPackage = false;
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		// The sync runs as a coroutine alongside the menu, so the balance shown may change once
		// the server replies.
		StartCoroutine(SyncRequest()
		);

		// Only non-Amazon builds initialise the billing plugin; Amazon purchases go through
		// AmazonIAP calls made from OnGUI.
		if(!PlayerPreferences.isAmazon)
			RRInappBillingPluginKit.InitInAppBillingSupport();

		
		// Only a width of exactly 480 px picks the small fonts; every other width, including
		// narrower screens, gets the large set, and coinStatus2 is assigned a font only in that
		// branch.
		if(Screen.width == 480)
		{
			pageNoteStyle.font = font1Small;
			coinStatus.font = font2Small;
			noteStyle1.font = font3Small;
			noteStyle2.font = font3Small;
			qtyStyle.font = font3Small;
			priceStyle.font = font2Small;
			noteStyle3.font = font2Small;
			noteStyleKindle.font = font1Small;
		}
		else 
		{
			pageNoteStyle.font = font1Large;
			coinStatus.font = font2Large;
			coinStatus2.font = font4Large;
			noteStyle1.font = font3Large;
			noteStyle2.font = font3Large;
			qtyStyle.font = font3Large;
			priceStyle.font = font2Large;
			noteStyle3.font = font2Large;
			noteStyleKindle.font = font5Large;
		}	
		
				
		// Margins scale with screen height: at 480 px high, height/96 gives 5 px and height/32
		// gives 15 px.
		qtyStyle.margin.top = (int)(Screen.height/96.0f);
		noteStyle3.margin.top = (int)(Screen.height/96.0f);
		speratorTextureStyle.margin.top = (int)(Screen.height/32.0f);
	}
		
	/// <summary>
	/// Starts an analytics session when focus returns and ends it when focus is lost. The session
	/// key is chosen first by the test flag, then by store, then by the paid flag, and AppCircle is
	/// enabled only for non-Amazon builds.
	/// </summary>
	public virtual void  OnApplicationFocus(bool focus)
	{
		bool temp = true;
		if(focus)
		{
			FlurryAndroid.setContinueSessionMillis(PlayerPreferences.flurryTimeOut);
			
			if (PlayerPreferences.isFlurryTest == temp)
			{
				FlurryAndroid.onStartSession("FLURRY_TEST_API_KEY");
			}
			else 
			{	
				if (!PlayerPreferences.isAmazon)
				{
					if (PlayerPreferences.paidVersion1 == temp)
					{
						FlurryAndroid.enableAppCircle("APPCIRCLE_PAID_API_KEY");
						FlurryAndroid.onStartSession("FLURRY_PAID_API_KEY");
					}
					else 
					{
						FlurryAndroid.enableAppCircle("APPCIRCLE_FREE_API_KEY");
						FlurryAndroid.onStartSession("FLURRY_FREE_API_KEY");
					}
				}
				else
				{
					if (PlayerPreferences.paidVersion1 == temp)
					{
						FlurryAndroid.onStartSession("FLURRY_AMAZON_PAID_API_KEY");
					}
					else 
					{
						FlurryAndroid.onStartSession("FLURRY_AMAZON_FREE_API_KEY");
					}
				}
			}
			FlurryAndroid.setUserID(PlayerPreferences.deviceUniqueIdentifier);
			// isHomePressed is set true when focus returns and false when it is lost.
			PlayerPreferences.isHomePressed = true;
		}
		else
		{
			FlurryAndroid.onEndSession();
			PlayerPreferences.isHomePressed = false;
		}
	}
		
	/// <summary>
	/// Subscribes the handlers for both stores whatever the build. OnDisable removes the same set,
	/// so a disabled menu stops receiving these static events.
	/// </summary>
	public virtual void  OnEnable()
	{		
		RRInappBillingCallback.purchaseSuccessful += new RRInappBillingCallback.ProductPurchasedEventHandler(this.purchaseSuccessful);
		RRInappBillingCallback.purchaseFailed += new RRInappBillingCallback.StoreKitErrorEventHandler(this.purchaseFailed);
		RRInappBillingCallback.purchaseCancelled += new RRInappBillingCallback.StoreKitErrorEventHandler(this.purchaseCancelled);

		AmazonIAPManager.itemDataRequestFailedEvent += itemDataRequestFailedEvent;
		AmazonIAPManager.purchaseFailedEvent += purchaseFailedEvent;
		AmazonIAPManager.purchaseSuccessfulEvent += purchaseSuccessfulEvent;
		AmazonIAPManager.purchaseUpdatesRequestFailedEvent += purchaseUpdatesRequestFailedEvent;
		AmazonIAPManager.onSdkAvailableEvent += onSdkAvailableEvent;
		AmazonIAPManager.onGetUserIdResponseEvent += onGetUserIdResponseEvent;
	}
	
	public virtual void  OnDisable()
	{ 
		// Removing with a new delegate instance works because delegates compare equal by target
		// and method.
		RRInappBillingCallback.purchaseSuccessful -= new RRInappBillingCallback.ProductPurchasedEventHandler(this.purchaseSuccessful);
		RRInappBillingCallback.purchaseFailed -= new RRInappBillingCallback.StoreKitErrorEventHandler(this.purchaseFailed);
		RRInappBillingCallback.purchaseCancelled -= new RRInappBillingCallback.StoreKitErrorEventHandler(this.purchaseCancelled);

		AmazonIAPManager.itemDataRequestFailedEvent -= itemDataRequestFailedEvent;
		AmazonIAPManager.purchaseFailedEvent -= purchaseFailedEvent;
		AmazonIAPManager.purchaseSuccessfulEvent -= purchaseSuccessfulEvent;
		AmazonIAPManager.purchaseUpdatesRequestFailedEvent -= purchaseUpdatesRequestFailedEvent;
		AmazonIAPManager.onSdkAvailableEvent -= onSdkAvailableEvent;
		AmazonIAPManager.onGetUserIdResponseEvent -= onGetUserIdResponseEvent;
	}
	
	/// <summary>
	/// A non-Amazon identifier arrives as "product,item". The text is split on the comma: part 0
	/// becomes the identifier to match, and part 1 is kept as itemName and sent as orderID. Without
	/// a comma, reading part 1 throws. Amazon skus are used as they arrive, so itemName stays
	/// empty.
	/// </summary>
	public virtual void  purchaseSuccessful( string productIdentifier )
	{	
		string itemName = string.Empty;
		if(!PlayerPreferences.isAmazon)
		{
			string temp = productIdentifier;
			string[] temp2 = temp.Split(","[0]);
			itemName= temp2[1];
			productIdentifier = temp2[0];
		}
		// Each branch compares against packageName plus a suffix. An identifier that matches no
		// suffix credits nothing, saves nothing and logs nothing.
		if(productIdentifier == RuntimeServices.Coerce(PlayerPreferences.packageName, typeof(string)).ToString() + "1")
		{		
			// Coins are added and saved locally before the server replies; the server total can
			// later raise this value.
			PlayerPreferences.coinCount = PlayerPreferences.coinCount + UserPrefs.pkg1qty;
			if(requestStatusPackage == false)
			{	
				requestStatusPackage = true;
				StartCoroutine(ProductPurchaseRequest(productIdentifier, itemName, UserPrefs.pkg1qty));
			}
			PlayerPreferences.Save();
			
			FlurryAndroid.logEvent("Coins page, bundle1 buy");
            RRSocialNetworkPluginKit.postToApsalar("Coins page, bundle1 buy");
		}
		else if(productIdentifier == RuntimeServices.Coerce(PlayerPreferences.packageName, typeof(string)).ToString() + "2" )
		{
			PlayerPreferences.coinCount = PlayerPreferences.coinCount + UserPrefs.pkg2qty;
			if(requestStatusPackage == false)
			{	
				requestStatusPackage = true;
				StartCoroutine(ProductPurchaseRequest(productIdentifier, itemName, UserPrefs.pkg2qty));
			}
			PlayerPreferences.Save();
			
			FlurryAndroid.logEvent("Coins page, bundle2 buy");
            RRSocialNetworkPluginKit.postToApsalar("Coins page, bundle2 buy");
		}
		else if(productIdentifier == RuntimeServices.Coerce(PlayerPreferences.packageName, typeof(string)).ToString() + "22" )
		{	
			PlayerPreferences.coinCount = PlayerPreferences.coinCount + UserPrefs.pkg2qty;
			if(requestStatusPackage == false)
			{	
				requestStatusPackage = true;
				StartCoroutine(ProductPurchaseRequest(productIdentifier, itemName, UserPrefs.pkg2qty));
			}
			PlayerPreferences.Save();
			
			FlurryAndroid.logEvent("Coins page, bundle2 buy");
            RRSocialNetworkPluginKit.postToApsalar("Coins page, bundle2 buy");
		}
		else if(productIdentifier == RuntimeServices.Coerce(PlayerPreferences.packageName, typeof(string)).ToString() + "3" )
		{
			PlayerPreferences.coinCount = PlayerPreferences.coinCount + UserPrefs.pkg3qty;
			if(requestStatusPackage == false)
			{	
				requestStatusPackage = true;
				StartCoroutine(ProductPurchaseRequest(productIdentifier, itemName, UserPrefs.pkg3qty));
			}
			PlayerPreferences.Save();
			
			FlurryAndroid.logEvent("Coins page, bundle3 buy");
            RRSocialNetworkPluginKit.postToApsalar("Coins page, bundle3 buy");
		}
		else if(productIdentifier == RuntimeServices.Coerce(PlayerPreferences.packageName, typeof(string)).ToString() + "4" )
		{
			PlayerPreferences.coinCount = PlayerPreferences.coinCount + UserPrefs.pkg4qty;
			if(requestStatusPackage == false)
			{	
				requestStatusPackage = true;
				StartCoroutine(ProductPurchaseRequest(productIdentifier, itemName, UserPrefs.pkg4qty));
			}
			PlayerPreferences.Save();
			
			FlurryAndroid.logEvent("Coins page, bundle4 buy");
            RRSocialNetworkPluginKit.postToApsalar("Coins page, bundle4 buy");
		}
		else if(productIdentifier == RuntimeServices.Coerce(PlayerPreferences.packageName, typeof(string)).ToString() + "5" )
		{
			PlayerPreferences.coinCount = PlayerPreferences.coinCount + UserPrefs.pkg5qty;
			if(requestStatusPackage == false)
			{	
				requestStatusPackage = true;
				StartCoroutine(ProductPurchaseRequest(productIdentifier, itemName, UserPrefs.pkg5qty));
			}
			PlayerPreferences.Save();
			
			FlurryAndroid.logEvent("Coins page, bundle5 buy");
            RRSocialNetworkPluginKit.postToApsalar("Coins page, bundle5 buy");
		}
			
	}
	
	public virtual void  purchaseFailed( string error )
	{
		FlurryCalling.flurryLogEvent(flurryErrorString, flurryErrorKey, error);
		return;
	}
	
	/// <summary>
	/// A cancelled purchase changes no state and logs nothing.
	/// </summary>
	public virtual void  purchaseCancelled( string error )
	{
	}
	
	public virtual void  itemDataRequestFailedEvent()
	{
		count+= 1;
	}
	
	public virtual void  purchaseFailedEvent( string reason )
	{
		count += 1;
		FlurryCalling.flurryLogEvent( flurryErrorString, flurryErrorKey, reason );
	}
	
	/// <summary>
	/// Amazon success is routed through the shared crediting path using the receipt's sku.
	/// </summary>
	public virtual void  purchaseSuccessfulEvent( AmazonReceipt receipt )
	{
		count += 1; 
		purchaseSuccessful( receipt.sku );
	}
	
	public virtual void  purchaseUpdatesRequestFailedEvent()
	{
		count += 1;
	}
	
	public virtual void  onSdkAvailableEvent( bool isTestMode )
	{
		count += 1;
	}
	
	public virtual void  onGetUserIdResponseEvent( string userId )
	{
		count += 1;
	}
	
	/// <summary>
	/// Runs for each GUI event. The full-screen area holds a title area, a logo area and a
	/// background panel with an inner content area, and each Begin call must pair with its End
	/// call. Escape and the logo button both save and return to MainMenu.
	/// </summary>
	public virtual void  OnGUI()
	{
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			PlayerPreferences.Save();
			Application.LoadLevel("MainMenu");
		}
		GUILayout.BeginArea(new Rect(0.0f, 0.0f, Screen.width, Screen.height), bkgImageSize);

			GUILayout.BeginArea(new Rect(Screen.width/3.5f, Screen.height/8, Screen.width/3, Screen.height/8));
			// The Kindle label style is used only on Amazon builds whose width is not 480.
			if(Screen.width == 480)
				GUILayout.Label("	Your Coin Details.", pageNoteStyle);
			else if (!PlayerPreferences.isAmazon)
				GUILayout.Label("	Your Coin Details.", pageNoteStyle);
			else
				GUILayout.Label("	Your Coin Details.", noteStyleKindle);
			
			GUILayout.EndArea();
			GUILayout.BeginArea(new Rect(Screen.width - (Screen.width/6.5f + Screen.width/5), Screen.height/30, Screen.width/3, Screen.height/3.5f));

			if(GUILayout.Button("", logoStyle, GUILayout.Width(Screen.width/5.0f), GUILayout.Height(Screen.height/5.5f)))
			{
				PlayerPreferences.Save();
				Application.LoadLevel("MainMenu");
			}
			GUILayout.EndArea();
			GUILayout.BeginArea(new Rect( Screen.width/80.0f , Screen.height/5.25f, Screen.width - Screen.width/40, Screen.height/1.225f ), Background);
				
				GUILayout.BeginArea( new Rect (Screen.width/20.0f ,Screen.height/15, Screen.width/1.145f , Screen.height/1.3f) );
					
					// The balance is read each time the GUI draws, so credits from callbacks or
					// the sync appear right away.
					GUILayout.Label("YOU HAVE " + PlayerPreferences.coinCount + " COINS.", coinStatus);
					GUILayout.Label("Coins can be earned through gameplay by successfully completing DWZ Achievements.", noteStyle1);
					
					GUILayout.BeginHorizontal();
						GUILayout.Label("Or,", noteStyle1);
						GUILayout.Label(" Coins can be bought.", noteStyle2);
					GUILayout.EndHorizontal();
					if(Screen.width == 480)
						GUILayout.Label("You can use the Coins to unlock any premium item within the game.\n\n", noteStyle1);
					else
						GUILayout.Label("You can use the Coins to unlock any premium item within the game.\n", noteStyle1);
					GUILayout.FlexibleSpace();
	             		GUILayout.BeginHorizontal();
	                    	GUILayout.FlexibleSpace();
	
						GUILayout.BeginVertical();
		              		// Each bundle button is width/7.62 by height/3.7, about 105 by 129 px
		              		// on an 800 by 480 screen. Non-Amazon builds call BuyProduct with
		              		// "coinspkgN", and coins are credited only if the callback's first
		              		// comma part equals packageName plus N. Amazon builds request item
		              		// data and then buy packageName plus N.
		              		if(GUILayout.Button("", pkgStyle, GUILayout.Width(Screen.width/7.62f),GUILayout.Height(Screen.height/3.7f)))
							{		
								FlurryAndroid.logEvent("Coins page, bundle1 tap");
								
								if(!PlayerPreferences.isAmazon)
								{	
									RRSocialNetworkPluginKit.postToApsalar("Coins page, bundle1 tap");
									RRInappBillingPluginKit.BuyProduct("coinspkg1");
								}
								else
								{	
									AmazonIAP.initiateItemDataRequest(null, PlayerPreferences.paidVersion1);
									AmazonIAP.initiatePurchaseRequest(RuntimeServices.Coerce(PlayerPreferences.packageName, typeof(string)).ToString() + "1");
								}
							}
		                    GUILayout.EndVertical();

		                    GUILayout.FlexibleSpace();
							
		                    GUILayout.BeginVertical();
		                 	if(GUILayout.Button("", coinsStyle2, GUILayout.Width(Screen.width/7.62f),GUILayout.Height(Screen.height/3.7f)))
							{		
								FlurryAndroid.logEvent("Coins page, bundle2 tap");
								if(!PlayerPreferences.isAmazon)
								{	
									RRSocialNetworkPluginKit.postToApsalar("Coins page, bundle2 tap");
									RRInappBillingPluginKit.BuyProduct("coinspkg2");
								}
								else
								{	
									AmazonIAP.initiateItemDataRequest(null, PlayerPreferences.paidVersion1);
									// Amazon paid builds buy bundle 2 under the suffix "22"; free
									// builds use "2".
									if(PlayerPreferences.paidVersion1)
									{
										AmazonIAP.initiatePurchaseRequest(RuntimeServices.Coerce(PlayerPreferences.packageName, typeof(string)).ToString() + "22");
									}
									else
									{
										AmazonIAP.initiatePurchaseRequest(RuntimeServices.Coerce(PlayerPreferences.packageName, typeof(string)).ToString() + "2");
									}
								}
							}
		                	GUILayout.EndVertical();
		                    GUILayout.FlexibleSpace();

		                    GUILayout.BeginVertical();
		                 	if(GUILayout.Button("", coinsStyle3, GUILayout.Width(Screen.width/7.62f),GUILayout.Height(Screen.height/3.7f)))
							{		
								FlurryAndroid.logEvent("Coins page, bundle3 tap");
								if(!PlayerPreferences.isAmazon)
								{	
									RRSocialNetworkPluginKit.postToApsalar("Coins page, bundle3 tap");
									RRInappBillingPluginKit.BuyProduct("coinspkg3");
								}
								else
								{	
									AmazonIAP.initiateItemDataRequest(null, PlayerPreferences.paidVersion1);
									AmazonIAP.initiatePurchaseRequest(RuntimeServices.Coerce(PlayerPreferences.packageName, typeof(string)).ToString() + "3");
								}
							}
		                	GUILayout.EndVertical();

		                    GUILayout.FlexibleSpace();

							GUILayout.BeginVertical();
		                 	if(GUILayout.Button("", coinsStyle4, GUILayout.Width(Screen.width/7.62f),GUILayout.Height(Screen.height/3.7f)))
							{		
								FlurryAndroid.logEvent("Coins page, bundle4 tap");
								if(!PlayerPreferences.isAmazon)
								{	
									RRSocialNetworkPluginKit.postToApsalar("Coins page, bundle4 tap");
									RRInappBillingPluginKit.BuyProduct("coinspkg4");
								}
								else
								{	
									AmazonIAP.initiateItemDataRequest(null, PlayerPreferences.paidVersion1);
									AmazonIAP.initiatePurchaseRequest(RuntimeServices.Coerce(PlayerPreferences.packageName, typeof(string)).ToString() + "4");
								}
							}
		                	GUILayout.EndVertical();
		                    GUILayout.FlexibleSpace();

							GUILayout.BeginVertical();
		                 	if(GUILayout.Button("", coinsStyle5, GUILayout.Width(Screen.width/7.62f),GUILayout.Height(Screen.height/3.7f)))
							{		
								FlurryAndroid.logEvent("Coins page, bundle5 tap");
								if(!PlayerPreferences.isAmazon)
								{	
									RRSocialNetworkPluginKit.postToApsalar("Coins page, bundle5 tap");
									RRInappBillingPluginKit.BuyProduct("coinspkg5");
								}
								else
								{	
									AmazonIAP.initiateItemDataRequest(null, PlayerPreferences.paidVersion1);
									AmazonIAP.initiatePurchaseRequest(RuntimeServices.Coerce(PlayerPreferences.packageName, typeof(string)).ToString() + "5");
								}
							}
		                	GUILayout.EndVertical();

		                    GUILayout.FlexibleSpace();
						
						GUILayout.EndHorizontal();

						
					GUILayout.BeginHorizontal();
						GUILayout.FlexibleSpace();
						// The separator strip is width/1.65 wide and centred by the flexible
						// spaces on both sides.
						GUILayout.Label("", speratorTextureStyle, GUILayout.Width(Screen.width/1.65f) , GUILayout.Height(Screen.height/68.57f));
						GUILayout.FlexibleSpace();
					GUILayout.EndHorizontal();
					
		            GUILayout.BeginHorizontal();
	                    GUILayout.FlexibleSpace();
						
						// The free-coins button is hidden on Amazon builds and otherwise opens
						// AppCircleMenu.
						if(!PlayerPreferences.isAmazon)						
						{
							if(GUILayout.Button("", freeCoinBtn ,GUILayout.Width(Screen.width/3.0f),GUILayout.Height(Screen.height/7.0f)))
							{
								Application.LoadLevel("AppCircleMenu");
							}
						}
	                    GUILayout.FlexibleSpace();
	                GUILayout.EndHorizontal();
				
	
					GUILayout.FlexibleSpace();
				GUILayout.EndArea();
			GUILayout.EndArea();
		GUILayout.EndArea();
	}

	/// <summary>
	/// Posts one purchase to the server and waits for the reply. On a network error or a Status
	/// other than true/True, it appends a Package record to pendingCallRequest for SyncRequest to
	/// send later. pendingCallRequest must end with the seven-character "&lt;/Game&gt;": the code
	/// strips it and then appends the new record followed by "&lt;/Game&gt;" again. For example,
	/// "&lt;Game&gt;&lt;/Game&gt;" (13 characters) becomes "&lt;Game&gt;" and then
	/// "&lt;Game&gt;&lt;Package&gt;…&lt;/Package&gt;&lt;/Game&gt;".
	/// </summary>
	public virtual IEnumerator ProductPurchaseRequest( string productIdenitifer, string orderID, int itemCoins )
	{
		string url= UserPrefs.URL;
		
		WWWForm form = new WWWForm();
		
		form.AddField("imei", (PlayerPreferences.deviceUniqueIdentifier));
		form.AddField("pageName","availPackage.aspx");
		form.AddField("productIdenitifer", productIdenitifer);
		// Numbers become form strings through string.Concat with empty strings on either side.
		form.AddField ("totalMiles", string.Concat("",PlayerPreferences.totalMiles,""));
		form.AddField ("totalKills", string.Concat("",PlayerPreferences.totalKills,""));
		form.AddField ("orderID", orderID);
		form.AddField ("gainedCoins", string.Concat("", itemCoins, ""));
		
		WWW www = new WWW(url, form);
		
		string tempStatus = "false";
		int tempTotalCoins =0;
		
		// Execution resumes here only after the download completes or fails.
		yield return www;
		
		if(www.error != null)
		{
			PlayerPreferences.pendingCall = true;
			int errorLength = PlayerPreferences.pendingCallRequest.Length;
			PlayerPreferences.pendingCallRequest = PlayerPreferences.pendingCallRequest.Remove(errorLength-7, 7);
			PlayerPreferences.pendingCallRequest += "<Package>"+"<pageName>availPackage.aspx</pageName>"+"<orderID>"+
				orderID+"</orderID>"+"<gainedCoins>"+itemCoins+"</gainedCoins>"+"<productIdenitifer>"+productIdenitifer+"</productIdenitifer>"+"</Package></Game>";
		}
		else
		{
			System.Xml.XmlTextReader reader = new System.Xml.XmlTextReader(new System.IO.StringReader(www.text));
			// With a null resolver, the reader does not fetch external DTDs or entities that the
			// response refers to.
			reader.XmlResolver = null;
			while(reader.Read())
			{
				
				// Status must come before TotalCoins in the reply: tempStatus starts as "false",
				// so a total read earlier is ignored.
				if(reader.Name == "Status")
				{

					tempStatus = reader.ReadString ();
					if(tempStatus!="true"&&tempStatus!="True")
					{
						PlayerPreferences.pendingCall = true;
						int tempLength = PlayerPreferences.pendingCallRequest.Length;
						PlayerPreferences.pendingCallRequest = PlayerPreferences.pendingCallRequest.Remove(tempLength-7, 7);
						PlayerPreferences.pendingCallRequest += "<Package>"+"<pageName>availPackage.aspx</pageName>"+"<orderID>"+
							orderID+"</orderID>"+"<gainedCoins>"+itemCoins+"</gainedCoins>"+"<productIdenitifer>"+productIdenitifer+"</productIdenitifer>"+"</Package></Game>";	
					}
				}
				if(reader.Name == "TotalCoins")
				{
					if(tempStatus=="true"||tempStatus=="True"){
						tempTotalCoins= int.Parse(reader.ReadString ());
						// The server total is accepted only if it is not lower than the local
						// count. For example, a local 150 with a server 140 keeps 150, while a
						// server 160 replaces it.
						if(tempTotalCoins>=PlayerPreferences.coinCount)
						{
							PlayerPreferences.coinCount = tempTotalCoins;
						}
					}
				}
			}
		}
		// Clearing the flag here lets the next successful purchase start its own report.
		requestStatusPackage=false;
		yield return null;
	}

	/// <summary>
	/// Sends the device id, build type and queued pendingCallRequest. When Status is true/True, the
	/// queue is reset to "&lt;Game&gt;&lt;/Game&gt;", the shape ProductPurchaseRequest expects to
	/// append to. Unlike ProductPurchaseRequest, the server's TotalCoins then replaces the local
	/// count even when it is lower.
	/// </summary>
	public virtual IEnumerator SyncRequest()
	{
		bool temp = true;
		string url= UserPrefs.URL;
		
		WWWForm form = new WWWForm();
		form.AddField("imei", PlayerPreferences.deviceUniqueIdentifier);
		form.AddField("pageName","syncCall.aspx");
		// Amazon is checked before iOS, and each platform has a paid variant. Builds that are
		// neither send "paidapp1" or "android".
		if(PlayerPreferences.isAmazon==temp)
		{
			if(PlayerPreferences.paidVersion1==temp)
			{
				form.AddField("buildType","paidamazon");
			}
			else
				form.AddField("buildType","amazon");
		}
		else if(PlayerPreferences.isIOS==temp)
		{
			if(PlayerPreferences.paidVersion1==temp)
			{
				form.AddField("buildType","paidios");
			}
			else
				form.AddField("buildType","ios");
		}
		else
		{
			if(PlayerPreferences.paidVersion1==temp)
				form.AddField("buildType","paidapp1");
			else
				form.AddField("buildType","android");
		}
		form.AddField ("pendingCalls", PlayerPreferences.pendingCallRequest);
		
		WWW www = new WWW(url, form);
		
		string tempStatus = "false";
		int tempTotalCoins = 0;
		
		yield return www;
		
		// On a network error, the queue and coin count stay as they are for the next sync.
		if(www.error != null)
		{
		}
		else
		{
			System.Xml.XmlTextReader reader = new System.Xml.XmlTextReader(new System.IO.StringReader(www.text));
			reader.XmlResolver = null;
			while(reader.Read())
			{
				if(reader.Name == "Status")
				{
					
					tempStatus = reader.ReadString ();
					if(tempStatus=="True"||tempStatus=="true")
					{
						PlayerPreferences.pendingCall = false;
						PlayerPreferences.pendingCallRequest = "<Game></Game>";
					}
				}
				if(reader.Name == "TotalCoins")
					if(tempStatus=="True"||tempStatus=="true"){
					{
						tempTotalCoins= int.Parse(reader.ReadString ());
						// Assigned without comparison, so a server total below the local count
						// lowers it.
						PlayerPreferences.coinCount = tempTotalCoins;
					}
				}
			}
		}
		// Preferences are saved on every outcome, including a failed request.
		PlayerPreferences.Save ();
	}
}
