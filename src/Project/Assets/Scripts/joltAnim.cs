using UnityEngine;

[System.Serializable]
public class joltAnim : MonoBehaviour {

	public Transform zombie;
	public Transform suv;
	// Use this for initialization
	public void Start () {
	
	}
	
	// Update is called once per frame
	public void Update () {
		// Runs every frame, so the jolt speed of 0.85 is set again on each call.
		suv.animation.Play("normal_a_tilt_right");
		zombie.animation.Play("jolt");
		zombie.animation["jolt"].speed = 0.85f;
	}
}
