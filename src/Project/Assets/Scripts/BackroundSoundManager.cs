/*
 * Plays a start-up clip once, then loops the AudioSource's own clip as engine sound while the
 * static GameState is Normal, Resume or Tutorial and time is running. Every frame it re-reads the
 * static sound flags, and it stops the source in any pause, quit, game-over, ready or
 * weapon-switch state.
 */
using UnityEngine;

[System.Serializable]
public class BackroundSoundManager : MonoBehaviour {

	public PlayerPreferences playerPreferencesScript;
	public AudioClip startUpSound;
	bool isStartupSoundPlay = false;
	float soundLength;
	
	// Update is called once per frame
	public void Update () {
		// Grows at half the scaled frame time, so the loop waits until twice the start-up clip's
		// length has passed; e.g. a 2 s clip holds it back for 4 s.
		soundLength += Time.deltaTime*0.5f;
		if((GameState.gameState == GameStatus.Resume || GameState.gameState == GameStatus.Normal || GameState.gameState == GameStatus.Tutorial) && Time.timeScale != 0)
		{
			if(!isStartupSoundPlay)
			{
				if(UserPrefs.isSound == true)
					audio.PlayOneShot(startUpSound);
				isStartupSoundPlay= true;
			}
			else if((!audio.isPlaying || !SoundSwitch.carSound) && UserPrefs.isSound == true && soundLength >= startUpSound.length)
			{
				audio.volume = PlayerPreferences.sound;
				if(SoundSwitch.carSound)
					audio.Play();
				else if(audio.isPlaying == true)
					audio.Stop();
			}
		}
		else if(Time.timeScale == 0 || GameState.gameState == GameStatus.GameOver  || GameState.gameState == GameStatus.Pause ||  GameState.gameState == GameStatus.AskQuit)
		{
			if(audio.isPlaying == true)
				audio.Stop();
		}
		else if(GameState.gameState == GameStatus.Ready || GameState.gameState == GameStatus.SwitchWeapon)
		{
			if(audio.isPlaying == true)
				audio.Stop();
		}
	}
	
	public void OnApplicationPause(bool pause) {
		
	}
	
	public void Main()
	{
		if(GameState.gameState == GameStatus.Normal || GameState.gameState == GameStatus.Resume || GameState.gameState == GameStatus.Ready || GameState.gameState == GameStatus.Tutorial)
		if(UserPrefs.isSound)
		{
		}
	}
}
