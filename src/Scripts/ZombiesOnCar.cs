/*
 * Tracks which zombies ride on each of a vehicle's four corners and how long each one can stay
 * there, and runs each roadside zombie through a per-frame state machine that decides whether it
 * leaps onto the car, is run over, or misses and rolls away. Jump advances a hurdle one step per
 * call; a successful landing is finished elsewhere by calling AttachLeft or AttachRight, which
 * fill the corner slots. Gunfire enters through gunFireAction, which lowers the struck zombie's
 * power, moves its textured health bar and knocks it off once power or health reaches zero.
 * getLeftForceAngle and getRightForceAngle turn the occupied slots into a per-side force that
 * grows with every call.
 */
using UnityEngine;
using System;

[Serializable]
public class ZombiesOnCar
{
	public bool zombieAttachedStepFive;
	public bool zombieAttachedStepTwo;
	public GUIMaker GUIMakerscript;
	/// <summary>
	/// World x of the zombie when its jump began; isVehicleMissed measures how far the vehicle has
	/// moved from this point.
	/// </summary>
	public float ZombiezPosition; 
	/// <summary>
	/// Vehicle speed read from UserPrefs once, in the constructor, and truncated to an int; it sets
	/// the roll-off distance and the blood particle speed.
	/// </summary>
	public int tempSpeed;
	
	/// <summary>
	/// Set by the Hit state of Jump and read by displayBloodSpots to flip the blood direction;
	/// displayBloodSpots clears it again.
	/// </summary>
	public bool byHitByCar;
	
	float rateOfJump;
	public PlayerPreferences playerPreferencesScript;
	public Weapons weaponsScript;
	
	[NonSerialized()]
	public static int zombieKillCount;
	
	[NonSerialized()]
	public static Vector3 zombieposition;
	public GameObject soundMangerObject1;
	public Transform zombieBloodPrefeb; 
	public HUD screenHUD1; 
	
	[NonSerialized()]
	public static Transform leftFront;
	public Transform rightFront;
	public Transform leftRear;
	public Transform rightRear;
	
	/// <summary>
	/// Force values accumulate across calls to the force-angle methods and go back to 0 when a
	/// zombie attaches to or is knocked off that slot.
	/// </summary>
	public int forceLeftFront;
	public int forceRightFront;
	public int forceLeftRear;
	public int forceRightRear;
	
	/// <summary>
	/// Power starts at maxPower on attach and falls with each gun hit; it is the main value that
	/// decides when a zombie falls off.
	/// </summary>
	float leftFrontPower;
	float rightFrontPower;
	float leftRearPower;
	float rightRearPower;
	
	float leftFrontHealth;
	float rightFrontHealth;
	float leftRearHealth;
	float rightRearHealth;
	
	/// <summary>
	/// Largest texture offset shift of the health bar, matched to maxHealth so that losing all 10
	/// power moves the bar by 0.5.
	/// </summary>
	float healthBarMaxOffset;
	float maxHealth;
	float maxPower;
	
	public Gunfire gunFireScript;
	
	public float i;
	
	/// <summary>
	/// The jumping zombie's offset from the vehicle position, moved toward the landing point each
	/// frame so the zombie travels along with the car.
	/// </summary>
	Vector3 localVector;
	
	float xTravelled;
	
	float maxXTravelled;
	
	public float zombieOnCarX;
	public float zombieOnCarFrontY;
	public float zombieOnCarRearY;
	public float zombieOnCarZ;
	
	float rollX;
	
	float lastX;

	
	public ZombiesOnCar()
	{
		// The speed is copied here once, so later changes to UserPrefs.speed do not reach an
		// instance that already exists.
		tempSpeed = (int)UserPrefs.speed;
		rateOfJump  = GUIMaker.rateOfJump;
		
		healthBarMaxOffset = 0.5f;
		maxXTravelled = 30;
		maxPower = 10f;
		maxHealth = 10f;
	}
	
	/// <summary>
	/// Shows or hides the first child named "HealthBar" and resets its texture offset to 0, which
	/// is a full bar. Returns false when the zombie has no such child.
	/// </summary>
	public virtual bool toggleHealthBar( bool status ,Transform zombie)
	{
		int found = 0;
		for( int i = 0 ; i < zombie.GetChildCount() ; i++)
		{
			if(zombie.GetChild(i).name == "HealthBar")
			{
				zombie.GetChild(i).renderer.enabled = status;
				found = 1;
				Vector2 offset = zombie.GetChild(i).renderer.material.mainTextureOffset;
				offset.x = 0;
				zombie.GetChild(i).renderer.material.mainTextureOffset = offset;
				break;
			}
		}
		if( found == 0)
		return false;
		else
		return true;
	}
	
