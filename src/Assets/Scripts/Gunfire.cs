/*
 * Turns touches or right-mouse clicks into shots from four sides of a vehicle, tracks which sides
 * are armed, blinks their on-screen arrows and handles the pause button. Each frame, Update first
 * hides every muzzle sprite, then maps the input position to a side and calls fireGun. The sides
 * are 1 top-left, 2 bottom-left, 3 top-right and 4 bottom-right of the screen. fireGun checks the
 * reload window and the game state, then asks the Weapons component to spend a shot and passes the
 * side to the zombie on the car. The four armed-side flags are shared by updateFireButtons,
 * BlinkFireButtons, Update and fireGun. Start must run before input is handled, because it looks
 * up the Weapons component, the arrows and the sound objects that later calls use.
 */
using UnityEngine;


public class Gunfire : MonoBehaviour 
{
		/// <summary>
		/// The player prev script.
		/// </summary>
	public PlayerPreferences playerPreferencesScript;
	
	/// <summary>
	/// Set by fireGun: false while the reload window blocks shots, true otherwise; Update shows a
	/// muzzle sprite only when it is true.
	/// </summary>
	private bool continousFire;
 	/// <summary>
 	/// Time.time of the last shot that passed the state checks in fireGun; held input fires again
 	/// only once Time.time exceeds lastShot plus Weapons.fireRate.
 	/// </summary>
 	private float lastShot = 0.0f;
		/// <summary>
		/// The left top blinking arrow.
		/// </summary>
	public GameObject leftTopBlinkingArrow;
	/// <summary>
	/// The left bottom blinking arrow.
	/// </summary>
	public GameObject leftBottomBlinkingArrow;
	/// <summary>
	/// The right top blinking arrow.
	/// </summary>
	public GameObject rightTopBlinkingArrow;
	/// <summary>
	/// The right bottom blinking arrow.
	/// </summary>
	public GameObject rightBottomBlinkingArrow;
	/// <summary>
	/// The fire point arrow.
	/// </summary>
	public GameObject firePointArrow;
	/// <summary>
	/// The spawn script.
	/// </summary>
	public Spawning spawnScript;
		/// <summary>
		/// The weapons.
		/// </summary>
	Weapons weapons;
	
	/// <summary>
	/// Armed flags for sides 1 to 4, written by updateFireButtons and cleared on game over; while
	/// one is true, BlinkFireButtons toggles that side's arrow.
	/// </summary>
	private bool leftTopEnabled = false;
	private bool leftBottomEnabled = false;
	private bool rightTopEnabled = false;
	private bool rightBottomEnabled = false;
	/// <summary>
	/// Holds the last result of weapons.Fire(); the zombie on the car is hit only when it is true.
	/// </summary>
	private bool weaponsLeft=true;
		
	public GameObject fire;
	public GameObject destroyfire;
	public GameObject smoke;
	public GameObject destroysmoke;
	/// <summary>
	/// Records whether togglePauseResume has paused the game, so the next call resumes instead.
	/// </summary>
	private bool pause = false;
	
	public  GameObject soundMangerObject;
	public GameObject fuelCollectSound;
	/// <summary>
	/// Scene lookups by name: the two sound objects are always replaced, the arrows only when not
	/// assigned in the inspector, and weapons stays null if no WeaponCounter object exists.
	/// </summary>
	public virtual void  Start ()
	{
		soundMangerObject = GameObject.Find("SoundManager");
		fuelCollectSound = GameObject.Find("FuelCollectSound");
		if (leftTopBlinkingArrow == null) {
			leftTopBlinkingArrow = GameObject.Find ("ArrowFireLeftTop");
		}
		if (leftBottomBlinkingArrow == null) {
			leftBottomBlinkingArrow = GameObject.Find ("ArrowFireLeftBottom");
		}
		if (rightTopBlinkingArrow == null) {
			rightTopBlinkingArrow = GameObject.Find ("ArrowFireRightTop");
		}
		if (rightBottomBlinkingArrow == null) {
			rightBottomBlinkingArrow = GameObject.Find ("ArrowFireRightBottom");
		}
		if (firePointArrow == null) {
			firePointArrow = GameObject.Find ("FirePointArrow");
		}
		// Sides 1 to 4 start hidden and unarmed; this needs all four arrows and the fire point
		// arrow found above, since updateFireButtons reads their guiTexture.
		for (int i = 1; i <= 4; i++) {
			updateFireButtons (i, false);
		}
		
		GameObject weaponCounterObj = GameObject.Find ("WeaponCounter");
		if (weaponCounterObj != null) {
			weapons = (Weapons)weaponCounterObj.GetComponent (typeof(Weapons));
		}
		
		// Hides the muzzle sprites, matched by child name, so none shows before the first shot.
		int j;
		//rigghtFront
		for (j=0;j<transform.GetChildCount();j++)
		{
			if(transform.GetChild(j).name=="_RightFront")
				transform.GetChild(j).renderer.enabled = false;

		}
		//rightBack
		for (j=0;j<transform.GetChildCount();j++)
		{
			if(transform.GetChild(j).name=="_RightBack")
				transform.GetChild(j).renderer.enabled = false;
	
		}
		//leftFront
		for (j=0;j<transform.GetChildCount();j++)
		{
			if(transform.GetChild(j).name=="_LeftFront")
				transform.GetChild(j).renderer.enabled = false;

		}
		//leftBack
		for (j=0;j<transform.GetChildCount();j++)
		{
			if(transform.GetChild(j).name=="_LeftBack")
				transform.GetChild(j).renderer.enabled = false;
	
		}
	}
	
