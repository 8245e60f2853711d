using UnityEngine;

public class Rotation_TIRES : MonoBehaviour {

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		// Frame-rate independent: 500 degrees per second about the negative x axis.
		transform.Rotate(Vector3.left * Time.deltaTime * 500);

	}
}
