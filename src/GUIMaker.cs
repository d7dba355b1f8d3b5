using System;
using System.Linq;
using UnityEngine;

/// <summary>
/// Setup screen that shows tuning values as text, writes them back to the statics on every GUI
/// pass, then loads the main scene.
/// </summary>
[Serializable]
public class GUIMaker : MonoBehaviour
{
    public Texture2D icon;

    //These are the collection of damage effect on the player vehicle.
    
    [System.NonSerialized]
    public static float rollover_rate = 2.75f;//This is the rollover rate setting such that after every n miles rollover the road.
    
    [System.NonSerialized]
    public static float rollover_animation_speed = 0.8f;//The effectively controls how fast the camera flash as it rolls-over
    
    //--------------------------------------

    [System.NonSerialized]
    public static float pistol_fireRate = 0.5f; //initial fireRate for the pistol.
    [System.NonSerialized]
    public static float smg_fireRate = 0.1f; //initial fireRate for the smg.
    [System.NonSerialized]
    public static float ak47_fireRate = 0.15f; //initial fireRate for the ak47.

    //-----------------
    [System.NonSerialized]
    public static float m16_fireRate = 0.1f;
    [System.NonSerialized]
    public static float minigun_fireRate = 0.05f;
    [System.NonSerialized]
    public static float sniper_fireRate = 1f;
    [System.NonSerialized]
    public static float python_fireRate = 0.5f;
    [System.NonSerialized]
    public static float m60_fireRate = 0.15f;



    [System.NonSerialized]
    public static float fireReloadDelay = 0.8f; // reload delay.

    //--------------
    [System.NonSerialized]
    public static int firstSpawnTime; //this is the furst spawn time for the enemy.


    [System.NonSerialized]
    public static int steerFactor = 45; //steer factor to divide the change in position with.


    [System.NonSerialized]
    public static int steerSmoothLimit = 20; //when the mouse position is steered to more than this limit, the steer coefficient is decreased 
                                             //to a smaller value, so that the the steering can become more smooth.

    [System.NonSerialized]
    public static float multiplysteerX = 0.05f;//this multiplies the follow waypoint to amplify the difference in x you give it
    [System.NonSerialized]
    public static float multiplysteerY = 0.0075f;//this multiplies the follow waypoint to amplify the difference in y you give it
    [System.NonSerialized]
    public static int repeatSpawnTime = 3; //enemy spawns every few seconds in their respective destinations in Advanced menu

    [System.NonSerialized]
    public static int rateOfJump = 45; //controlFuelBox
    [System.NonSerialized]
    public static int jumpRange = 30; //The range at which the perferred fuel tank will jump to the road and travel for 
                                      //a longer time for easy collection by the player.
    [System.NonSerialized]
    public static int DeathRollx = 1;//playerVehicle
    [System.NonSerialized]
    public static int DeathRolly = -3;//playerVehicle
    [System.NonSerialized]
    public static int DeathRollz = -5;//playerVehicle

    [System.NonSerialized]
    public static float milesTravelFactorDiv = 12500;

    [System.NonSerialized]
    public static int cameraHeight = 15; //cameraHeight of the main camera.

    [System.NonSerialized]
    public static int cameraDistance = 24; //camera distance from the player vehicle.

    [System.NonSerialized]
    public static int cameraView = 70; //camera fov.

    [System.NonSerialized]
    public static int distance_lvl_1 = 170; //distance for terrain level 1.

    [System.NonSerialized]
    public static int distance_lvl_2 = 150; //distance for terrain level 2.

    [System.NonSerialized]
    public static int distance_lvl_3 = 135; //distance for terrain level 3.

    [System.NonSerialized]
    public static int distance_lvl_4 = 120; //distance for terrain level 4.

    [System.NonSerialized]
    public static int distance_lvl_5 = 105; //distance for terrain level 5.

    [System.NonSerialized]
    public static int distance_lvl_6 = 90; //distance for terrain level 6.

    [System.NonSerialized]
    public static int numelem1 = 6; //numberof element for level 1.

    [System.NonSerialized]
    public static int numelem2 = 12; //numberof element for level 2.

    [System.NonSerialized]
    public static int numelem3 = 16; //numberof element for level 3.

    [System.NonSerialized]
    public static int numelem4 = 20; //numberof element for level 4.

    [System.NonSerialized]
    public static int numelem5 = 24; //numberof element for level 5.