	/// <summary>
	/// Maps side 1 to left top, 2 to left bottom, 3 to right top and 4 to right bottom; any other
	/// value changes nothing.
	/// </summary>
	public virtual void  updateFireButtons (int side, bool display)
	{
		switch (side) {
		case 1:
			// For side 1, showing only arms the flag and leaves the arrow as it was, so the arrow
			// first appears when BlinkFireButtons toggles it.
			if (display) {
				leftTopEnabled = true;
			}else {
				// Hiding side 1 also hides the fire point arrow, which blinks only together with
				// side 1.
				leftTopBlinkingArrow.guiTexture.enabled = false;
				leftTopEnabled = false;
				firePointArrow.guiTexture.enabled = false;
			}
			break;
		case 2:
			if (display) {
				leftBottomBlinkingArrow.guiTexture.enabled = true;
				leftBottomEnabled = true;
			}else {
				leftBottomBlinkingArrow.guiTexture.enabled = false;
				leftBottomEnabled = false;
			}
			break;
		case 3:
			if (display) {
				rightTopBlinkingArrow.guiTexture.enabled = true;
				rightTopEnabled = true;
			}else {
				rightTopBlinkingArrow.guiTexture.enabled = false;
				rightTopEnabled = false;
			}
			break;
		case 4:
			if (display) {
				rightBottomBlinkingArrow.guiTexture.enabled = true;
				rightBottomEnabled = true;
			}else {
				rightBottomBlinkingArrow.guiTexture.enabled = false;
				rightBottomEnabled = false;
			}
			break;
		}
	}
	/// <summary>
	/// Each call flips the visibility of every armed side's arrow, so repeated calls make the
	/// arrows blink; on game over the flags are cleared first and nothing toggles.
	/// </summary>
	public virtual void  BlinkFireButtons ()
	{
		if(GameState.gameState == GameStatus.GameOver){
			leftTopEnabled = false;
			leftBottomEnabled = false;
			rightTopEnabled = false;
			rightBottomEnabled = false;
		}
		if (leftTopEnabled) {
			// During the tutorial, the left top arrow blinks only at tutorialStep 3 with movement
			// 2, the same step at which fireGun lets a shot through.
			if(GameState.gameState == GameStatus.Tutorial){
				if(PlayerPreferences.tutorialStep == 3 && TutorialTransaction.movement == 2)
					leftTopBlinkingArrow.guiTexture.enabled = !leftTopBlinkingArrow.guiTexture.enabled;
			}else{
				leftTopBlinkingArrow.guiTexture.enabled = !leftTopBlinkingArrow.guiTexture.enabled;
			}

			// The fire point arrow blinks at that step whatever the game state is.
			if(PlayerPreferences.tutorialStep == 3 && TutorialTransaction.movement == 2)
				firePointArrow.guiTexture.enabled = !firePointArrow.guiTexture.enabled;
		}
		if (leftBottomEnabled)
			leftBottomBlinkingArrow.guiTexture.enabled = !leftBottomBlinkingArrow.guiTexture.enabled;
		if (rightTopEnabled)
			rightTopBlinkingArrow.guiTexture.enabled = !rightTopBlinkingArrow.guiTexture.enabled;
		if (rightBottomEnabled)
			rightBottomBlinkingArrow.guiTexture.enabled = !rightBottomBlinkingArrow.guiTexture.enabled;
	}
	
