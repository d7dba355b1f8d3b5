/*
 * Drives a looping fuel-slurp clip on this object's AudioSource, with volume set once at half the
 * sound setting; isPlayed records that the clip was started and not stopped, so unMuteSound calls
 * Play only for a sound that was started.
 */
using UnityEngine;

[System.Serializable]
public class FuelCollectSound : MonoBehaviour {
	public PlayerPreferences playerPreferencesScript;
	public AudioClip slurpingFuelSound;
	public bool isPlayed;
	// Use this for initialization
	public void Start () {
		audio.volume = PlayerPreferences.sound * 0.5f;
	}
	
	// Update is called once per frame
	public void Update () {
	
	}
	public void playSlurpingFuelSound()
	{
		audio.loop = true;
		audio.clip = slurpingFuelSound;
		audio.Play();
		isPlayed = true;
		
	}
	
	public void muteSound()
	{
		audio.Pause();
	}
	
	public void unMuteSound()
	{
		if(isPlayed)
		audio.Play();
	}
	
	public void stopSlurpingSound()
	{
		audio.clip = slurpingFuelSound;
		audio.Stop();
		isPlayed = false;
		
	}
	
	public void Main()
	{
		
	}
}
