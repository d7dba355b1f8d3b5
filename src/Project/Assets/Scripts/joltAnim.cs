using UnityEngine;

[System.Serializable]
public class joltAnim : MonoBehaviour {

	public Transform zombie;
	public Transform suv;
	// Use this for initialization
	public new void Start () {
	
	}
	
	// Update is called once per frame
	public new void Update () {
		suv.animation.Play("normal_a_tilt_right");
		zombie.animation.Play("jolt");
		zombie.animation["jolt"].speed = 0.85f;
	}
}
