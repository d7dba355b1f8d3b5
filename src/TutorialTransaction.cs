/*
 * Shows one tutorial panel at a time on this object's GUITexture. Start sizes the panel, then
 * Update slides it down, holds it, slides it back up and moves to the next step. The shared static
 * movement value drives Update and OnGUI: 1 slide in, 2 hold, 3 slide out, 4 finished. OnGUI picks
 * the texture for the current tutorialStep and shows the continue button. Each finished slide-out
 * raises PlayerPreferences.tutorialStep and saves it.
 */
using UnityEngine;

[System.Serializable]
public class TutorialTransaction : MonoBehaviour
{
	public PlayerPreferences playerPreferencesScript;
	/// <summary>
	/// Public static, so other classes can read or change the phase.
	/// </summary>
	public static int movement;//slideIn = 1, stop = 2, slideOut = 3, end = 4
	public GUIStyle yesBtnStyle;
	
	public Texture[] TutorialStepImage;
	
	public virtual void Start ()
	{
		bool isTutorial = true;
		movement = 1;
		// Rect is a struct, so the inset is edited as a copy and written back.
		Rect inset = gameObject.guiTexture.pixelInset;
		
		if(Screen.width >= 800){
			inset.x = -.5f*512;
			inset.y = 0;
			inset.width = 2.0f*256;
			// The local is always true, so this only checks isAmazon, giving a height of 150
			// instead of 128.
			if(PlayerPreferences.isAmazon == isTutorial){
				inset.height = 150;
			}else{
				inset.height = 1.0f*128;
			}
		}
		else{
			// The panel scales with the screen: at 480 px wide, x = -153.6 and width = 307.2,
			// which centres it.
			inset.x = -(Screen.width/3.125f);
			inset.y = 0;
			inset.width = (Screen.width/1.5625f);
			inset.height = (Screen.height/3.75f);
		}
		gameObject.guiTexture.pixelInset = inset;
	}
	
	public virtual void Update ()
	{
		
		// The panel moves only while isTutorial is false and the game is in the Tutorial state.
		if(!PlayerPreferences.isTutorial && GameState.gameState == GameStatus.Tutorial)
		{
			
			if(movement == 1)
			{
				Rect inset = gameObject.guiTexture.pixelInset;
				// Moves down at 100 px per second; a 128 px panel takes about 1.28 s to reach
				// -height and switch to hold.
				inset.y = inset.y-100*Time.deltaTime; 
				gameObject.guiTexture.pixelInset = inset;
				
				if (guiTexture.pixelInset.y <= -guiTexture.pixelInset.height)
				{
					movement = 2;
				}
			}else if(movement == 2)
			{
				Rect inset = guiTexture.pixelInset;
				// Pins the panel so it does not drift past its resting position.
				inset.y =  -guiTexture.pixelInset.height;
				guiTexture.pixelInset = inset;
			}else if(movement == 3)
			{
				Rect inset = guiTexture.pixelInset;
				inset.y = inset.y+100*Time.deltaTime; 
				guiTexture.pixelInset = inset;
				if (guiTexture.pixelInset.y >= 0)
				{
					movement = 4;
					
					// The step counter goes up once per slide-out, when y first reaches 0, before
					// the panel resets to phase 1.
					PlayerPreferences.tutorialStep ++;
					PlayerPreferences.Save();
				}
				
			}else if(movement == 4)
			{
				Rect inset = guiTexture.pixelInset;
				inset.y = 0; 
				guiTexture.pixelInset = inset;
				// Step 9 or higher ends the tutorial and returns the game to Normal; otherwise the
				// next panel slides in.
				if(PlayerPreferences.tutorialStep >= 9)
				{
					CountDown.isResumed=true;
					CountDown.isSWeapon = false;
					FlurryAndroid.logEvent("Tutorial, Step 8 (Final Step) Complete");
		   			RRSocialNetworkPluginKit.postToApsalar("Tutorial, Step 8 (Final Step) Complete");
					PlayerPreferences.isTutorial = true;
					SettingsMenu.replayTutorialCheck = false;
					PlayerPreferences.Save();
					Spawning.firstTime = true;
					GameState.gameState = GameStatus.Normal;
		   		}else{
					movement = 1;
		   		}
			}
		}
		if(GameState.gameState == GameStatus.GameOver)
		{
			Rect inset = guiTexture.pixelInset;
			inset.y = 0; 
			guiTexture.pixelInset = inset;
			// On game over, the panel is parked at y = 0 in the finished phase.
			movement = 4;
		}
	}
	

	
	public virtual void OnGUI(){
		if(movement == 1)
		{
			// Steps 1 to 8 map to images 0 to 7; any other step shows image 0. TutorialStepImage
			// needs at least 8 entries.
			switch (PlayerPreferences.tutorialStep)
			{
				case 1:
					gameObject.guiTexture.texture = TutorialStepImage[0];
					
					break;
				case 2:
					gameObject.guiTexture.texture = TutorialStepImage[1];
					
					break;
				case 3:
					gameObject.guiTexture.texture = TutorialStepImage[2];
					
					break;
				case 4:
					gameObject.guiTexture.texture = TutorialStepImage[3];
					
					break;
				case 5:
					gameObject.guiTexture.texture = TutorialStepImage[4];
					
					break;
				case 6:
					gameObject.guiTexture.texture = TutorialStepImage[5];
					
					break;
				case 7:
					gameObject.guiTexture.texture = TutorialStepImage[6];
					
					break;
				case 8:
					gameObject.guiTexture.texture = TutorialStepImage[7];
					
					break;
				default:
					gameObject.guiTexture.texture = TutorialStepImage[0];
					break;
				
			}
		}
		if(movement == 2)
		{
			GUILayout.BeginArea(new Rect(Screen.width/4.44f, Screen.height/13.715f, Screen.width/1.91f, Screen.height/6));
		
			// Only step 8 shows the button here, and tapping it starts the slide-out.
			if(PlayerPreferences.tutorialStep == 8)
			{
				if(GUILayout.Button("", yesBtnStyle, GUILayout.Width(Screen.width/1.91f), GUILayout.Height(Screen.height/6)))
				{
				
					movement = 3;
				}
			}
			
			GUILayout.EndArea();
		}
}
}