	/// <summary>
	/// Shifts the visible health bar's texture left by healthOffset. Example: a 4-power hit gives
	/// an offset of 0.2, so a bar at 0 moves to -0.2. Hidden bars are skipped, and the injury
	/// animation plays only during active play.
	/// </summary>
	public virtual void displayHealthBar(Transform zombie , float healthOffset)
	{
		float x = 0;
		for( int i = 0 ; i < zombie.GetChildCount() ; i++)
		{
			if(zombie.GetChild(i).name == "HealthBar" && zombie.GetChild(i).renderer.enabled)
			{
				x= zombie.GetChild(i).renderer.material.mainTextureOffset.x - healthOffset;
				Vector2 offset = zombie.GetChild(i).renderer.material.mainTextureOffset;
				offset.x = x;
				zombie.GetChild(i).renderer.material.mainTextureOffset = offset;
				if(GameState.gameState == GameStatus.Normal || GameState.gameState == GameStatus.Resume || GameState.gameState == GameStatus.Tutorial)
				{
					zombie.animation.Play("injury");
					zombie.animation.PlayQueued("idleHold" , QueueMode.CompleteOthers);
				}
				else
				{
					zombie.animation.Stop();
				}
				// Once the offset reaches -0.5, the full travel, it snaps back to 0 so the texture
				// does not scroll past its end.
				if(zombie.GetChild(i).renderer.material.mainTextureOffset.x <= -0.5f)
				{
					Vector2 resetOffset = zombie.GetChild(i).renderer.material.mainTextureOffset;
					resetOffset.x = 0;
					zombie.GetChild(i).renderer.material.mainTextureOffset = resetOffset;
				}
				
				break;
			}
		}
	}
	
	/// <summary>
	/// A side can take a rider while either of its two slots is free.
	/// </summary>
	public virtual bool canZombieRideOnCar(bool isLeft)
	{
		if(isLeft)
		{
			if(leftFront == null || leftRear == null)
			return true;
			else
			return false;
		}
		
		else
		{
			if(rightFront== null || rightRear == null)
			return true;
			else
			return false;
		}
	}
	
	/// <summary>
	/// Sides 1 to 4 are left front, left rear, right front and right rear, the same numbering
	/// updateFireButtons uses. hitHealth is passed as 0, so shots lower only power. Any other side
	/// value hits nothing and returns 0.
	/// </summary>
	public virtual int gunFireAction ( int side , float gunPower ) 
	{
		int knockedOff = 0;
		if(side == 1)
		{
			knockedOff = hitLeftSideZombies(gunPower , 0 , 1);
		}
		else if(side == 2)
		{
			knockedOff = hitLeftSideZombies(gunPower , 0 , 2);
		}
		else if(side == 3)
		{
			knockedOff = hitRightSideZombies(gunPower , 0 , 1);
		}
		else if(side == 4)
		{
			knockedOff = hitRightSideZombies(gunPower , 0 , 2);
		}
		return knockedOff;
	}
	
	/// <summary>
	/// A jump counts as missed once the vehicle is more than 30 units in x from where the jump
	/// began and the zombie is within 7 of it. Example: jump at x 10, vehicle at 45, zombie at 40
	/// gives 35 &gt; 30 and 5 &lt; 7, so the jump has missed.
	/// </summary>
	bool isVehicleMissed(float vehicle , float zombie)
	{
		bool missed = false;
		float distanceFromJump = Mathf.Abs(vehicle - ZombiezPosition);
		float distanceFromZombie = Mathf.Abs(vehicle - zombie);
		
		if(distanceFromJump > 30 && distanceFromZombie < 7)
		missed = true;
		
		return missed;
	}
	
	/// <summary>
	/// Local seat position for attaching, in the car child's frame: x is negative on the left and
	/// positive on the right, and the front slot is taken before the rear. If neither slot on that
	/// side is free, the zero vector is returned.
	/// </summary>
	Vector3 findCorners( Transform vehicle , bool isLeft)
	{
		Vector3 vectorcar = new Vector3();
		
		
		if(isLeft && leftFront == null)
		{
			vectorcar = new Vector3(-zombieOnCarX , -zombieOnCarFrontY , -zombieOnCarZ);
		}
		else if(isLeft && leftRear == null)
		{
			vectorcar = new Vector3(-zombieOnCarX , -zombieOnCarRearY , -zombieOnCarZ);
		}
		else if(!isLeft && rightFront== null)
		{
			vectorcar = new Vector3(zombieOnCarX , -zombieOnCarFrontY , -zombieOnCarZ);
		}
		else if(!isLeft && rightRear == null)
		{
			vectorcar = new Vector3(zombieOnCarX , -zombieOnCarRearY , -zombieOnCarZ);
		}
		
		return vectorcar;
	}
	
	/// <summary>
	/// Landing target relative to the vehicle's world position, used by Jump. It differs from
	/// findCorners by a positive z and a y 0.5 lower, and it uses the same front-before-rear
	/// choice.
	/// </summary>
	Vector3 jumpCorners( Transform vehicle , bool isLeft)
	{
		Vector3 vectorcar = new Vector3();
		if(isLeft && leftFront == null)
		{
			vectorcar = new Vector3(-zombieOnCarX , -zombieOnCarFrontY -.5f, zombieOnCarZ);
		}
		else if(isLeft && leftRear == null)
		{
			vectorcar = new Vector3(-zombieOnCarX , -zombieOnCarRearY-.5f  , zombieOnCarZ);
		}
		else if(!isLeft && rightFront== null)
		{
			vectorcar = new Vector3(zombieOnCarX , -zombieOnCarFrontY-.5f , zombieOnCarZ);
		}
		else if(!isLeft && rightRear == null)
		{
			vectorcar = new Vector3(zombieOnCarX , -zombieOnCarRearY-.5f , zombieOnCarZ);
		}
		
		return vectorcar;
	}
	
