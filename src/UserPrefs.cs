/*
 * Holds game-wide settings and constants as static fields: the chosen vehicle, sound and blood
 * toggles, driving tuning, weapon names, coin costs, package sizes and prices, achievement titles
 * and engine pitches. Because they are static, one copy is shared by all code and by every
 * UserPrefs instance, and any script can reassign them at runtime. The initializers only set the
 * starting values. Unity does not serialize static fields, so only playerPreferencesScript is
 * stored with the component. Main loads saved preferences through PlayerPreferences.
 */
using UnityEngine;

[System.Serializable]
public class UserPrefs : MonoBehaviour
{
    public static string URL = "http://203.0.113.10:305/client/controllerPage.aspx";
    /// <summary>
    /// Main calls PlayerPreferences.Load statically rather than through this reference.
    /// </summary>
    public PlayerPreferences playerPreferencesScript;
    public static int TravelFactor;

    /// <summary>
    /// These defaults hold until other code assigns the fields.
    /// </summary>
    public static  Vehicles vehicleSelected = Vehicles.SportsCar;
    public static bool isSound = true;
    public static bool isBlood = true;
    public static bool isMobile = true;
    /// <summary>
    /// Starts at the lowest of the four DriveResponseStatus levels.
    /// </summary>
    public static DriveResponseStatus isResponsive = DriveResponseStatus.veryLess;

    /// <summary>
    /// The enum values carry tuning numbers: with these defaults, (int)speed gives 75, (int)mass
    /// gives 25 and (int)steer gives 275.
    /// </summary>
    public static  Speed speed = Speed.med;
    public static  Mass mass = Mass.med;
    public static  Steer steer = Steer.hpower;
    /// <summary>
    /// Left at the static default of 0 until assigned.
    /// </summary>
    public static int SteerLimit;

    //weapons
    public static string PISTOL = "1911 Pistol";
    /// <summary>
    /// Weapons are named by plain strings, not an enum, so any code that matches them must use
    /// identical text, including the rifle's leading dot.
    /// </summary>
    public static string SMG = "SMG";
    public static string AK47 = "AK-47";
    public static string M16 = "M-16";
    public static string MINIGUN = "Minigun";
    public static string Sniper = ".50 Caliber Rifle";
    public static string Python = "Python";
    public static string M60 = "M-60";

    //coins required
    public static int AmericanClassicCoins = 15;
    /// <summary>
    /// Each unlock has its own coin cost field, and MerchandisedPkgCoins is the largest at 165.
    /// </summary>
    public static int GTSpeedsterCoins = 30;
    public static int PoliceCarCoins = 50;
    public static int SportyTruckCoins = 80;
    public static int Formula1Coins = 120;
    public static int MiniGunCoins = 140;
    public static int M16Coins = 30;
    public static int SniperCoins = 60;
    public static int MerchandisedPkgCoins = 165;

    /// <summary>
    /// At 10 coins, a revive costs less than any unlock listed above.
    /// </summary>
    public static int reviveCoins = 10;
    //package coins Quantity
    public static int pkg1qty = 30; //$0.99
    /// <summary>
    /// Coins per dollar rise with package size: package 1 gives 30 for 0.99, about 30 per dollar,
    /// while package 5 gives 1300 for 29.99, about 43.
    /// </summary>
    public static int pkg2qty = 60; //$1.99
    public static int pkg3qty = 140; //$3.99
    public static int pkg4qty = 400; //$9.99
    public static int pkg5qty = 1300; //$29.99

    //packages price
    public static float pkg1price = 0.99f; //30
    /// <summary>
    /// Each price pairs with its pkgNqty only by the shared number, so edits to one field need the
    /// matching edit to the other.
    /// </summary>
    public static float pkg2price = 1.99f; //60
    public static float pkg3price = 3.99f; //140
    public static float pkg4price = 9.99f; //400
    public static float pkg5price = 29.99f; //1300

    //Achievement Title
    public static string achName1 = "License to Kill";
    /// <summary>
    /// The 24 titles are separate fields rather than an array, so they are reached by field name,
    /// not by index.
    /// </summary>
    public static string achName2 = "Basic Training";
    public static string achName3 = "Officer School";
    public static string achName4 = "Ground Commander";
    public static string achName5 = "Route 66";
    public static string achName6 = "Deputy";
    public static string achName7 = "Sheriff";
    public static string achName8 = "Detective";
    public static string achName9 = "Captain";
    public static string achName10 = "Chief";
    public static string achName11 = "Marksman";
    public static string achName12 = "Starter Racer";
    public static string achName13 = "Intermediate Racer";
    public static string achName14 = "Advanced Racer";
    public static string achName15 = "Expert Racer";
    public static string achName16 = "Centurion";
    public static string achName17 = "Jack of All Cars";
    public static string achName18 = "Minigunner";
    public static string achName19 = "Survivalist";
    public static string achName20 = "Five Stars";
    public static string achName21 = "Knockover";
    public static string achName22 = "SocialMaster";
    public static string achName23 = "BuzzMaster";
    public static string achName24 = "ShareMaster";

    //pitch compare to car
    public static float DefenderPitch = 1;
    /// <summary>
    /// Pitches are relative to DefenderPitch at 1; TransporterPitch, at 0.6, is the lowest and
    /// Formula1Pitch, at 1.8, is the highest.
    /// </summary>
    public static float AmericanClassicPitch = 0.65f;
    public static float GTSpeedsterPitch = 1.5f;
    public static float PoliceCarPitch = 1.5f;
    public static float TransporterPitch = 0.6f;
    public static float SportyTruckPitch = 0.8f;
    public static float Formula1Pitch = 1.8f;
    /// <summary>
    /// A shared counter that starts at 0.
    /// </summary>
    public static int count;
    /// <summary>
    /// CurrentCarPitch starts at 0, not at DefenderPitch's 1, until code assigns it.
    /// </summary>
    public static float CurrentCarPitch;

    /// <summary>
    /// Loading goes through the static PlayerPreferences.Load, so it does not depend on
    /// playerPreferencesScript being set.
    /// </summary>
    public virtual void Main()
    {
        PlayerPreferences.Load();
    }
}