    [System.NonSerialized]
    public static int numelem6 = 28; //numberof element for level 6.

    [System.NonSerialized]
    public static float steerHitHurdle = 70f;//How pneumatic will the imact be when you hit a hurdle?

    [System.NonSerialized]
    public static int isFuelPumpOrContainer = 0; //this is the flg to decide whether or not to initialize fuel container or fuel pump.

    [System.NonSerialized]
    public static int fuelContainerLvl_0 = 2;// number of fuel container per render to initialize at level 0.

    [System.NonSerialized]
    public static int fuelContainerLvl_1 = 2; //number of fuel container per render to initialize at level 1.

    [System.NonSerialized]
    public static int fuelContainerLvl_2 = 3; //number of fuel container per render to initialize at level 2.

    [System.NonSerialized]
    public static int fuelContainerLvl_3 = 2; //number of fuel container per render to initialize at level 3.

    [System.NonSerialized]
    public static int fuelContainerLvl_4 = 2; //number of fuel container per render to initialize at level 4.

    [System.NonSerialized]
    public static int fuelContainerLvl_5 = 3; //number of fuel container per render to initialize at level 5.

    [System.NonSerialized]
    public static int fuelContainerLvl_6 = 2; //number of fuel container per render to initialize at level 6.




    [System.NonSerialized]
    public static float refill = 800; //this is the fuel drained by each fuel collected, higher the refill more the fuel added.

    [System.NonSerialized]
    public static float fuelTankCapacity = 4400; //this is the maximum fuel capacity.

    [System.NonSerialized]
    public static int fuelContainerPositionX = 10; //this is the fuel containers horizontal position at left or right.

    [System.NonSerialized]
    public static int fuelPumpPositionX = 25; //this is the fuel pump horizontal position at left or right.

    //these are the textfields, that takes the input values from the player.
    private string strrollover_rate = (rollover_rate).ToString();
    /// <summary>
    /// Each text takes its static's value when the component is created. Both ToString and
    /// float.Parse below use the current culture, so the decimal separator round-trips.
    /// </summary>
    private string strrollover_animation_speed = ( rollover_animation_speed).ToString();
    private string strpistol_fireRate = (pistol_fireRate).ToString();
    private string strsmg_fireRate = (smg_fireRate).ToString();
    private string strak47_fireRate = (ak47_fireRate).ToString();
    private string strm16_fireRate = (m16_fireRate).ToString();
    private string strminigun_fireRate = (minigun_fireRate).ToString();
    private string strpython_fireRate = (python_fireRate).ToString();
    private string strm60_fireRate = (m60_fireRate).ToString();
    private string strfireReloadDelay = (fireReloadDelay).ToString();
    /// <summary>
    /// TravelFactor and SteerLimit start from UserPrefs and are written back through the Speed and
    /// Steer enums.
    /// </summary>
    private string stringToEditTravelFactor = (UserPrefs.TravelFactor).ToString();
    private string stringToEditsteerLimit = (UserPrefs.SteerLimit).ToString();
    private string stringToEditsteerFactor = (steerFactor).ToString();
    private string stringToEditsteerSmoothLimit = (steerSmoothLimit).ToString();
    private string stringmultiplysteerX = (multiplysteerX).ToString();
    private string stringmultiplysteerY = (multiplysteerY).ToString();
    private string stringFirstSpawnTime = (firstSpawnTime).ToString();
    private string stringRepeatSpawnTime = (repeatSpawnTime).ToString();
    private string stringrateOfJump = (rateOfJump).ToString();
    private string stringOfJumpRange = (jumpRange).ToString();


    private string stringDeathRollx = (DeathRollx).ToString();
    private string stringDeathRolly = (DeathRolly).ToString();
    private string stringDeathRollz = (DeathRollz).ToString();
    private string defaultmilesTravelFactorDiv = (milesTravelFactorDiv).ToString();
    private string stringcameraHeight = (cameraHeight).ToString();
    private string stringcameraDistance = (cameraDistance).ToString();
    private string stringcameraView = (cameraView).ToString();
    private string stringdistance_lvl_1 = (distance_lvl_1).ToString();
    private string stringdistance_lvl_2 = (distance_lvl_2).ToString();
    private string stringdistance_lvl_3 = (distance_lvl_3).ToString();
    private string stringdistance_lvl_4 = (distance_lvl_4).ToString();
    private string stringdistance_lvl_5 = (distance_lvl_5).ToString();
    private string stringdistance_lvl_6 = (distance_lvl_6).ToString();
    private string stringnumelem1 = (numelem1).ToString();
    private string stringnumelem2 = (numelem2).ToString();
    private string stringnumelem3 = (numelem3).ToString();
    private string stringnumelem4 = (numelem4).ToString();
    private string stringnumelem5 = (numelem5).ToString();
    private string stringnumelem6 = (numelem6).ToString();
    private string stringsteerHitHurdle = (steerHitHurdle).ToString();

