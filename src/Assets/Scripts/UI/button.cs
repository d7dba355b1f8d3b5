/*
 * Draws a Settings button flush with the screen's top-right corner that loads Menue_Scene when
 * clicked.
 */
using UnityEngine;

[System.Serializable]
public class button : MonoBehaviour {
	
	public Transform zombie;
	public Transform suv;

	public void OnGUI(){
			if(GUI.Button(new Rect(Screen.width - 70, 0, 70, 50),"Settings")){
			
			Application.LoadLevel("Menue_Scene");
				
			}
	}
}
