using UnityEngine;
	
/// <summary>
/// Spins the object by rotation degrees per second around each axis.
/// </summary>
public class MC_AutoRotate : MonoBehaviour {
	
	public Vector3 rotation;
	
	void Update() {
		transform.Rotate(rotation * Time.deltaTime);	
	}
}
