using UnityEngine;

public class CollisionTEst2 : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnCollisionEnter(Collision obj){
		// Prints the other object's name for each collision this cube enters.
		print ("ChildCube Collided With : "+ obj.collider.gameObject.name);
		
	}
}
