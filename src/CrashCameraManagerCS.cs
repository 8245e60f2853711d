using UnityEngine;

/// <summary>
/// Moves the crash camera to a fixed world position each time it is enabled.
/// </summary>
public class CrashCameraManagerCS : MonoBehaviour {
	
	public Vector3 Position;
	// Use this for initialization
	void OnEnable () {
		transform.position = Position;
	}
}