	/// <summary>
	/// True only when localVector equals the target exactly in x and z. MoveTowards gives that
	/// exact value on the frame it arrives, so landing is detected on that frame.
	/// </summary>
	bool isOnVehicelNow( Transform zombie , Vector3 jumpCarPoints)
	{
		bool onVehicle = false;
		float X = Mathf.Abs(localVector.x - jumpCarPoints.x);
		float Z = Mathf.Abs(localVector.z - jumpCarPoints.z);
		if(X <= (0) && Z <= (0))
		{
			onVehicle = true;
		}
		return onVehicle;
	}
	
	/// <summary>
	/// Moves one hurdle one step: Idle leads to Jump or Hit, Jump leads to OnCar or Missed, and
	/// both Hit and Missed lead to Dead. The updated hurdle comes back as the return value. The
	/// vehicle's side is chosen by isLeft.
	/// </summary>
	public virtual Hurdle Jump( Hurdle hurdle , Transform vehicleTranform , bool isLeft)
	{
		Vector3 vehiclePosition = vehicleTranform.position;
		Transform zombie = hurdle.@object;
		HurdleState state = hurdle.state;
		Vector3 jumpCarPoints =  this.jumpCorners(vehicleTranform , isLeft);
		float distanceX = zombie.position.x - vehiclePosition.x;
		float Z = zombie.position.z - vehiclePosition.z;
		
		if(state == HurdleState.Idle)
		{
			// A jump starts when the vehicle is more than 5 units past the zombie in x on the
			// given side and the zombie is at least 20 units ahead in z. Example for the left
			// side: zombie at x 0 and vehicle at x 6 triggers it.
			if(((vehiclePosition.x > (zombie.position.x + 5) && isLeft ) || (vehiclePosition.x + 5 < zombie.position.x && !isLeft)) && Z >= 20)
			{
				if(canZombieRideOnCar(isLeft))
				{
					hurdle.state = HurdleState.Jump;
					ZombiezPosition = zombie.position.x;
					
					if(GameState.gameState == GameStatus.Normal || GameState.gameState == GameStatus.Resume || GameState.gameState == GameStatus.Tutorial)
					{
						zombie.animation["jump"].speed = .8f;
						zombie.animation.Play("jump");
					}
					else
					{
						zombie.animation.Stop();
					}
					// The starting offset is taken from the vehicle, and the jump progress values
					// are reset for this jump.
					localVector = zombie.position - vehiclePosition;
					xTravelled = 0;
					rollX = 0;
					lastX = 0;
				}
			}
			else if(distanceX >=-5 && distanceX <= 5 && Z < 20)
			{
				hurdle.state = HurdleState.Hit;
				// The HUD is found by name only the first time and then cached in screenHUD1;
				// without a HUD object no kill is recorded and no sound plays.
				if(screenHUD1 == null)
				{
					GameObject objReference = GameObject.Find("HUD");
					if(objReference != null)
					screenHUD1 = (HUD)objReference.GetComponent(typeof(HUD));
				}
				if(screenHUD1 != null)
				{
					screenHUD1.ZombieKilled(1);
					if(UserPrefs.isSound)
					if(GameState.gameState == GameStatus.Tutorial ||GameState.gameState != GameStatus.Ready || GameState.gameState == GameStatus.Normal || GameState.gameState == GameStatus.Resume)
					{
						soundMangerObject1 = GameObject.Find("SoundManager");
						((SoundManager)soundMangerObject1.GetComponent(typeof(SoundManager))).playDriveOverZombie();
					}
				} // end if
			}
		} // vehicle condition
		
		else if(state == HurdleState.Jump)
		{
			if(this.isOnVehicelNow(zombie , jumpCarPoints))
			{
				// i is reset on landing. The caller is left to attach the zombie once it sees the
				// OnCar state.
				i = 0;
				hurdle.state = HurdleState.OnCar;
				
				if(UserPrefs.isSound)
				if(GameState.gameState == GameStatus.Tutorial ||GameState.gameState != GameStatus.Ready || GameState.gameState == GameStatus.Normal || GameState.gameState == GameStatus.Resume)
				{
					soundMangerObject1 = GameObject.Find("SoundManager");
					((SoundManager)soundMangerObject1.GetComponent(typeof(SoundManager))).playZombieHitOnCar();
				}
			}
			else
			{
				
				// Each frame moves the offset rateOfJump * deltaTime closer to the landing point.
				// Example: a rate of 20 at 0.02 s per frame moves it 0.4 units. The x part of that
				// step is added to xTravelled.
				lastX = (localVector - Vector3.MoveTowards(localVector , jumpCarPoints , (GUIMaker.rateOfJump) * Time.deltaTime)).x;
				xTravelled += lastX;
				float localZ = (localVector - Vector3.MoveTowards(localVector , jumpCarPoints , (GUIMaker.rateOfJump) * Time.deltaTime)).z;
				localVector = Vector3.MoveTowards(localVector , jumpCarPoints , (GUIMaker.rateOfJump) * Time.deltaTime);
				// Adding the offset to the vehicle's current position keeps the zombie moving with
				// the car while it closes the gap.
				Vector3 vectorcar =  vehiclePosition +localVector;
				zombie.position =new Vector3( vectorcar.x ,zombie.position.y , zombie.position.z);
				zombie.position =new Vector3( zombie.position.x ,vectorcar.y, zombie.position.z);
				zombie.position =new Vector3( zombie.position.x ,zombie.position.y , vectorcar.z);
				if(this.isVehicleMissed(vehiclePosition.x, zombie.position.x))
				hurdle.state = HurdleState.Missed;
			}
			
		}
		
		else if(state ==HurdleState.Hit)
		{
			// Set before displayBloodSpots so the spray direction is flipped for a zombie that was
			// run over.
			byHitByCar = true; 
			if(isLeft)
			{
				zombie.animation["hitbycar"].speed = 1.5f;
				zombie.animation.Play("hitbycar");	
				if(UserPrefs.isBlood)
				displayBloodSpots(zombie , true);
			}
			else
			{
				zombie.animation["hitbycar"].speed = 1.5f;
				zombie.animation.Play("hitbycar");
				if(UserPrefs.isBlood)
				displayBloodSpots(zombie , false);
			}
			// The Hit state lasts one call: it records the drive-over and moves straight to Dead.
			PlayerPreferences.driveOverCount++;
			hurdle.state = HurdleState.Dead;
		}
		
		else if(state ==HurdleState.Missed)
		{
			
			if(GameState.gameState == GameStatus.Normal || GameState.gameState == GameStatus.Resume || GameState.gameState == GameStatus.Tutorial)
			{
				zombie.animation["roll"].speed =	 GUIMaker.rollover_animation_speed;
				zombie.animation.Play("roll");
				zombie.animation.PlayQueued("dead" , QueueMode.CompleteOthers);
				if(UserPrefs.isBlood)
				displayBloodSpots(zombie , false); 
				if(UserPrefs.isSound)
				if(GameState.gameState == GameStatus.Tutorial ||GameState.gameState != GameStatus.Ready || GameState.gameState == GameStatus.Normal || GameState.gameState == GameStatus.Resume)
				{
					soundMangerObject1 = GameObject.Find("SoundManager");
					((SoundManager)soundMangerObject1.GetComponent(typeof(SoundManager))).playDriveOverZombie();
				}
			}
			else
			{
				zombie.animation.Stop();
			}
			
			// The zombie is placed ahead of the vehicle in z by tempSpeed / rollover_rate, then
			// pushed outward in x by tempSpeed * deltaTime * 10 (speed 40 at 0.02 s moves it 8
			// units). The direction follows the sign of the vehicle's x.
			float posZ = vehiclePosition.z + tempSpeed/GUIMaker.rollover_rate;
			zombie.position = new Vector3(zombie.position.x , zombie.position.y , posZ);
			
			if(vehiclePosition.x >= 0)
			{
				float posX = zombie.position.x + tempSpeed*Time.deltaTime * 10;
				zombie.position = new Vector3(posX,zombie.position.y,zombie.position.z);
			}
			else
			{
				float posX = zombie.position.x - tempSpeed*Time.deltaTime * 10;
				zombie.position = new Vector3(posX,zombie.position.y,zombie.position.z);
			}
			hurdle.state = HurdleState.Dead;
		}
		
		return hurdle;
	}
	
