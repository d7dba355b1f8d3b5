/*
 * Keeps the player's weapons, ammo counters and the weapon-switch flow. Start fills the shared
 * static weaponsArray from StartClickingWeaponMenu.WeaponCollection and equips entry 0. Update
 * watches for a tap or click in the bottom-right corner, pauses time while the switch screen is
 * open, then applies the chosen weapon through WeaponSelection. Fire spends the instance counters
 * currentBullet and currentAmmo and reloads from reserve. When a weapon is empty it calls
 * SwitchEmptyWeapon, which writes the counters back into weaponsArray and equips another weapon
 * that still has ammo. Other classes share state through the static fields, such as
 * CurrentSelectedWeapon, fireRate, currentDamageRate and reloadTime.
 */
using System;using Boo.Lang;using Boo.Lang.Runtime;using UnityEngine;using UnityScript.Lang;[Serializable]
public class Weapons : MonoBehaviour
{
    public PlayerPreferences playerPreferencesScript;
    [NonSerialized]
    public static bool reloadDelay;
    [NonSerialized]
    public static float fireRate;
    [NonSerialized]
    public static bool screenSwitch;
    [NonSerialized]
    public static UnityScript.Lang.Array weaponsArray;
    [NonSerialized]
    public static bool WeaponSlectionClicked;
    [NonSerialized]
    public static string CurrentSelectedWeapon;
    [NonSerialized]
    public static float currentDamageRate;
    public Weapon TempWeapon;
    public string curWeaponName;
    public GUIStyle buttonStyle;
    public Weapon currentWeapon;
    public GUIText bulletCount;
    public GUIText ammoCount;
    public int currentBullet;
    public int currentAmmo;
    public GameObject soundMangerObject;
    [NonSerialized]
    public static float reloadTime;
    /// <summary>
    /// Counts weapons emptied through SwitchEmptyWeapon, capped at 3. Update raises
    /// PlayerPreferences.allGunsEmpty once it reaches 3.
    /// </summary>
    public int testWeaponCount;