	/// <summary>
	/// Looks up the Pause and Resume button textures on every call, and acts only in the states
	/// listed below, so the call has no effect on game over or AskQuit.
	/// </summary>
	public virtual void  togglePauseResume ()
	{
		GUITexture pauseBG = (GUITexture)GameObject.Find ("Pause").GetComponent (typeof(GUITexture));
		GUITexture resumeBG = (GUITexture)GameObject.Find ("Resume").GetComponent (typeof(GUITexture));
		
		if (GameState.gameState == GameStatus.Normal || GameState.gameState == GameStatus.Tutorial || 
			GameState.gameState == GameStatus.Ready ||  GameState.gameState == GameStatus.Pause ||
			GameState.gameState == GameStatus.Resume) {
			// Resuming sets timeScale back to 1 but the state to Ready, which fireGun treats as a
			// non-firing state, so shots stay blocked until the state is changed elsewhere.
			if (pause) {
				
				Time.timeScale = 1;
					
				resumeBG.enabled = false;
				pauseBG.enabled = true;

				//reset flag
				pause = false;
				GameState.gameState = GameStatus.Ready;
			} else {
				if (GameState.gameState == GameStatus.GameOver)
					return;
				// Pausing stops scaled time, swaps the visible button to Resume and mutes both
				// sound objects found in Start.
				Time.timeScale = 0;
				pauseBG.enabled = false;
				resumeBG.enabled = true;
				
				// Set timescale to zero don't update anything except the pausemenu.
				pause = true;
				((SoundManager)soundMangerObject.GetComponent(typeof(SoundManager))).muteSound();
				((FuelCollectSound)fuelCollectSound.GetComponent(typeof(FuelCollectSound))).muteSound();
				GameState.gameState = GameStatus.Pause;
			}
		
		
		}
	}
	
	
	// Update is called once per frame
	public virtual void  Update ()
	{
		int i;
		// Muzzle sprites are hidden at the start of every frame, so a sprite enabled below stays
		// visible only until the next Update.
		removeSprites();
		// On game over every arrow is hidden and disarmed, including any that BlinkFireButtons
		// left visible.
		if (GameState.gameState == GameStatus.GameOver) {
			leftTopEnabled = false;
			leftBottomEnabled = false;
			rightTopEnabled = false;
			rightBottomEnabled = false;
			
			leftTopBlinkingArrow.guiTexture.enabled = false;
			leftBottomBlinkingArrow.guiTexture.enabled = false;
			rightTopBlinkingArrow.guiTexture.enabled = false;
			rightBottomBlinkingArrow.guiTexture.enabled = false;
		}
		// On mobile only the first touch is read, and the method returns before reaching the mouse
		// code.
		if (UserPrefs.isMobile) {
			Touch t = new Touch();
			if (Input.touchCount > 0) {
				if (Input.GetTouch (0).phase == TouchPhase.Began) {
					t = Input.GetTouch (0);
					// Screen positions count from the bottom left, so this is an 85 by 85 pixel
					// pause box in that corner; it is tested first, so a tap there pauses instead
					// of firing side 2.
					if (t.position.x <= 85 && t.position.y <= 85){
						togglePauseResume ();
					}
					else if (t.position.x >= Screen.width / 2 && t.position.y >= Screen.height / 2){
						fireGun (3);
						if(GameState.gameState == GameStatus.Normal || GameState.gameState == GameStatus.Resume){
						// The muzzle sprite is shown only when a bullet remains, time is running
						// and fireGun did not stop inside the reload window.
						if (weapons.currentBullet != 0 && Time.timeScale != 0) {
						 for (i=0;i<transform.GetChildCount();i++)
						{
							if(transform.GetChild(i).name=="_RightFront" && continousFire)
							transform.GetChild(i).renderer.enabled = true;
						}
						}
						}
	
					}
					else if (t.position.x >= Screen.width / 2 && t.position.y <= Screen.height / 2){
						fireGun (4);
						if(GameState.gameState == GameStatus.Normal || GameState.gameState == GameStatus.Resume){
						if (weapons.currentBullet != 0 && Time.timeScale != 0) {
	 						for (i=0;i<transform.GetChildCount();i++)
							{
								if(transform.GetChild(i).name=="_RightBack" && continousFire)
								transform.GetChild(i).renderer.enabled = true;
							}
						}
						}
					}
					else if (t.position.x <= Screen.width / 2 && t.position.y >= Screen.height / 2){
						fireGun (1);
						// Side 1 also shows its sprite at the tutorial shooting step, matching the
						// tutorial rule in fireGun.
						if(GameState.gameState == GameStatus.Normal || (GameState.gameState == GameStatus.Tutorial && PlayerPreferences.tutorialStep == 3 && TutorialTransaction.movement == 2)|| GameState.gameState == GameStatus.Resume){
						if (weapons.currentBullet != 0 && Time.timeScale != 0) {
						 for (i=0;i<transform.GetChildCount();i++)
						{
							if(transform.GetChild(i).name=="_LeftFront" && continousFire)
							transform.GetChild(i).renderer.enabled = true;
						}
						}
						}
					}
					else if (t.position.x <= Screen.width / 2 && t.position.y <= Screen.height / 2){
						fireGun (2);
						if(GameState.gameState == GameStatus.Normal || GameState.gameState == GameStatus.Resume){
						if (weapons.currentBullet != 0 && Time.timeScale != 0) {
							 for (i=0;i<transform.GetChildCount();i++)
							{
								if(transform.GetChild(i).name=="_LeftBack" && continousFire)
								transform.GetChild(i).renderer.enabled = true;
							}
						}
						}
					}
				} else if (Input.touchCount > 0) {
					// A dragged touch repeats the shot at most once per Weapons.fireRate seconds;
					// there is no pause box here, so dragging in that corner fires side 2.
					if (Input.GetTouch (0).phase == TouchPhase.Moved) {
						// With lastShot 4.0 and fireRate 0.25, the next drag shot comes once
						// Time.time passes 4.25.
						if (Time.time > (lastShot + Weapons.fireRate))
						{
							t = Input.GetTouch (0);
							if (t.position.x >= Screen.width / 2  && t.position.y >= Screen.height / 2) {
								fireGun (3);
								if(GameState.gameState == GameStatus.Normal ||GameState.gameState == GameStatus.Resume){
								if (weapons.currentBullet != 0 && Time.timeScale != 0) {
	 								for (i=0;i<transform.GetChildCount();i++)
									{
										if(transform.GetChild(i).name=="_RightFront" && continousFire)
										transform.GetChild(i).renderer.enabled = true;
									}
								}
								}
							} else if (t.position.x >= Screen.width / 2 && t.position.y <= Screen.height / 2) {
								fireGun (4);
								if(GameState.gameState == GameStatus.Normal ||GameState.gameState == GameStatus.Resume){
								if (weapons.currentBullet != 0 && Time.timeScale != 0) {
	 								for (i=0;i<transform.GetChildCount();i++)
									{
										if(transform.GetChild(i).name=="_RightBack" && continousFire)
										transform.GetChild(i).renderer.enabled = true;
									}
								}
								}
							}  else if (t.position.x <= Screen.width / 2  && t.position.y >= Screen.height / 2) {
								fireGun (1);
								if(GameState.gameState == GameStatus.Normal || (GameState.gameState == GameStatus.Tutorial && PlayerPreferences.tutorialStep == 3 && TutorialTransaction.movement == 2) ||GameState.gameState == GameStatus.Resume){
								if (weapons.currentBullet != 0 && Time.timeScale != 0) {
	 								for (i=0;i<transform.GetChildCount();i++)
									{
										if(transform.GetChild(i).name=="_LeftFront" && continousFire)
										transform.GetChild(i).renderer.enabled = true;
									}
								}
								}
							}  else if (t.position.x <= Screen.width / 2  && t.position.y <= Screen.height / 2) {
								fireGun (2);
								if(GameState.gameState == GameStatus.Normal ||GameState.gameState == GameStatus.Resume){
								if (weapons.currentBullet != 0 && Time.timeScale != 0) {
	 								for (i=0;i<transform.GetChildCount();i++)
									{
										if(transform.GetChild(i).name=="_LeftBack" && continousFire)
										transform.GetChild(i).renderer.enabled = true;
									}
								}
								}
							}
						}
					}
				}
			}
			return;
		}
		// A right mouse button press acts like a new touch, with the same pause box and quadrants.
		if (Input.GetMouseButtonDown (1)) {
			if (Input.mousePosition.x <= 85 &&  Input.mousePosition.y <= 85) {
				togglePauseResume ();
			}
			else if (Input.mousePosition.x >= Screen.width / 2 && Input.mousePosition.y >= Screen.height / 2) {
				fireGun (3);
				if(GameState.gameState == GameStatus.Normal ||GameState.gameState == GameStatus.Resume){
				if (weapons.currentBullet != 0 && Time.timeScale != 0) {
	 				for (i=0;i<transform.GetChildCount();i++)
					{
						if(transform.GetChild(i).name=="_RightFront" && continousFire)
						transform.GetChild(i).renderer.enabled = true;
					}
				}
				}
			} else if (Input.mousePosition.x >= Screen.width / 2 && Input.mousePosition.y <= Screen.height / 2) {
				fireGun (4);
				if(GameState.gameState == GameStatus.Normal ||GameState.gameState == GameStatus.Resume){
				if (weapons.currentBullet != 0 && Time.timeScale != 0) {
	 				for (i=0;i<transform.GetChildCount();i++)
					{
						if(transform.GetChild(i).name=="_RightBack" && continousFire)
						transform.GetChild(i).renderer.enabled = true;
					}
				}
				}
			}  else if (Input.mousePosition.x <= Screen.width / 2 && Input.mousePosition.y >= Screen.height / 2) {
				fireGun (1);
				if(GameState.gameState == GameStatus.Normal || (GameState.gameState == GameStatus.Tutorial && PlayerPreferences.tutorialStep == 3 && TutorialTransaction.movement == 2) ||GameState.gameState == GameStatus.Resume){
				if (weapons.currentBullet != 0 && Time.timeScale != 0) {
	 				for (i=0;i<transform.GetChildCount();i++)
					{
						if(transform.GetChild(i).name=="_LeftFront" && continousFire)
						transform.GetChild(i).renderer.enabled = true;
					}
				}
				}
			}  else if (Input.mousePosition.x <= Screen.width / 2 && Input.mousePosition.y <= Screen.height / 2) {
				fireGun (2);
				if(GameState.gameState == GameStatus.Normal ||GameState.gameState == GameStatus.Resume){
				if (weapons.currentBullet != 0 && Time.timeScale != 0) {
	 				for (i=0;i<transform.GetChildCount();i++)
					{
						if(transform.GetChild(i).name=="_LeftBack" && continousFire)
						transform.GetChild(i).renderer.enabled = true;
					}
				}
				}
			}
		} else if (Input.GetMouseButton (1)) {
			// Holding the right button repeats like a dragged touch, rate limited by lastShot and
			// Weapons.fireRate, without the pause box.
			if (Time.time > (lastShot + Weapons.fireRate)) {
				if (Input.mousePosition.x >= Screen.width / 2 && Input.mousePosition.y >= Screen.height / 2) {
					fireGun (3);
					if(GameState.gameState == GameStatus.Normal ||GameState.gameState == GameStatus.Resume){
					if (weapons.currentBullet != 0 && Time.timeScale != 0) {
 							for (i=0;i<transform.GetChildCount();i++)
							{
								if(transform.GetChild(i).name=="_RightFront" && continousFire)
								transform.GetChild(i).renderer.enabled = true;
							}
						}
					}
				} else if (Input.mousePosition.x >= Screen.width / 2 && Input.mousePosition.y <= Screen.height / 2) {
					fireGun (4);
					if(GameState.gameState == GameStatus.Normal ||GameState.gameState == GameStatus.Resume){
					if (weapons.currentBullet != 0 && Time.timeScale != 0) {
 							for (i=0;i<transform.GetChildCount();i++)
							{
								if(transform.GetChild(i).name=="_RightBack" && continousFire)
								transform.GetChild(i).renderer.enabled = true;
							}
						}
					}
				} else if (Input.mousePosition.x <= Screen.width / 2 && Input.mousePosition.y >= Screen.height / 2) {
					fireGun (1);
					if(GameState.gameState == GameStatus.Normal || (GameState.gameState == GameStatus.Tutorial && PlayerPreferences.tutorialStep == 3 && TutorialTransaction.movement == 2) ||GameState.gameState == GameStatus.Resume){
					if (weapons.currentBullet != 0 && Time.timeScale != 0) {
 							for (i=0;i<transform.GetChildCount();i++)
							{
								if(transform.GetChild(i).name=="_LeftFront" && continousFire)
								transform.GetChild(i).renderer.enabled = true;
							}
						}
					}
				} else if (Input.mousePosition.x <= Screen.width / 2 && Input.mousePosition.y <= Screen.height / 2) {
					fireGun (2);
					if(GameState.gameState == GameStatus.Normal ||GameState.gameState == GameStatus.Resume){
					if (weapons.currentBullet != 0 && Time.timeScale != 0) {
 							for (i=0;i<transform.GetChildCount();i++)
							{
								if(transform.GetChild(i).name=="_LeftBack" && continousFire)
								transform.GetChild(i).renderer.enabled = true;
							}
						}
					}
				}
			}
		}
	}
	
