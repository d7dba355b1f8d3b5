/*
 * Shows the mean frame rate over each updateInterval in the attached GUIText, and disables itself
 * if there is none.
 */
using UnityEngine;

[System.Serializable]
public class FPS : MonoBehaviour {
	public float updateInterval = 0.5f;
	float accum   = 0; // FPS accumulated over the interval
	int frames  = 0; // Frames drawn over the interval
	float timeleft;
	
	public  void Start() {
		if( !GetComponent<GUIText>()) {
			enabled = false;
		 	return;
		}
		timeleft = updateInterval;  
	}
	public void Update()
	{
		timeleft -= Time.deltaTime;
		// deltaTime is scaled, so dividing timeScale by it gives real frames per second; e.g.
		// 1/0.02 = 50.
		accum += Time.timeScale/Time.deltaTime;
		++frames;
		if( timeleft <= 0.0 )
		{
			
			GetComponent<GUIText>().text = "FPS = " + (accum/frames).ToString("f2");
			timeleft = updateInterval;
			accum = 0.0f;
			frames = 0;
		}
		
	}
}