    public virtual void Update()
    {
        if (!PlayerPreferences.allGunsEmpty && this.testWeaponCount >= 3)
            PlayerPreferences.allGunsEmpty = true;
        // Input and the switch flow only run in play, resume or switch states. In the tutorial
        // they also run during step 4, once movement is 2.
        if (GameState.gameState == GameStatus.Resume || GameState.gameState == GameStatus.Normal || (GameState.gameState == GameStatus.Tutorial && PlayerPreferences.tutorialStep == 4 && TutorialTransaction.movement == 2) || GameState.gameState == GameStatus.SwitchWeapon)
        {
            if (UserPrefs.isMobile)
            {
                if (Input.touchCount > 0)
                    if (Input.GetTouch(0).phase == TouchPhase.Began)
                    {
                        var touch = Input.GetTouch(0);
                        // The hot zone is the bottom-right corner: x of at least Screen.width -
                        // 200 and y of at most 75, measured from the bottom-left. On a 1280-wide
                        // screen, touches with x from 1080 and y up to 75 open the weapon switch.
                        if (!(touch.position.x < (Screen.width - 200)) && !(touch.position.y > 75))
                        {
                            // A tap here during tutorial step 4 advances the tutorial by setting
                            // movement to 3 and logs the step to two analytics services.
                            if (GameState.gameState == GameStatus.Tutorial && PlayerPreferences.tutorialStep == 4 && TutorialTransaction.movement == 2)
                            {
                                TutorialTransaction.movement = 3;
                                FlurryAndroid.logEvent("Tutorial, Step 4 (Switch Weapon) Complete");
                                RRSocialNetworkPluginKit.postToApsalar("Tutorial, Step 4 (Switch Weapon) Complete");
                            }
                            WeaponSlectionClicked = true;
                            screenSwitch = true;
                            // An empty CurrentSelectedWeapon marks that no choice has been made
                            // yet. The branch below uses it to tell a cancelled switch from a real
                            // pick.
                            CurrentSelectedWeapon = String.Empty;
                            GameState.gameState = GameStatus.SwitchWeapon;
                        }
                    }
            }
            else if (Input.GetMouseButtonDown(0))
                if (!(Input.mousePosition.x < (Screen.width - 200)) && !(Input.mousePosition.y > 75))
                {
                    if (GameState.gameState == GameStatus.Tutorial && PlayerPreferences.tutorialStep == 4 && TutorialTransaction.movement == 2)
                    {
                        TutorialTransaction.movement = 3;
                        FlurryAndroid.logEvent("Tutorial, Step 4 (Switch Weapon) Complete");
                        RRSocialNetworkPluginKit.postToApsalar("Tutorial, Step 4 (Switch Weapon) Complete");
                    }
                    WeaponSlectionClicked = true;
                    screenSwitch = true;
                    CurrentSelectedWeapon = String.Empty;
                    GameState.gameState = GameStatus.SwitchWeapon;
                }
            // While the switch is open, time is frozen every frame. Nothing else happens until
            // other code clears screenSwitch.
            if (WeaponSlectionClicked)
            {
                Time.timeScale = 0;
                if (!screenSwitch)
                    if (CurrentSelectedWeapon == String.Empty)
                    {
                        Time.timeScale = 1;
                        CurrentSelectedWeapon = this.curWeaponName;
                        UpdateWeaponAmno(this.curWeaponName);
                    }
                    else
                    {
                        Time.timeScale = 1;
                        UpdateWeaponAmno(this.curWeaponName);
                        WeaponSelection(CurrentSelectedWeapon);
                        // The tutorial resumes play directly. Normal play goes to the Ready state
                        // and sets CountDown.isSWeapon.
                        if (PlayerPreferences.isTutorial)
                            GameState.gameState = GameStatus.Resume;
                        else
                        {
                            GameState.gameState = GameStatus.Ready;
                            CountDown.isSWeapon = true;
                        }
                    }
            }
            else
                UpdateWeaponAmno(this.curWeaponName);
        }
    }

    /// <summary>
    /// Copies the live counters into every array entry whose name matches. The reserve is stored in
    /// both totalAmmo and remainingBullets. This must run before WeaponSelection replaces the
    /// counters, or the old weapon's ammo would be lost.
    /// </summary>
    public virtual void UpdateWeaponAmno(string weaponType)
    {
        Weapon weapon = null;
        for (int x = 0; x < weaponsArray.length; x++)
        {
            weapon = (weaponsArray[x] as Weapon);
            if (weapon.name == weaponType)
            {
                weapon.totalAmmo = this.currentAmmo;
                weapon.curBullet = this.currentBullet;
                weapon.remainingBullets = this.currentAmmo;
                weaponsArray[x] = weapon;
            }
        }
    }

    public virtual void WeaponSelection(string weaponType)
    {
        this.currentWeapon = GetWeapon(weaponType);
        if (!RuntimeServices.EqualityOperator((currentWeapon), null))
        {
            // A saved curBullet of 0 means nothing was stored, so the magazine starts full at
            // ammoCapacity. If the name is not found, nothing changes and the switch flag stays
            // set.
            if (this.currentWeapon.curBullet != 0)
                this.currentBullet = this.currentWeapon.curBullet;
            else
                this.currentBullet = this.currentWeapon.ammoCapacity;
            this.currentAmmo = this.currentWeapon.totalAmmo;
            currentDamageRate = this.currentWeapon.damage;
            fireRate = this.currentWeapon.fireRate;
            updateAmmoText();
            updateBulletText();
            this.soundMangerObject = GameObject.Find("SoundManager");
            WeaponSlectionClicked = false;
            this.curWeaponName = weaponType;
        }
    }