	/// <summary>
	/// Puts the zombie in the left-front slot if it is free, otherwise in left rear; returns false
	/// without changes when both are taken. Requires car to have the child path
	/// GetChild(4).GetChild(0).GetChild(0), which becomes the zombie's parent.
	/// </summary>
	public virtual bool AttachLeft(Transform zombie, Transform car)
	{
		int rotationY = 0;
		// The seat is worked out before the slot is filled, so it points at the free slot this
		// call is about to take.
		Vector3 vectorcar = this.findCorners(car,true);
		if(leftFront == null)
		{
			forceLeftFront = 0;
			leftFront = zombie;
			// The yaw is read before parenting and put back as local rotation, using the same
			// angle for both y and z.
			rotationY = (int)zombie.transform.rotation.eulerAngles.y;
			if(GameState.gameState == GameStatus.Normal || GameState.gameState == GameStatus.Resume || GameState.gameState == GameStatus.Tutorial)
			{
				zombie.animation.Play("idleHold");
			}
			else
			{
				zombie.animation.Stop();
			}
			// The zombie is moved to the car first so that parenting keeps a known origin; after
			// that, localPosition places it at the seat.
			zombie.transform.position = car.transform.position;
			zombie.transform.parent = car.GetChild(4).GetChild(0).GetChild(0).transform;
			// Each prefab name gets its own offset from the plain seat; a zombie with any other
			// name keeps the local position it had after parenting.
			if(zombie.name == "Zombie(Clone)")
			zombie.localPosition = vectorcar;
			else if(zombie.name == "femaleZombie(Clone)")
			zombie.localPosition = vectorcar- new Vector3(0.2f , 0 , 0.2f);
			else if(zombie.name == "fatzombie(Clone)")
			zombie.localPosition = vectorcar- new Vector3(0.4f , 0 , 0.6f);
			zombie.localRotation = Quaternion.Euler(0,rotationY,rotationY);
			toggleHealthBar(true ,leftFront  );
			// A new rider starts with full power and health (10 each), and its fire button is
			// switched on.
			leftFrontPower = maxPower;
			leftFrontHealth = maxHealth;
			gunFireScript.updateFireButtons(1 , true);
			//Step2
			if(GameState.gameState == GameStatus.Tutorial && PlayerPreferences.tutorialStep == 2 && TutorialTransaction.movement == 2)
					zombieAttachedStepTwo = true;
			if(GameState.gameState == GameStatus.Tutorial && PlayerPreferences.tutorialStep == 3 && TutorialTransaction.movement == 2)
					zombieAttachedStepTwo = true;
		    if(GameState.gameState == GameStatus.Tutorial && PlayerPreferences.tutorialStep == 5 && TutorialTransaction.movement == 2)
					zombieAttachedStepFive = true;
		}
		else if(leftRear == null)
		{
			forceLeftRear = 0;
			leftRear = zombie;
			rotationY = (int)zombie.transform.rotation.eulerAngles.y;
			if(GameState.gameState == GameStatus.Normal || GameState.gameState == GameStatus.Resume || GameState.gameState == GameStatus.Tutorial)
			{
				zombie.animation.Play("idleHold");
			}
			else
			{
				zombie.animation.Stop();
			}
			zombie.transform.position = car.transform.position;
			zombie.transform.parent = car.GetChild(4).GetChild(0).GetChild(0).transform;
			if(zombie.name == "Zombie(Clone)")
			zombie.localPosition = vectorcar;
			else if(zombie.name == "femaleZombie(Clone)")
			zombie.localPosition = vectorcar- new Vector3(0.2f , 0 , 0.2f);
			else if(zombie.name == "fatzombie(Clone)")
			zombie.localPosition = vectorcar- new Vector3(0.4f , 0 , 0.6f);
			zombie.localRotation = Quaternion.Euler(0,rotationY,rotationY);
			toggleHealthBar(true ,leftRear  );
			leftRearPower = maxPower;
			leftRearHealth = maxHealth;
			gunFireScript.updateFireButtons(2 , true);
		}
		else
		{
			return false;
		}
		return true;
	}
	