	/// <summary>
	/// Hides the four muzzle sprites, found by child name.
	/// </summary>
	public virtual void  removeSprites ()
	{
		for (int i=0;i<transform.GetChildCount();i++)
		{
			if(transform.GetChild(i).name=="_RightFront")
				transform.GetChild(i).renderer.enabled = false;
			if(transform.GetChild(i).name=="_RightBack")
				transform.GetChild(i).renderer.enabled = false;
			if(transform.GetChild(i).name=="_LeftFront")
				transform.GetChild(i).renderer.enabled = false;
			if(transform.GetChild(i).name=="_LeftBack")
				transform.GetChild(i).renderer.enabled = false;
		}
	}
	/// <summary>
	/// Hides the four smoke sprites, whose child names start with s.
	/// </summary>
	public virtual void  removeSmoke ()
	{
		for (int i=0;i<transform.GetChildCount();i++)
		{
			if(transform.GetChild(i).name=="sLeftBack")
				transform.GetChild(i).renderer.enabled = false;
			if(transform.GetChild(i).name=="sLeftFront")
				transform.GetChild(i).renderer.enabled = false;
			if(transform.GetChild(i).name=="sRightBack")
				transform.GetChild(i).renderer.enabled = false;
			if(transform.GetChild(i).name=="sRightFront")
				transform.GetChild(i).renderer.enabled = false;
		}
	}

