/*
 * Drives a looping engine sound on this GameObject's AudioSource from the global game state, the
 * time scale and the user's sound settings. Main sets the volume and a vehicle-specific pitch,
 * then starts playback. Update restarts or stops the clip each frame as the game moves between
 * running and halted states.
 */
using UnityEngine;
using System.Xml.Serialization;
using System; 
[System.Serializable]
public class SoundManagerCar : MonoBehaviour
{
	public PlayerPreferences playerPreferencesScript;
 
	// Update is called once per frame
	public virtual void Update()
	{
		// When the game is running and time is moving, playback is touched only if the clip has
		// stopped or car sound is switched off. A clip that is already playing with car sound on
		// is left alone, so a new volume takes effect only on the next restart.
		if ((GameState.gameState == GameStatus.Resume || GameState.gameState == GameStatus.Normal || GameState.gameState == GameStatus.Tutorial) && Time.timeScale != 0)
		{
			if ((!audio.isPlaying || !SoundSwitch.carSound) && UserPrefs.isSound)
			{
				audio.volume = PlayerPreferences.@sound;
				if (SoundSwitch.carSound)
				{
					audio.Play();
				}
				else
				{
					if (audio.isPlaying)
					{
						audio.Stop();
					}
				}
			}
		}
		else
		{
			// Only these halted states stop the clip. Any other state leaves playback as it is.
			if (Time.timeScale == 0 || GameState.gameState == GameStatus.GameOver || GameState.gameState == GameStatus.Pause || GameState.gameState == GameStatus.AskQuit || GameState.gameState == GameStatus.Ready || GameState.gameState == GameStatus.SwitchWeapon)
			{
				if (audio.isPlaying)
				{
					audio.Stop();
				}
			}
		}
	}
	public virtual void OnApplicationPause(bool pause)
	{
 
	}

	public virtual void Main()
	{
		if (GameState.gameState == GameStatus.Normal || GameState.gameState == GameStatus.Resume || GameState.gameState == GameStatus.Ready || GameState.gameState == GameStatus.Tutorial)
		{
			// Ready or a zero time scale starts the clip muted. Update later raises the volume
			// only after the clip stops and restarts.
			if (GameState.gameState == GameStatus.Ready || Time.timeScale == 0)
			{ 
				audio.volume = 0;			
			}
			else
			{
				audio.volume = PlayerPreferences.@sound;
			}
			
			// Pitch scales playback speed and tone. For example, 2.5 plays the clip at two and a
			// half times its normal rate, and 0.6 plays it at sixty percent. A vehicle that
			// matches no branch keeps its earlier pitch and is not started here.
			if (UserPrefs.vehicleSelected == Vehicles.Jeep)
			{ 
				if (UserPrefs.isSound)
				{
					audio.pitch = 1;
					audio.Play();
				}
 
			}
			else
			{
				if (UserPrefs.vehicleSelected == Vehicles.SportsCar)
				{ 
					if (UserPrefs.isSound)
					{
						audio.pitch = 2.5F;
						audio.Play();
					}
 
				}
				else
				{
					if (UserPrefs.vehicleSelected == Vehicles.Formula1)
					{ 
						if (UserPrefs.isSound)
						{
							audio.pitch = 2.8F;
							audio.Play();
						}
 
					}
					else
					{
						if (UserPrefs.vehicleSelected == Vehicles.SportyTruck)
						{ 
							if (UserPrefs.isSound)
							{
								audio.pitch = 0.8F;
								audio.Play();
							}
 
						}
						else
						{
							if (UserPrefs.vehicleSelected == Vehicles.Pickup)
							{ 
								if (UserPrefs.isSound)
								{
									audio.pitch = 0.6F;
									audio.Play();
								}
 
							}
							else
							{
								if (UserPrefs.vehicleSelected == Vehicles.AmericanClassic)
								{ 
									if (UserPrefs.isSound)
									{
										audio.pitch = 0.65F;
										audio.Play();
									}
 
								}
								else
								{
									if (UserPrefs.vehicleSelected == Vehicles.PoliceCar)
									{ 
										if (UserPrefs.isSound)
										{
											audio.pitch = 0.65F;
											audio.Play();
										}
									}
								}
							}
						}
					}
				}
			}
		}
	}
}
