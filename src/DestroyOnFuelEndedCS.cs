using UnityEngine;

/// <summary>
/// Removes this object once the level has failed because the fuel ran out.
/// </summary>
public class DestroyOnFuelEndedCS : MonoBehaviour {
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if(PlayerPrefs.GetString("LEVEL_FAILED_REASON","No Reason") == "Fuel Ended")
			Destroy(gameObject);
	}
}