	/// <summary>
	/// Mirror of AttachLeft for the right side. The size offsets have a negated x here, so the same
	/// kinds of zombie shift the other way in x.
	/// </summary>
	public virtual bool AttachRight(Transform zombie, Transform car)
	{
		int rotationY = 0;
		Vector3 vectorcar = this.findCorners(car,false);
		if(rightFront == null)
		{
			forceRightFront = 0;
			rightFront = zombie;
			rotationY = (int)zombie.transform.rotation.eulerAngles.y;
			if(GameState.gameState == GameStatus.Normal || GameState.gameState == GameStatus.Resume || GameState.gameState == GameStatus.Tutorial)
			{
				zombie.animation.Play("idleHold");
			}
			else
			{
				zombie.animation.Stop();
			}
			zombie.transform.position = car.transform.position;
			zombie.transform.parent = car.GetChild(4).GetChild(0).GetChild(0).transform;
			if(zombie.name == "Zombie(Clone)")
			zombie.localPosition = vectorcar;
			else if(zombie.name == "femaleZombie(Clone)")
			zombie.localPosition = vectorcar- new Vector3(-0.2f , 0 , 0.2f);
			else if(zombie.name == "fatzombie(Clone)")
			zombie.localPosition = vectorcar- new Vector3(-0.4f , 0 , 0.6f);
			zombie.localRotation = Quaternion.Euler(0,rotationY,rotationY);
			toggleHealthBar(true ,rightFront  );
			rightFrontPower = maxPower;
			rightFrontHealth = maxHealth;
			gunFireScript.updateFireButtons(3 , true);
		}
		else if(rightRear == null)
		{
			forceRightRear = 0;
			rightRear = zombie;
			rotationY = (int)zombie.transform.rotation.eulerAngles.y;
			if(GameState.gameState == GameStatus.Normal || GameState.gameState == GameStatus.Resume || GameState.gameState == GameStatus.Tutorial)
			{
				zombie.animation.Play("idleHold");
			}
			else
			{
				zombie.animation.Stop();
			}
			zombie.transform.position = car.transform.position;
			zombie.transform.parent = car.GetChild(4).GetChild(0).GetChild(0).transform;
			if(zombie.name == "Zombie(Clone)")
			zombie.localPosition = vectorcar;
			else if(zombie.name == "femaleZombie(Clone)")
			zombie.localPosition = vectorcar- new Vector3(-0.2f , 0 , 0.2f);
			else if(zombie.name == "fatzombie(Clone)")
			zombie.localPosition = vectorcar- new Vector3(-0.4f , 0 , 0.6f);
			zombie.localRotation = Quaternion.Euler(0,rotationY,rotationY);
			toggleHealthBar(true ,rightRear  );
			rightRearPower = maxPower;
			rightRearHealth = maxHealth;
			gunFireScript.updateFireButtons(4 , true);
		}
		else
		{
			return false;
		}
		return true;
	}
	
	/// <summary>
	/// Each call adds 5, 7 or 10 for a plain, female or fat zombie in each occupied slot, so the
	/// force grows for as long as the riders stay on. Example: a plain zombie in front and a fat
	/// one in the rear give 15 + 30 = 45 after three calls. In the tutorial the front force is held
	/// at 10 instead.
	/// </summary>
	public virtual int getLeftForceAngle()
	{
		int force = 0;
		
		if(leftFront != null)
		{
			if(GameState.gameState == GameStatus.Tutorial)
				forceLeftFront = 10;
			else
			if(leftFront.name == "Zombie(Clone)")
			forceLeftFront += 5;
			else if(leftFront.name == "femaleZombie(Clone)")
			forceLeftFront += 7;
			else if(leftFront.name == "fatzombie(Clone)")
			forceLeftFront += 10;
		}
		
		if(leftRear != null)
		{
			if(leftRear.name == "Zombie(Clone)")
			forceLeftRear += 5;
			else if(leftRear.name == "femaleZombie(Clone)")
			forceLeftRear += 7;
			else if(leftRear.name == "fatzombie(Clone)")
			forceLeftRear += 10;
		}
		
		force = forceLeftFront + forceLeftRear ;
		return force;
	}
	