    private string stringfuelContainerLvl_0 = (fuelContainerLvl_0).ToString();
    private string stringfuelContainerLvl_1 = (fuelContainerLvl_1).ToString();
    private string stringfuelContainerLvl_2 = (fuelContainerLvl_2).ToString();
    private string stringfuelContainerLvl_3 = (fuelContainerLvl_3).ToString();
    private string stringfuelContainerLvl_4 = (fuelContainerLvl_4).ToString();
    private string stringfuelContainerLvl_5 = (fuelContainerLvl_5).ToString();
    private string stringfuelContainerLvl_6 = (fuelContainerLvl_6).ToString();
    private string stringrefill = (refill).ToString();
    private string stringfuelTankCapacity = (fuelTankCapacity).ToString();
    private string stringfuelContainerPositionX = (fuelContainerPositionX).ToString();
    private string stringfuelPumpPositionX = (fuelPumpPositionX).ToString();

    [System.NonSerialized]
    public static bool CheatMode;//this is the flag to turn off/on the back log decrease for cheat mode from players request.
    private string stringisFuelPumpOrContainer = (isFuelPumpOrContainer).ToString();

    public Vector2 scrollPostion;

    public GUIMaker()
    {
        strrollover_rate = strrollover_rate + string.Empty;
        strrollover_animation_speed = strrollover_animation_speed + string.Empty;
        strpistol_fireRate = strpistol_fireRate + string.Empty;
        strsmg_fireRate = strsmg_fireRate + string.Empty;
        strak47_fireRate = strak47_fireRate + string.Empty;
        strm16_fireRate = strm16_fireRate + string.Empty;
        strminigun_fireRate = strminigun_fireRate + string.Empty;
        strpython_fireRate = strpython_fireRate + string.Empty;
        strm60_fireRate = strm60_fireRate + string.Empty;
        strfireReloadDelay = strfireReloadDelay + string.Empty;
        stringToEditTravelFactor = stringToEditTravelFactor + string.Empty;
        stringToEditsteerLimit = stringToEditsteerLimit + string.Empty;
        stringToEditsteerFactor = stringToEditsteerFactor + string.Empty;
        stringToEditsteerSmoothLimit = stringToEditsteerSmoothLimit + string.Empty;
        stringmultiplysteerX = stringmultiplysteerX + string.Empty;
        stringmultiplysteerY = stringmultiplysteerY + string.Empty;
        stringFirstSpawnTime = stringFirstSpawnTime + string.Empty;
        stringRepeatSpawnTime = stringRepeatSpawnTime + string.Empty;
        stringrateOfJump = stringrateOfJump + string.Empty;
        stringOfJumpRange = stringOfJumpRange + string.Empty;

        stringDeathRollx = stringDeathRollx + string.Empty;
        stringDeathRolly = stringDeathRolly + string.Empty;
        stringDeathRollz = stringDeathRollz + string.Empty;
        defaultmilesTravelFactorDiv = defaultmilesTravelFactorDiv + string.Empty;
        stringcameraHeight = stringcameraHeight + string.Empty;
        stringcameraDistance = stringcameraDistance + string.Empty;
        stringcameraView = stringcameraView + string.Empty;
        stringdistance_lvl_1 = stringdistance_lvl_1 + string.Empty;
        stringdistance_lvl_2 = stringdistance_lvl_2 + string.Empty;
        stringdistance_lvl_3 = stringdistance_lvl_3 + string.Empty;
        stringdistance_lvl_4 = stringdistance_lvl_4 + string.Empty;
        stringdistance_lvl_5 = stringdistance_lvl_5 + string.Empty;
        stringdistance_lvl_6 = stringdistance_lvl_6 + string.Empty;
        stringnumelem1 = stringnumelem1 + string.Empty;
        stringnumelem2 = stringnumelem2 + string.Empty;
        stringnumelem3 = stringnumelem3 + string.Empty;
        stringnumelem4 = stringnumelem4 + string.Empty;
        stringnumelem5 = stringnumelem5 + string.Empty;
        stringnumelem6 = stringnumelem6 + string.Empty;
        stringsteerHitHurdle = stringsteerHitHurdle + string.Empty;

        stringfuelContainerLvl_0 = stringfuelContainerLvl_0 + string.Empty;
        stringfuelContainerLvl_1 = stringfuelContainerLvl_1 + string.Empty;
        stringfuelContainerLvl_2 = stringfuelContainerLvl_2 + string.Empty;
        stringfuelContainerLvl_3 = stringfuelContainerLvl_3 + string.Empty;
        stringfuelContainerLvl_4 = stringfuelContainerLvl_4 + string.Empty;
        stringfuelContainerLvl_5 = stringfuelContainerLvl_5 + string.Empty;
        stringfuelContainerLvl_6 = stringfuelContainerLvl_6 + string.Empty;
        stringrefill = stringrefill + string.Empty;
        stringfuelTankCapacity = stringfuelTankCapacity + string.Empty;
        stringfuelContainerPositionX = stringfuelContainerPositionX + string.Empty;
        stringfuelPumpPositionX = stringfuelPumpPositionX + string.Empty;
        stringisFuelPumpOrContainer = stringisFuelPumpOrContainer + string.Empty;
    }


