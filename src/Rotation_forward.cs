using UnityEngine;

public class Rotation_forward : MonoBehaviour {

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		// Turns 30 degrees per second about the local y axis, whatever the frame rate.
		transform.Rotate(Vector3.up * Time.deltaTime * 30);

	}
}
