using UnityEngine;

/// <summary>
/// Shakes the camera while shake is above 0: it sits at a random offset of up to shake from its
/// resting place, and shake runs down with the frame's time.
/// </summary>
public class ShakerCS : MonoBehaviour {
	
	public float shake;
	Vector3 OrignalPosition;
	
	// Use this for initialization
	void Start () {
		OrignalPosition = transform.localPosition;
	}
	
	// Update is called once per frame
	void Update () {
		if(shake > 0){
			transform.localPosition = OrignalPosition + Random.insideUnitSphere * shake;
			shake -= Time.deltaTime;
		}
		else{
			shake = 0;
			transform.localPosition = OrignalPosition;
		}
	}
}
