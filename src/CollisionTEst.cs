using UnityEngine;

public class CollisionTEst : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnCollisionEnter(Collision obj){
		print ("ParentCube Collided With : "+ obj.collider.gameObject.name);

		// Names the collider on this object's side of each contact, which separates child
		// colliders.
		foreach (ContactPoint contact in obj.contacts)
		{
			Debug.Log(contact.thisCollider.name);

		}
	}
}
