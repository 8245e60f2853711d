using UnityEngine;

/// <summary>
/// Keeps this object on its target every frame. The crash scripts disable it so physics can throw
/// the car, and the revive enables it again.
/// </summary>
public class ObjectFollowCS : MonoBehaviour {
	
	public Transform Target;
	
	// Update is called once per frame
	void Update () {
		transform.position = Target.position;
	}
}
