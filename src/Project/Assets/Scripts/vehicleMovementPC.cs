/*
 * Drives the player vehicle. Each active frame it moves the vehicle forward along Z and reports
 * the distance to the HUD. It turns tilt or horizontal-axis input into a smoothed integer steer
 * that shifts X and sets the rotation's y component, and it ends the game after five seconds
 * outside x = ±52 unless cheat mode is on. applyJolt and applyJoltAnimation start a hit by setting
 * joltStatus, Update then calls processJolt each frame until its counters run out, and isCollision
 * pushes the steer sideways meanwhile. LateUpdate ends the game once animationCheck is set and the
 * left_down clip is not playing.
 */
using UnityEngine;

[System.Serializable]
public class vehicleMovementPC : MonoBehaviour {
	
	public float steerAngle=100;
	public HUD HUDScript;
	public PlayerPreferences playerPreferencesScript;
	int steer, steerLimit =90,steerSmootheFactor=50;
	public GUIMaker GUIMakerscript;
	int currentSteer;
	int steerFactor=45;
	public int carTravelFactor;
	/// <summary>
	/// Static, so shared by every instance: applyJolt sets isTippingOver and processJolt clears it;
	/// a down animation sets animationCheck and LateUpdate clears it.
	/// </summary>
	public static bool isTippingOver,animationCheck;
	float multiplysteerX;
	float multiplysteerY;
	int variableUpCount;
	int variableDownCount;
	int variableStayCount;
	/// <summary>
	/// 0 means no jolt, 1 a push to the right and 2 a push to the left, matching the right and left
	/// animation branches.
	/// </summary>
	int joltStatus;
	public float impactDuration;
	public float temp;
	public int joltAngle;
	public GameObject soundMangerObject;
	float countDown = 5f;
	float countDownTimer;
	public bool sound;
	public int tiltLeftRight;
	public static bool isCollision;
	public bool byCollision;
	public bool cameraLeftCheck;
	// Use this for initialization
	public void Start () {			
		countDownTimer = 10f;
		temp = transform.position.y;
		if (HUDScript == null) {
			GameObject go = GameObject.Find("HUD");
			if(go != null)
				HUDScript = (HUD)go.GetComponent(typeof(HUD));
		}
		variableUpCount = 0;
		variableDownCount = 0;
		impactDuration = 10;
		joltStatus = 0;
		carTravelFactor = (int) UserPrefs.speed;
		steerLimit = (int) UserPrefs.steer;
		steerSmootheFactor = GUIMaker.steerSmoothLimit;
		steerFactor = GUIMaker.steerFactor;
		
		if(UserPrefs.isResponsive == DriveResponseStatus.more)
		{
			GUIMaker.multiplysteerX=0.025f;
			GUIMaker.multiplysteerY= 0.01f;
		}
		else if(UserPrefs.isResponsive == DriveResponseStatus.less)
		{
			GUIMaker.multiplysteerX=0.015f;
			GUIMaker.multiplysteerY= 0.0075f;
		}
		else if(UserPrefs.isResponsive == DriveResponseStatus.normal)
		{
			GUIMaker.multiplysteerX=0.02f;
			GUIMaker.multiplysteerY= 0.0075f;
		}
		else if(UserPrefs.isResponsive == DriveResponseStatus.veryLess)
		{
			GUIMaker.multiplysteerX=0.01f;
			GUIMaker.multiplysteerY= 0.005f;
		}		
		multiplysteerX = GUIMaker.multiplysteerX ;
		multiplysteerY = GUIMaker.multiplysteerY;
		soundMangerObject = GameObject.Find("SoundManager");
	}
	
