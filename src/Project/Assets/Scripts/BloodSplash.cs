using UnityEngine;

[System.Serializable]
public class BloodSplash : MonoBehaviour {
	public GameObject bloodPrefeb;

	// Use this for initialization
	public new void Start () {
		bool isTrueMain =	true;
		Vector3 position1 = new Vector3();
		position1.y = transform.position.y + 3;
		position1.z = transform.position.z;
		if(isTrueMain)
		    position1.x = transform.position.x + 3;
		else
			position1.x = transform.position.x - 2;
		GameObject blood = (GameObject)Instantiate(bloodPrefeb,position1,Quaternion.identity);
		Transform initChild=blood.transform.GetChild(0);
		int velocity = 15;
		Vector3 velocity1 = initChild.particleEmitter.worldVelocity;
		velocity1.y= velocity;
		initChild.particleEmitter.worldVelocity = velocity1;
		
	}
	
	// Update is called once per frame
	public new void Update () {
	
	}
	public new void Main()
	{
		
	}
}