    /// <summary>
    /// Linear search that returns the first entry with a matching name, or null.
    /// </summary>
    public virtual Weapon GetWeapon(string weaponName)
    {
        Weapon weapon = null;
        for (int x = 0; x < weaponsArray.length; x++)
        {
            weapon = (weaponsArray[x] as Weapon);
            if (weapon.name == weaponName)
                return (Weapon)weaponsArray[x];
        }
        return null;
    }

    /// <summary>
    /// Called by Fire when the magazine is empty.
    /// </summary>
    public virtual void SwitchEmptyWeapon()
    {
        Weapon weapon = null;
        var x = 0;
        for (; x < weaponsArray.length; x++)
        {
            weapon = (weaponsArray[x] as Weapon);
            if (weapon.name == CurrentSelectedWeapon)
            {
                // Writing currentBullet, which is 0 when called from Fire, into ammoCapacity means
                // the emptied weapon can only be chosen again below if its totalAmmo is above 0.
                weapon.ammoCapacity = this.currentBullet;
                weapon.curBullet = this.currentBullet;
                weapon.totalAmmo = this.currentAmmo;
                weaponsArray[x] = weapon;
                if (this.testWeaponCount < 3)
                    this.testWeaponCount++;
            }
        }
        x = 0;
        // Every weapon with ammo left is selected in turn, so the last qualifying one in array
        // order ends up equipped. If none qualify, the current weapon stays.
        for (; x < weaponsArray.length; x++)
        {
            weapon = (weaponsArray[x] as Weapon);
            if (weapon.totalAmmo > 0 || weapon.ammoCapacity > 0)
            {
                CurrentSelectedWeapon = weapon.name;
                WeaponSelection(weapon.name);
            }
        }
    }

    public virtual void Start()
    {
        // Both values are cast to int before being passed, and truncation turns 0.5 and 0.015 into
        // 0.
        float pFireRate = 0.5f;
        float sFireRate = 0.015f;
        weaponsArray = new UnityScript.Lang.Array();
        for (int i = 0; i < StartClickingWeaponMenu.WeaponCollection.length; i++)
        {
            // Each collection value from 1 to 8 maps to one weapon at the same index. Other values
            // leave that slot unset.
            if (RuntimeServices.EqualityOperator((StartClickingWeaponMenu.WeaponCollection[i]), 1))
                weaponsArray[i] = new Weapon(UserPrefs.PISTOL, 1.43f, GUIMaker.pistol_fireRate, ((int)pFireRate), 9, 141, "The default weapon for soliders, generals, and zombie slayers." + "\t");
            if (RuntimeServices.EqualityOperator((StartClickingWeaponMenu.WeaponCollection[i]), 2))
                weaponsArray[i] = new Weapon(UserPrefs.SMG, 1.43f, GUIMaker.smg_fireRate, ((int)pFireRate), 20, 180, "The cartridge of a pistol combined with the auto fire of a machine gun.");
            if (RuntimeServices.EqualityOperator((StartClickingWeaponMenu.WeaponCollection[i]), 3))
                weaponsArray[i] = new Weapon(UserPrefs.AK47, 2f, GUIMaker.ak47_fireRate, ((int)pFireRate), 40, 80, "The most popular assault rifle. Produces significant wounds in zombie tissue.");
            if (RuntimeServices.EqualityOperator((StartClickingWeaponMenu.WeaponCollection[i]), 4))
                weaponsArray[i] = new Weapon(UserPrefs.M16, 2f, GUIMaker.m16_fireRate, ((int)pFireRate), 30, 120, "Great for jungle warfare and for killing zombies too!");
            if (RuntimeServices.EqualityOperator((StartClickingWeaponMenu.WeaponCollection[i]), 5))
                weaponsArray[i] = new Weapon(UserPrefs.MINIGUN, 2f, GUIMaker.minigun_fireRate, ((int)pFireRate), 600, 0, "Typically mounted on helicopters and, sometimes, on zombie-killing vehicles. ");
            if (RuntimeServices.EqualityOperator((StartClickingWeaponMenu.WeaponCollection[i]), 6))
                weaponsArray[i] = new Weapon(UserPrefs.Sniper, 30f, GUIMaker.sniper_fireRate, ((int)sFireRate), 1, 39, "Used to immobilize vehicles, aircraft, boats, and zombies as well. ");
            if (RuntimeServices.EqualityOperator((StartClickingWeaponMenu.WeaponCollection[i]), 7))
                weaponsArray[i] = new Weapon(UserPrefs.Python, 2f, GUIMaker.python_fireRate, ((int)pFireRate), 6, 144, "Experts say: the finest production revolver ever made.");
            if (RuntimeServices.EqualityOperator((StartClickingWeaponMenu.WeaponCollection[i]), 8))
                weaponsArray[i] = new Weapon(UserPrefs.M60, 2f, GUIMaker.m60_fireRate, ((int)pFireRate), 100, 100, "Machine gun used by the likes of Rambo and, now, you.");
        }
        // Entry 0 must hold a weapon, because its name and counters are read right away. The
        // weapon starts with a full magazine and its full reserve.
        this.currentWeapon = (weaponsArray[0] as Weapon);
        this.curWeaponName = this.currentWeapon.name;
        CurrentSelectedWeapon = this.currentWeapon.name;
        this.currentBullet = this.currentWeapon.ammoCapacity;
        this.currentAmmo = this.currentWeapon.totalAmmo;
        currentDamageRate = this.currentWeapon.damage;
        fireRate = this.currentWeapon.fireRate;
        updateAmmoText();
        updateBulletText();
        this.soundMangerObject = GameObject.Find("SoundManager");
    }

