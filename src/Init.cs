using UnityEngine;

public class Init : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Calls IntializeADS on this GameObject's components by name, so the spelling must match
		// the receiving method exactly.
		gameObject.SendMessage ("IntializeADS");
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
