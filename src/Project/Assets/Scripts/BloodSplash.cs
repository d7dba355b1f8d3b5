/*
 * Spawns the blood prefab once on start, 3 units above and 3 to the right of this object, then
 * sets the world velocity of its first child's particle emitter to 15 upward so the splash sprays
 * up.
 */
using UnityEngine;

[System.Serializable]
public class BloodSplash : MonoBehaviour {
	public GameObject bloodPrefeb;

	// Use this for initialization
	public void Start () {
		bool isTrueMain =	true;
		Vector3 bloodPosition = new Vector3();
		bloodPosition.y = transform.position.y + 3;
		bloodPosition.z = transform.position.z;
		if(isTrueMain)
		    bloodPosition.x = transform.position.x + 3;
		else
			bloodPosition.x = transform.position.x - 2;
		GameObject blood = (GameObject)Instantiate(bloodPrefeb,bloodPosition,Quaternion.identity);
		Transform initChild=blood.transform.GetChild(0);
		int velocity = 15;
		Vector3 worldVelocity = initChild.particleEmitter.worldVelocity;
		worldVelocity.y= velocity;
		initChild.particleEmitter.worldVelocity = worldVelocity;
		
	}
	
	// Update is called once per frame
	public void Update () {
	
	}
	public void Main()
	{
		
	}
}