	/// <summary>
	/// Same growing sum for the right side, but with no tutorial rule.
	/// </summary>
	public virtual int getRightForceAngle()
	{
		int force = 0;
		
		if(rightFront != null)
		{
			if(rightFront.name == "Zombie(Clone)")
			forceRightFront += 5;
			else if(rightFront.name == "femaleZombie(Clone)")
			forceRightFront += 7;
			else if(rightFront.name == "fatzombie(Clone)")
			forceRightFront += 10;
		}
		
		if(rightRear != null)
		{
			if(rightRear.name == "Zombie(Clone)")
			forceRightRear += 5;
			else if(rightRear.name == "femaleZombie(Clone)")
			forceRightRear += 7;
			else if(rightRear.name == "fatzombie(Clone)")
			forceRightRear += 10;
		}
		
		force = forceRightFront + forceRightRear ;
		
		return force;
	}
	
	/// <summary>
	/// Applies a shot to the left slots; side 1 is the front, side 2 the rear and side 3 both.
	/// Female zombies take half damage and fat ones a third. A slot with power already at 0 is not
	/// hit again. The returned value gets 1 added when the front falls off and 2 when the rear
	/// does.
	/// </summary>
	public virtual int hitLeftSideZombies( float hitPower , float hitHealth  , int side)
	{
		float adjustPos = 0;
		int knockedOff = 4;
		
		if(leftRearPower > 0)
		{
			if(side == 2 || side == 3)
			{
				
				if(leftRear.name == "Zombie(Clone)")
				{}
				else if(leftRear.name == "femaleZombie(Clone)")
				{
					hitPower /= 2f;
					hitHealth /= 2f;
				}
				else if(leftRear.name == "fatzombie(Clone)")
				{
					hitPower /= 3f;
					hitHealth /= 3f;
				}
				leftRearPower -= hitPower;
				leftRearHealth -= hitHealth;
				// Power left below 0.0001 is treated as zero, and health is zeroed with it, so
				// float leftovers from the divisions cannot keep a zombie on the car.
				if(leftRearPower < 0.0001f)
				{
					leftRearPower = 0;
					leftRearHealth = 0;
				}
				
				// The bar shift is scaled to the damage dealt after the size division. Example: a
				// fat zombie hit with power 6 takes 2, which shifts the bar by 2/10 * 0.5 = 0.1.
				adjustPos = (hitPower/maxHealth) * healthBarMaxOffset;
				if(UserPrefs.isBlood)
				displayBloodSpots(leftRear , true);
				displayHealthBar(leftRear,adjustPos);
			}
		}
		if(leftFrontPower > 0)
		{
			if(side == 1 || side == 3)
			{
				
				if(leftFront.name == "Zombie(Clone)")
				{}
				else if(leftFront.name == "femaleZombie(Clone)")
				{
					hitPower /= 2f;
					hitHealth /= 2f;
				}
				else if(leftFront.name == "fatzombie(Clone)")
				{
					hitPower /= 3f;
					hitHealth /= 3f;
				}
				leftFrontPower -= hitPower;
				leftFrontHealth -= hitHealth;
				if(leftFrontPower < 0.0001f)
				{
					leftFrontPower = 0;
					leftFrontHealth = 0;
				}
				adjustPos = (hitPower/maxHealth) * healthBarMaxOffset;
				if(UserPrefs.isBlood)
				displayBloodSpots(leftFront , true);
				displayHealthBar(leftFront,adjustPos);
			}
		}
		
		// Knocked-off zombies are pushed ahead in z by TravelFactor / 4.5, truncated to an int; a
		// TravelFactor of 90 gives 20.
		int offsetZ = UserPrefs.TravelFactor;
		offsetZ = (int)(offsetZ/4.5f);
		
		// A zombie falls off when either power or health is spent. Its bar is hidden, its force is
		// cleared and its fire button is switched off.
		if(((leftFrontPower <= 0 && leftFront != null) || (leftFrontHealth <= 0 && leftFront != null)))
		{
			leftFrontPower = 0;
			leftFrontHealth = 0;
			toggleHealthBar(false, leftFront);
			if(GameState.gameState == GameStatus.Normal || GameState.gameState == GameStatus.Resume || GameState.gameState == GameStatus.Tutorial)
				if(!vehicleMovementPC.isCollision)
				{
					float posZ = leftFront.transform.position.z + offsetZ;
					leftFront.transform.position = new Vector3(leftFront.transform.position.x , leftFront.transform.position.y , posZ);
					
					if(UserPrefs.vehicleSelected == Vehicles.Formula1 || UserPrefs.vehicleSelected == Vehicles.SportsCar)
					{
						float posY = leftFront.transform.position.y + 1;
						leftFront.transform.position = new Vector3(leftFront.transform.position.x , posY , leftFront.transform.position.z);
					}
					if(Weapons.CurrentSelectedWeapon == "Minigun")
						PlayerPreferences.minigunKillCount++;
					
					leftFront.animation["death"].speed = 1.2f;
					leftFront.animation.Play("death");
					//Step3
					if(GameState.gameState == GameStatus.Tutorial && PlayerPreferences.tutorialStep == 3 && TutorialTransaction.movement == 2)
					{
						TutorialTransaction.movement = 3;
						FlurryAndroid.logEvent("Tutorial, Step 3 (Zombie Shootout) Complete");
						RRSocialNetworkPluginKit.postToApsalar("Tutorial, Step 3 (Zombie Shootout) Complete");
					}
				}
				else
				{
					leftFront.animation["hithurdle1"].speed = 2;
					leftFront.animation.Play("hithurdle1");
					//Step5
					if(GameState.gameState == GameStatus.Tutorial && PlayerPreferences.tutorialStep == 5 && TutorialTransaction.movement == 2)
					{
						TutorialTransaction.movement = 3;
						FlurryAndroid.logEvent("Tutorial, Step 5 (Zombie Knocked Off) Complete");
						RRSocialNetworkPluginKit.postToApsalar("Tutorial, Step 5 (Zombie Knocked Off) Complete");
					}
				}
			else
			{
				leftFront.animation.Stop();
			}
			forceLeftFront = 0;
			gunFireScript.updateFireButtons(1 , false);
			zombieKillCount++;
			knockedOff++;
		}
		if(((leftRearPower <= 0 && leftRear != null) || (leftRearHealth <= 0 && leftRear != null)))
		{
			leftRearPower = 0;
			leftRearHealth = 0;
			toggleHealthBar(false, leftRear);
			if(GameState.gameState == GameStatus.Normal || GameState.gameState == GameStatus.Resume || GameState.gameState == GameStatus.Tutorial)
				if(!vehicleMovementPC.isCollision)
				{
					float posZ = leftRear.transform.position.z + offsetZ;
					leftRear.transform.position = new Vector3(leftRear.transform.position.x , leftRear.transform.position.y , posZ);
					
					if(UserPrefs.vehicleSelected == Vehicles.Formula1 || UserPrefs.vehicleSelected == Vehicles.SportsCar)
					{
						float posY = leftRear.transform.position.y + 1;
						leftRear.transform.position = new Vector3(leftRear.transform.position.x , posY , leftRear.transform.position.z);
					}
					if(Weapons.CurrentSelectedWeapon == "Minigun")
						PlayerPreferences.minigunKillCount++;
					
					leftRear.animation["death"].speed = 1.2f;
					leftRear.animation.Play("death");
				}
				else
				{
					leftRear.animation["hithurdle1"].speed = 2;
					leftRear.animation.Play("hithurdle1");
				}
			else
			{
				leftRear.animation.Stop();
			}
			forceLeftRear = 0;
			gunFireScript.updateFireButtons(2 , false);
			zombieKillCount++;
			knockedOff += 2;
		}
		return knockedOff;
	}
	
