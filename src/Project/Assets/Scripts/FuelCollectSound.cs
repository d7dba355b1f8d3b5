using UnityEngine;

[System.Serializable]
public class FuelCollectSound : MonoBehaviour {
	public PlayerPreferences playerPreferencesScript;
	public AudioClip slurpingFuelSound;
	public bool isPlayed;
	// Use this for initialization
	public new void Start () {
		audio.volume = PlayerPreferences.sound * 0.5f;
	}
	
	// Update is called once per frame
	public new void Update () {
	
	}
	public new void playSlurpingFuelSound()
	{
		audio.loop = true;
		audio.clip = slurpingFuelSound;
		audio.Play();
		isPlayed = true;
		
	}
	
	public new void muteSound()
	{
		audio.Pause();
	}
	
	public new void unMuteSound()
	{
		if(isPlayed)
		audio.Play();
	}
	
	public new void stopSlurpingSound()
	{
		audio.clip = slurpingFuelSound;
		audio.Stop();
		isPlayed = false;
		
	}
	
	public new void Main()
	{
		
	}
}