	// Update is called once per frame
	public void Update () {				
		if(Time.timeScale == 0 ||  GameState.gameState == GameStatus.Ready || 
				GameState.gameState == GameStatus.Pause || GameState.gameState == GameStatus.AskQuit)
			return;
			
		if(GameState.gameState == GameStatus.Normal || GameState.gameState == GameStatus.Resume || GameState.gameState == GameStatus.Tutorial)
		{
			// Speed climbs back by 1 per frame after being lowered, e.g. from the 40 set while
			// tipping over, but holds its value during a fuel alert.
			if(PlayerPreferences.fuelAlert == false)
			{
				if(carTravelFactor < (int)UserPrefs.speed)
					carTravelFactor ++;
				else
					carTravelFactor = (int) UserPrefs.speed;
			}
				
			float Z = transform.position.z + carTravelFactor * Time.deltaTime;
			Vector3 position = transform.position;
			position.z= Z;
			transform.position = position;	
			if(HUDScript!=null)
				HUDScript.MileTravel(carTravelFactor*Time.deltaTime);
			// Input in -1..1 times steerLimit, truncated to int; e.g. a limit of 90 and a tilt of
			// 0.5 give 45.
			if(UserPrefs.isMobile == true)
			currentSteer = (int) (steerLimit*Input.acceleration.x);
			else
			currentSteer = (int) (steerLimit*Input.GetAxis("Horizontal"));
			
			// An integer moving average: these steps give steer*(f-1) + currentSteer, which is
			// later divided by f. e.g. with f = 10, steer 0 and input 45, steer becomes 4, then
			// (36+45)/10 = 8, creeping toward 45; from rest, an input below f leaves the steer at
			// 0.
			int newSteer = steer*steerSmootheFactor;
			newSteer = newSteer - (newSteer/steerSmootheFactor);
	        newSteer = newSteer + currentSteer;
			
			// After a collision push, the pushed steer is kept while the horizontal axis truncates
			// to 0 or, on mobile, tilt y stays within ±0.1. Otherwise the smoothed value replaces
			// it and byCollision clears.
			if(((UserPrefs.isMobile == true && Input.acceleration.y < 0.10f && Input.acceleration.y > -0.10f)
				|| (UserPrefs.isMobile == false && ((int) Input.GetAxis("Horizontal"))==0))  && byCollision ==true)
			{
				       
			}
			else
			{
				steer =newSteer/steerSmootheFactor;
				byCollision = false;
			}
			if(GameState.gameState == GameStatus.Tutorial && PlayerPreferences.tutorialStep == 1 && TutorialTransaction.movement == 2)
			{
				countDownTimer -= Time.deltaTime;
				if(countDownTimer <= 0)
				{
					TutorialTransaction.movement = 3;
					FlurryAndroid.logEvent("Tutorial, Step 1 (Tilt your device left or right to steer) Complete");
					RRSocialNetworkPluginKit.postToApsalar("Tutorial, Step 1 (Tilt your device left or right to steer) Complete");
				}
			}
			
			// The tyre screech plays once per swing past half the limit (45 of 90), and dropping
			// back to half or below re-arms it.
			if(Mathf.Abs(currentSteer) > steerLimit/2)
			{
				if(UserPrefs.isSound == true && sound == false)
				{
					((SoundManager)soundMangerObject.GetComponent(typeof(SoundManager))).playtyreScreech();
					sound = true;
					if(GameState.gameState == GameStatus.Tutorial && PlayerPreferences.tutorialStep == 1 && TutorialTransaction.movement == 2)
					{
						TutorialTransaction.movement = 3;
						FlurryAndroid.logEvent("Tutorial, Step 1 (Tilt your device left or right to steer) Complete");
						RRSocialNetworkPluginKit.postToApsalar("Tutorial, Step 1 (Tilt your device left or right to steer) Complete");
					}
				}
				
			}
			else
			{
				sound = false;
			}
			// While tutorial step 1 waits at movement 1, forward motion runs but steering, the
			// range check and jolts are skipped.
			if(GameState.gameState == GameStatus.Tutorial && PlayerPreferences.tutorialStep == 1 && TutorialTransaction.movement == 1)
				return;
			// Shifts X by multiplysteerX*steer per frame, not scaled by deltaTime, and sets the
			// rotation's y component to multiplysteerY*steer clamped to ±0.3; e.g. 0.0075*50 =
			// 0.375 is held at 0.3. A zero steer sets it to 0.
			if(steer < 0)
			{
				float x = transform.position.x + (multiplysteerX)*steer;
				Vector3 position1 = transform.position ;
				position1.x = x ;
				transform.position = position1; 
				if((multiplysteerY * steer) < -0.3f)
				{
					float rotationQ = -0.3f;
					Quaternion rotation = transform.rotation;
					rotation.y = rotationQ;
					transform.rotation = rotation;
				}
				else
				{
					float rotationQ1 = ((multiplysteerY * steer));
					Quaternion rotation = transform.rotation;
					rotation.y = rotationQ1;
					transform.rotation = rotation;
				}
			}
		    else if(steer > 0)
			{
				float x = transform.position.x + (multiplysteerX)*steer;
				Vector3 position1 = transform.position ;
				position1.x = x ;
				transform.position = position1; 
				if((multiplysteerY * steer) > 0.3f)
				{
					float rotationQ = 0.3f;
					Quaternion rotation = transform.rotation;
					rotation.y = rotationQ;
					transform.rotation = rotation;
				}
				else
				{
					float rotationQ1 = ((multiplysteerY * steer));
					Quaternion rotation = transform.rotation;
					rotation.y = rotationQ1;
					transform.rotation = rotation;
				}
			}
				
			else
			{
				
				int rotationQ = 0;
				Quaternion rotation = transform.rotation;
				rotation.y = rotationQ;
				transform.rotation = rotation;
				
				
			}
				
			// countDown restarts at 5 on every frame inside ±52, so only 5 continuous seconds
			// outside end the game, with OutOfRange as the end state.
			if(transform.position.x <= 52 && transform.position.x >= -52)
			{
				countDown = 5f;
			}
			else
			{
				countDown -= Time.deltaTime;
				if(countDown <= 0)
				{
					if(GUIMaker.CheatMode == false)
					{
						GameState.gameState = GameStatus.GameOver;
						GameState.endState = EndStatus.OutOfRange;
					}
				}
			}
			
				
			if(joltStatus != 0)
			{
				processJolt(joltAngle);	
			}
			
			// While a hit is active, steer is rebuilt from the smoothed value plus (status 1) or
			// minus (status 2) steerHitHurdle, and byCollision latches it for later frames.
			if(isCollision == true)
			{
				if(joltStatus == 1)
				{
					steer =(int)((newSteer+GUIMaker.steerHitHurdle)/steerSmootheFactor);
					byCollision = true;
					
					
				}
				if(joltStatus == 2)
				{
					
					steer =(int)((newSteer-GUIMaker.steerHitHurdle)/steerSmootheFactor);
					byCollision = true;
				}
				
				
			}
		}
	}	
	/// <summary>
	/// Moves the object named Main Camera by the vehicle's X step while the vehicle is past x = 10
	/// and the camera is below 5. After that, the camera follows the steer back while the vehicle
	/// is under 10, and once the camera falls below 0.9 it is set to 0.9 and the flag is cleared.
	/// </summary>
	public void cameraMovement()
	{
		if(transform.position.x > 10)
		{
			if(!(GameObject.Find("Main Camera").transform.position.x >= 5))
			{
				float x = GameObject.Find("Main Camera").transform.position.x + (multiplysteerX)*steer;
				Vector3 position1 = GameObject.Find("Main Camera").transform.position ;
				position1.x = x ;
				GameObject.Find("Main Camera").transform.position = position1;
				cameraLeftCheck = true;
			}
		}
		if(cameraLeftCheck)
		{
			if(!(transform.position.x >= 10))
			{
				if(!( GameObject.Find("Main Camera").transform.position.x <= 0.9f))
				{
					float x = GameObject.Find("Main Camera").transform.position.x + (multiplysteerX)*steer;
					Vector3 position1 = GameObject.Find("Main Camera").transform.position ;
					position1.x = x ;
					GameObject.Find("Main Camera").transform.position = position1;
				}
			}
			if(!(GameObject.Find("Main Camera").transform.position.x >= 0.9f))
			{
				float x = 0.9f;
				Vector3 position1 = GameObject.Find("Main Camera").transform.position ;
				position1.x = x ;
				GameObject.Find("Main Camera").transform.position = position1;
				cameraLeftCheck = false;
			}
		}
		
	}
	public void LateUpdate()
	{
		if(animationCheck)
		{
			
			if(!animation.IsPlaying("left_down"))
			{
				animationCheck = false;
				GameState.gameState = GameStatus.GameOver;
				GameState.endState = EndStatus.ByZombies;
			}
		}
	}
	//Zombie Hit
	public void applyJoltAnimation(int angle,bool direction, bool onTriggerCheck)
	{
		// Angle bands pick the clip: 5-9 plays a light tilt that sets joltStatus only with
		// onTriggerCheck, 10-39 plays stronger tilts that also set isCollision, and 40-100 plays a
		// down clip at 0.75 speed and arms animationCheck. 900 and 800 play the left and right
		// jump impacts. e.g. angle 25 with direction false plays right_med_tilt, sets status 1 and
		// sets isCollision.
		if(direction)
		{
			if(angle >= 5 && angle < 10)
			{
				animation.Play("left_normal_tilt");
				if(onTriggerCheck)
				joltStatus = 2;
			}
			if(angle >= 10 && angle <20)
			{
				animation.Play("left_med_tilt");
				joltStatus = 2;
				isCollision = true;
			}
			if( angle >= 20 && angle < 30)
			{
				animation.Play("left_high_tilt");
				joltStatus = 2;
				isCollision = true;
			}
			if( angle >= 30 && angle < 40)
			{
				joltStatus = 2;
				animation.Play("left_high_tilt");
				isCollision = true;
			}
			if( angle >= 40 && angle <= 100)
			{
				animation["left_down"].speed = 0.75f;
				animation.Play("left_down");
				animationCheck = true;
			}
			if(angle == 900)
			{
				animation.Play("jump_impact_left");
				joltStatus = 2;
				isCollision = true;
			}
		}
		else
		{
			if(angle >= 5 && angle < 10)
			{
				animation.Play("right_normal_tilt");
				if(onTriggerCheck)
				joltStatus = 1;
			}
			if( angle >= 10 && angle<20)
			{
				joltStatus = 1;
				animation.Play("right_med_tilt");
				isCollision = true;
			}
			if( angle >= 20 && angle < 30)
			{
				animation.Play("right_med_tilt");
				joltStatus = 1;
				isCollision = true;
			}
			if( angle >= 30 && angle < 40)
			{
				joltStatus = 1;
				animation.Play("right_high_tilt");
				isCollision = true;
			}
			if( angle >= 40 && angle <= 100)
			{
				animation["right_down"].speed = 0.75f;
				animation.Play("right_down");
				animationCheck = true;
			}
			if(angle == 800)
			{
				animation.Play("jump_impact_right");
				joltStatus = 1;
			}
		}
		
	}
	