    /// <summary>
    /// Returns true whenever a round is spent. It returns false when the magazine is already empty,
    /// and in that case it switches weapons instead.
    /// </summary>
    public virtual bool Fire()
    {
        if (GameState.gameState == GameStatus.Normal || GameState.gameState == GameStatus.Resume || GameState.gameState == GameStatus.Tutorial || Time.timeScale != 0)
        {
            var didFire = true;
            if (this.currentBullet > 0)
            {
                this.currentBullet--;
                if (this.currentBullet == 0)
                    if (this.currentAmmo > 0)
                    {
                        // The reload sound is skipped only for the weapon named ".50 Caliber
                        // Rifle". reloadTime records when the reload started.
                        if (!(this.currentWeapon.name == ".50 Caliber Rifle"))
                            (soundMangerObject.GetComponent(typeof(SoundManager)) as SoundManager).playWeaponReload();
                        reloadTime = Time.time;
                        // For example, with capacity 9 and a reserve of 141, the magazine refills
                        // to 9 and the reserve drops to 132. With a reserve of 5, the magazine
                        // gets 5 and the reserve becomes 0.
                        if (this.currentAmmo > this.currentWeapon.ammoCapacity)
                        {
                            this.currentAmmo -= this.currentWeapon.ammoCapacity;
                            this.currentBullet = this.currentWeapon.ammoCapacity;
                        }
                        else
                        {
                            this.currentBullet = this.currentAmmo;
                            this.currentAmmo = 0;
                        }
                        updateAmmoText();
                    }
                    else
                        didFire = false;
                updateBulletText();
                // This overwrites the false set just above, so a spent round always reports true
                // even when no reload was possible.
                didFire = true;
            }
            else
            {
                didFire = false;
                // Firing with an empty magazine fires nothing. It saves the empty weapon and
                // equips another.
                SwitchEmptyWeapon();
            }
            return didFire;
        }
        return false;
    }

    /// <summary>
    /// The two labels are refreshed only when these helpers are called, so any change to the
    /// counters must be followed by a call to keep the HUD in sync.
    /// </summary>
    public virtual void updateBulletText()
    {
        bulletCount.text = this.currentBullet.ToString();
    }

    public virtual void updateAmmoText()
    {
        ammoCount.text = this.currentAmmo.ToString();
    }

    public virtual void Main()
    {
    }
}