	/// <summary>
	/// Spawns a short-lived blood effect at the zombie, 1 unit to the side and 3 up, and records
	/// the position in the static zombieposition. The spray goes -1 in x for left and +1 for right,
	/// with both signs flipped when byHitByCar is set.
	/// </summary>
	public virtual void displayBloodSpots( Transform zombie , bool isLeft)
	{
		zombieposition = zombie.position;
		Transform objectClone = (Transform)UnityEngine.Object.Instantiate(zombieBloodPrefeb , zombie.position , Quaternion.identity);
		objectClone.localPosition = new Vector3(objectClone.localPosition.x + 1 , objectClone.localPosition.y + 3 , objectClone.localPosition.z);
		int direction = 1;
		if(isLeft && !byHitByCar)
		direction = -1;
		else if(!isLeft && !byHitByCar)
		direction = 1;
		else if(isLeft && byHitByCar)
		direction = 1;
		else if(!isLeft && byHitByCar)
		direction = -1;
		
		// The emitter is changed only when the prefab has a child. The same check guards the reset
		// of byHitByCar, so without a child the flag stays set.
		if(objectClone.GetChildCount() > 0)
		{
			Transform tr=null;
			tr=objectClone.GetChild(0);
			tr.particleEmitter.maxSize = 3.0f;
			tr.particleEmitter.emitterVelocityScale=10.0f;
			// Blood from a shot gets the car's z speed so it keeps up with the vehicle; blood from
			// a run-over zombie keeps its z and clears the flag instead.
			if(!byHitByCar)
			{
				tr.particleEmitter.worldVelocity = new Vector3( tr.particleEmitter.worldVelocity.x , tr.particleEmitter.worldVelocity.y ,tempSpeed);
			}
			else
			byHitByCar = false;
			int xVelocity =10*direction ;
			tr.particleEmitter.worldVelocity = new Vector3( xVelocity ,tr.particleEmitter.worldVelocity.y ,tr.particleEmitter.worldVelocity.z );
		}
		
		// The clone is destroyed after half a second, so repeated hits do not pile up effects.
		UnityEngine.Object.Destroy(objectClone.gameObject, 0.5f);
	}
	
