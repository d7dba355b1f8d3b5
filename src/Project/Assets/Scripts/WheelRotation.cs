/*
 * Spins a wheel each frame outside pause, ready, quit, game-over and weapon-switch states, about Z
 * for the AmericanClassic vehicle and about X otherwise. While the grandparent's rotation leans
 * past the limit, it spawns the slip prefab at the wheel. Otherwise it resets the static
 * steeringPosition, which every wheel shares and isNewSide also updates.
 */
using UnityEngine;

[System.Serializable]
public class WheelRotation : MonoBehaviour {

	public vehicleMovementPC vehicleMovementPCScript;
	int rotationSpeed = 120;
	public static bool firstWheel;
	public GameObject SlipPrefab;
	GameObject soundMangerObject;
			
	public static SteeringPosition steeringPosition = SteeringPosition.Center;
	// Use this for initialization
	public void Start () {
		if(!firstWheel)
			firstWheel = true;
	}
	
	// Update is called once per frame
	public void Update () {
		if(Time.timeScale == 0 ||  
		   GameState.gameState == GameStatus.Ready ||
		   GameState.gameState == GameStatus.Pause ||
		   GameState.gameState == GameStatus.AskQuit ||
		   GameState.gameState == GameStatus.GameOver ||
		   GameState.gameState == GameStatus.SwitchWeapon)
			return;
		if (UserPrefs.vehicleSelected == Vehicles.AmericanClassic) {
			// Turns 120 degrees per frame, not scaled by deltaTime, so spin speed follows the
			// frame rate.
			transform.Rotate (0, 0, -rotationSpeed);
		}
		else {
			transform.Rotate(rotationSpeed, 0, 0);
		}
		if (Mathf.Abs (transform.parent.parent.rotation.y) > 0.35f) {
			if(SlipPrefab)
			{
				Instantiate(SlipPrefab, transform.position, Quaternion.identity);
			}
		}
		else {
			steeringPosition = SteeringPosition.Center;
		}
	}
	
	public SteeringPosition getSide(float y) {
		// Exactly 2 is Center; e.g. 1.5 gives Left and 2.5 gives Right.
		return y < 2 ? SteeringPosition.Left : (y > 2 ? SteeringPosition.Right : SteeringPosition.Center);
	}
	
	public bool isNewSide(float y) {
		SteeringPosition newSide = getSide (y);
		if (steeringPosition != newSide) {
			steeringPosition = newSide;
			return true;
		}
		return false;
	}
}