	/// <summary>
	/// Ignored while a jolt runs. The angle is made positive, and reaching UserPrefs.mass marks the
	/// vehicle as tipping over; impactDuration becomes the frame count of each jolt phase.
	/// </summary>
	public void applyJolt(int angle,int duration,bool directionLeft) 
	{
		angle = Mathf.Abs(angle);
		if(joltStatus == 0)
		{
			
			
			int mass = (int)UserPrefs.mass;
			joltAngle = angle;
			impactDuration =duration;
			angleStep = ((angle/impactDuration)*Time.deltaTime*60);
			xDelta = (0.01f*Time.deltaTime*60);
			if(angle >= mass)
				isTippingOver = true;
			if(directionLeft)
			{
				joltStatus = 2;
				 angleStep = angle/impactDuration ;
		         xDelta = -0.01f*Time.deltaTime*60;
				
			}
			else
			{
				joltStatus = 1;
				   angleStep = (angle/impactDuration)*-1;
		           xDelta = 0.01f*Time.deltaTime*60;
				
			}
			processJolt(angle);
		}
	}  
	float angleStep ;
	float xDelta ;
	/// <summary>
	/// While tipping over, speed is pinned to 40 as long as the Z euler angle, in 0..360, stays
	/// within 90 degrees of upright; past that, the game ends ByZombies. Otherwise the vehicle
	/// moves 5*xDelta along its local X for impactDuration frames, e.g. 10 frames of 0.05 give 0.5
	/// units. It then waits as many frames and resets the counters and the hit state.
	/// </summary>
	public void processJolt(int angle)
	{
		if(isTippingOver == true)
		{
			if(transform.rotation.eulerAngles.z <= 90 || transform.rotation.eulerAngles.z >= 270)
				carTravelFactor = 40;
			else
			{
				isTippingOver = false;
				joltStatus = 0;
				GameState.gameState = GameStatus.GameOver;
				GameState.endState = EndStatus.ByZombies;
			}
		}
		else if(variableUpCount < impactDuration )
		{
				transform.Translate(xDelta*5,0,0);
			
			variableUpCount++;
		}
		else if(variableDownCount < impactDuration)
		{
			variableDownCount++;
		}
		
		else{
			variableUpCount = 0;
			variableDownCount =0;
			variableStayCount = 0;
			joltStatus = 0;
			isCollision = false;
			if(GameState.gameState == GameStatus.Tutorial && PlayerPreferences.tutorialStep == 2 && TutorialTransaction.movement == 2)
			{
				TutorialTransaction.movement = 3;
				FlurryAndroid.logEvent("Tutorial, Step 2 (Zombie Attack) Complete");
				RRSocialNetworkPluginKit.postToApsalar("Tutorial, Step 2 (Zombie Attack) Complete");
			}
		}
		
		
			
	}
	
}