	/// <summary>
	/// Always returns 0; its effects are the continousFire flag, the shot itself, the sound and
	/// lastShot.
	/// </summary>
	public virtual int fireGun (int side)
	{
		 bool weaponChecked = false;
		// Reload window: with reloadTime 10 and fireReloadDelay 1.5, every call before Time.time
		// 11.5 returns here and clears continousFire.
		if (Time.time < Weapons.reloadTime + GUIMaker.fireReloadDelay) {
			continousFire = false;
			return 0;
		}
		continousFire = true;
		
		switch (side) {
		case 1:
			if (leftTopEnabled)
				weaponChecked = true;
			break;
		case 2:
			if (leftBottomEnabled)
				weaponChecked = true;
			break;
		case 3:
			if (rightTopEnabled)
				weaponChecked = true;
			break;
		case 4:
			if (rightBottomEnabled)
				weaponChecked = true;
			break;
		}
		
		// No shot is fired while paused, asking to quit, in Ready, with time stopped, or in the
		// tutorial outside step 3 with movement 2; lastShot is left unchanged then.
		if (GameState.gameState == GameStatus.Pause || GameState.gameState == GameStatus.AskQuit || GameState.gameState == GameStatus.Ready
			|| Time.timeScale == 0 || (GameState.gameState == GameStatus.Tutorial && (PlayerPreferences.tutorialStep != 3 || TutorialTransaction.movement != 2)) ){
		
		}else if (GameState.gameState == GameStatus.GameOver) {
			// Game over disarms all sides.
			leftTopEnabled = false;
			leftBottomEnabled = false;
			rightTopEnabled = false;
			rightBottomEnabled = false;
		} else  {
			weaponsLeft = weapons.Fire ();
			if (weaponsLeft) {
				// The side and the current damage rate go to the zombie on the car, and its int
				// result is handed to reUseZombiesKnockedOff.
				int zombieHit = spawnScript.zombieOnCar.gunFireAction (side, Weapons.currentDamageRate);				
				if (UserPrefs.isSound) {
					if (Time.timeScale != 0 || GameState.gameState != GameStatus.Ready)
						((SoundManager)soundMangerObject.GetComponent (typeof(SoundManager))).playGunFireSound ();
				}
				spawnScript.reUseZombiesKnockedOff (zombieHit);
			}
			// lastShot is set even when Fire() returned false, so an empty weapon still paces held
			// input.
			lastShot = Time.time;
		}

		return 0;
	}
	public virtual void  Main ()
	{
		// Schedules the first BlinkFireButtons call after 2 seconds, then one every 0.5 seconds;
		// these delays follow Time.timeScale, so blinking halts while the game is paused.
		InvokeRepeating("BlinkFireButtons",2,0.5F);
	}

}