    public void OnGUI()
    {
        // Labels count from One while the fields count from 0, so "level One" edits
        // fuelContainerLvl_0 and "level Seven" edits fuelContainerLvl_6.
        GUI.Label(new Rect(20, 40, 270, 100), "No Of Fuel Formations In level One ");
        // The last argument caps each field at 25 characters.
        stringfuelContainerLvl_0 = GUI.TextField(new Rect(280, 40, 60, 20), stringfuelContainerLvl_0, 25);

        GUI.Label(new Rect(20, 70, 270, 100), "No Of Fuel Formations In level Two ");
        stringfuelContainerLvl_1 = GUI.TextField(new Rect(280, 70, 60, 20), stringfuelContainerLvl_1, 25);

        GUI.Label(new Rect(20, 100, 270, 100), "No Of Fuel Formations In level Three ");
        stringfuelContainerLvl_2 = GUI.TextField(new Rect(280, 100, 60, 20), stringfuelContainerLvl_2, 25);

        GUI.Label(new Rect(20, 130, 270, 100), "No Of Fuel Formations In level Four ");
        stringfuelContainerLvl_3 = GUI.TextField(new Rect(280, 130, 60, 20), stringfuelContainerLvl_3, 25);

        GUI.Label(new Rect(20, 160, 270, 100), "No Of Fuel Formations In level Five ");
        stringfuelContainerLvl_4 = GUI.TextField(new Rect(280, 160, 60, 20), stringfuelContainerLvl_4, 25);

        GUI.Label(new Rect(20, 190, 270, 100), "No Of Fuel Formations In level Six ");
        stringfuelContainerLvl_5 = GUI.TextField(new Rect(280, 190, 60, 20), stringfuelContainerLvl_5, 25);

        GUI.Label(new Rect(20, 210, 270, 100), "No Of Fuel Formations In level Seven ");
        stringfuelContainerLvl_6 = GUI.TextField(new Rect(280, 210, 60, 20), stringfuelContainerLvl_6, 25);

        // Whatever integer is typed is stored, not only 0 or 1.
        GUI.Label(new Rect(20, 270, 180, 100), "Fuel Container or Pump(0 for Container and 1 for pump)");
        stringisFuelPumpOrContainer = GUI.TextField(new Rect(190, 270, 60, 20), stringisFuelPumpOrContainer, 25);

        GUI.Label(new Rect(20, 300, 180, 100), "Fuel Container Road Position");
        stringfuelContainerPositionX = GUI.TextField(new Rect(190, 300, 60, 20), stringfuelContainerPositionX, 25);

        GUI.Label(new Rect(20, 330, 180, 100), "Fuel Pump Road Position");
        stringfuelPumpPositionX = GUI.TextField(new Rect(190, 330, 60, 20), stringfuelPumpPositionX, 25);

        // Every GUI pass parses all these texts again. int.Parse and float.Parse throw on empty or
        // non-numeric text, which ends the pass before the later values are set and before the
        // PLAY button is drawn.
        pistol_fireRate = float.Parse(strpistol_fireRate);
        smg_fireRate = float.Parse(strsmg_fireRate);
        ak47_fireRate = float.Parse(strak47_fireRate);

        fireReloadDelay = float.Parse(strfireReloadDelay);

        // Casting an int to an enum does not check for a named member, so any parsed number, say
        // 7, comes back unchanged into TravelFactor.
        UserPrefs.speed = (Speed)int.Parse(stringToEditTravelFactor);
        UserPrefs.TravelFactor = (int)UserPrefs.speed;

        UserPrefs.steer = (Steer)int.Parse(stringToEditsteerLimit);
        UserPrefs.SteerLimit = (int)UserPrefs.steer;

        // Casting the parsed float to int drops the fraction toward zero: "2.9" gives 2 and "-2.9"
        // gives -2.
        steerFactor = (int)float.Parse(stringToEditsteerFactor);
        steerSmoothLimit = (int)float.Parse(stringToEditsteerSmoothLimit);
        multiplysteerX = float.Parse(stringmultiplysteerX);
        multiplysteerY = float.Parse(stringmultiplysteerY);
        firstSpawnTime = (int)float.Parse(stringFirstSpawnTime);
        repeatSpawnTime = (int)float.Parse(stringRepeatSpawnTime);

        rateOfJump = int.Parse(stringrateOfJump);
        jumpRange = int.Parse(stringOfJumpRange);

        DeathRollx = int.Parse(stringDeathRollx);
        DeathRolly = int.Parse(stringDeathRolly);
        DeathRollz = int.Parse(stringDeathRollz);
        milesTravelFactorDiv = float.Parse(defaultmilesTravelFactorDiv);
        cameraHeight = int.Parse(stringcameraHeight);
        cameraDistance = int.Parse(stringcameraDistance);
        cameraView = int.Parse(stringcameraView);

        steerHitHurdle = float.Parse(stringsteerHitHurdle);

        distance_lvl_1 = int.Parse(stringdistance_lvl_1);
        distance_lvl_2 = int.Parse(stringdistance_lvl_2);
        distance_lvl_3 = int.Parse(stringdistance_lvl_3);
        distance_lvl_4 = int.Parse(stringdistance_lvl_4);
        distance_lvl_5 = int.Parse(stringdistance_lvl_5);
        distance_lvl_6 = int.Parse(stringdistance_lvl_6);

        numelem1 = int.Parse(stringnumelem1);
        numelem2 = int.Parse(stringnumelem2);
        numelem3 = int.Parse(stringnumelem3);
        numelem4 = int.Parse(stringnumelem4);
        numelem5 = int.Parse(stringnumelem5);
        numelem6 = int.Parse(stringnumelem6);

        int n;
        // TryParse keeps the last good value while a field holds text that is not an integer, such
        // as an empty field mid-edit, so these lines never throw.
        if (int.TryParse(stringfuelContainerLvl_0, out n)) fuelContainerLvl_0 = n;
        if (int.TryParse(stringfuelContainerLvl_1, out n)) fuelContainerLvl_1 = n;
        if (int.TryParse(stringfuelContainerLvl_2, out n)) fuelContainerLvl_2 = n;
        if (int.TryParse(stringfuelContainerLvl_3, out n)) fuelContainerLvl_3 = n;
        if (int.TryParse(stringfuelContainerLvl_4, out n)) fuelContainerLvl_4 = n;
        if (int.TryParse(stringfuelContainerLvl_5, out n)) fuelContainerLvl_5 = n;
        if (int.TryParse(stringfuelContainerLvl_6, out n)) fuelContainerLvl_6 = n;

        // These two use float.Parse, unlike the TryParse fields around them, so their text must
        // stay a valid number.
        refill = float.Parse(stringrefill);
        fuelTankCapacity = float.Parse(stringfuelTankCapacity);
        if (int.TryParse(stringfuelContainerPositionX, out n)) fuelContainerPositionX = n;
        if (int.TryParse(stringfuelPumpPositionX, out n)) fuelPumpPositionX = n;

        if (int.TryParse(stringisFuelPumpOrContainer, out n)) isFuelPumpOrContainer = n;

        // The statics set above outlive the scene change, which is how the main scene sees the
        // edited values.
        if (GUI.Button(new Rect(400, 360, 100, 75), "PLAY")) Application.LoadLevel("Main Scene");
    }
}
