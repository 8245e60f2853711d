using UnityEngine;

/// <summary>
/// Removes this object once the failure screen is shown.
/// </summary>
public class DestroyOnLevelFail : MonoBehaviour {
	
	public Game_Manager_CS GMCS;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if(GMCS.Level_Failed_Screen)
			Destroy(gameObject);
	}
}