	/// <summary>
	/// Right-side counterpart of hitLeftSideZombies with the same side codes, damage division and
	/// fall-off steps. The result starts at 0 here, adding 1 for the front and 2 for the rear, so 3
	/// means both fell.
	/// </summary>
	public virtual int hitRightSideZombies( float hitPower , float hitHealth  , int side)
	{
		float adjustPos = 0;
		int knockedOff = 0;
		
		if(UserPrefs.isSound)
		if(CountDown.counter != 0)
		soundMangerObject1 = GameObject.Find("SoundManager");
		
		if(rightRearPower > 0)
		{
			if(side == 2 || side == 3)
			{
				
				if(rightRear.name == "Zombie(Clone)")
				{}
				else if(rightRear.name == "femaleZombie(Clone)")
				{
					hitPower /= 2f;
					hitHealth /= 2f;
				}
				else if(rightRear.name == "fatzombie(Clone)")
				{
					hitPower /= 3f;
					hitHealth /= 3f;
				}
				rightRearPower -= hitPower;
				rightRearHealth -= hitHealth;
				if(rightRearPower < 0.0001f)
				{
					rightRearPower = 0;
					rightRearHealth = 0;
				}
				adjustPos = (hitPower/maxHealth) * healthBarMaxOffset;
				if(UserPrefs.isBlood)
				displayBloodSpots(rightRear , false);
				displayHealthBar(rightRear,adjustPos);
			}
		}
		if(rightFrontPower > 0)
		{
			if(side == 1 || side == 3)
			{
				if(rightFront.name == "Zombie(Clone)")
				{}
				else if(rightFront.name == "femaleZombie(Clone)")
				{
					hitPower /= 2f;
					hitHealth /= 2f;
				}
				else if(rightFront.name == "fatzombie(Clone)")
				{
					hitPower /= 3f;
					hitHealth /= 3f;
				}
				rightFrontPower -= hitPower;
				rightFrontHealth -= hitHealth;
				if(rightFrontPower < 0.0001f)
				{
					rightFrontPower = 0;
					rightFrontHealth = 0;
				}
				adjustPos = (hitPower/maxHealth) * healthBarMaxOffset;
				if(UserPrefs.isBlood)
				displayBloodSpots(rightFront , false);
				displayHealthBar(rightFront ,adjustPos);
			}
		}
		
		// The same forward push as on the left side: TravelFactor / 4.5, truncated.
		int offsetZ = UserPrefs.TravelFactor;
		offsetZ = (int)(offsetZ/4.5f);
		
		// Falling off resets power, health and force for the slot and switches off fire button 3
		// or 4. The slot reference itself is left as it is.
		if(((rightFrontPower <= 0 && rightFront != null) || (rightFrontHealth <= 0 && rightFront != null)))
		{
			rightFrontPower = 0;
			rightFrontHealth = 0;
			toggleHealthBar(false, rightFront);
			if(GameState.gameState == GameStatus.Normal || GameState.gameState == GameStatus.Resume ||  GameState.gameState == GameStatus.Tutorial)
				if(!vehicleMovementPC.isCollision)
				{
					float posZ = rightFront.transform.position.z + offsetZ;
					rightFront.transform.position = new Vector3(rightFront.transform.position.x , rightFront.transform.position.y , posZ);
					
					if(UserPrefs.vehicleSelected == Vehicles.Formula1 || UserPrefs.vehicleSelected == Vehicles.SportsCar)
					{
						float posY = rightFront.transform.position.y + 1;
						rightFront.transform.position = new Vector3(rightFront.transform.position.x , posY , rightFront.transform.position.z);
					}
					if(Weapons.CurrentSelectedWeapon == "Minigun")
						PlayerPreferences.minigunKillCount++;
					
					rightFront.animation["death"].speed = 1.2f;
					rightFront.animation.Play("death");
				}
				else
				{
					rightFront.animation["hithurdle1"].speed = 2;
					rightFront.animation.Play("hithurdle1");
				}
			else
			{
				rightFront.animation.Stop();
			}
			forceRightFront = 0;
			gunFireScript.updateFireButtons(3 , false);
			zombieKillCount++;
			knockedOff++;
		}
		if(((rightRearPower <= 0 && rightRear != null) || (rightRearHealth <= 0 && rightRear != null)))
		{
			rightRearPower = 0;
			rightRearHealth = 0;
			toggleHealthBar(false, rightRear);
			if(GameState.gameState == GameStatus.Normal || GameState.gameState == GameStatus.Resume || GameState.gameState == GameStatus.Tutorial)
				if(!vehicleMovementPC.isCollision)
				{
					float posZ = rightRear.transform.position.z + offsetZ;
					rightRear.transform.position = new Vector3(rightRear.transform.position.x , rightRear.transform.position.y , posZ);
					
					if(UserPrefs.vehicleSelected == Vehicles.Formula1 || UserPrefs.vehicleSelected == Vehicles.SportsCar)
					{
						float posY = rightRear.transform.position.y + 1;
						rightRear.transform.position = new Vector3(rightRear.transform.position.x , posY , rightRear.transform.position.z);
					}
					if(Weapons.CurrentSelectedWeapon == "Minigun")
						PlayerPreferences.minigunKillCount++;
					
					rightRear.animation["death"].speed = 1.2f;
					rightRear.animation.Play("death");
				}
				else
				{
					rightRear.animation["hithurdle1"].speed = 2;
					rightRear.animation.Play("hithurdle1");
				}
			else
			{
				rightRear.animation.Stop();
			}
			forceRightRear = 0;
			gunFireScript.updateFireButtons(4 , false);
			zombieKillCount++;
			knockedOff += 2;
		}
		return knockedOff;
	}
}
