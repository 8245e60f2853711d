using UnityEngine;

/// <summary>
/// Turns the menu camera about y while the pointer is dragged, only while CanTouch is on.
/// </summary>
public class camRot : MonoBehaviour {
	
	public bool CanTouch;
	
	// Update is called once per frame
	void Update () {
		if(CanTouch && Input.GetMouseButton(0))
			transform.Rotate(Vector3.up * Input.GetAxis("Mouse X"));
	}
}
