using UnityEngine;

/// <summary>
/// The player's tank: it burns down while the play screen is up, a fuel pickup sets REFILL to fill
/// it, and an empty tank fails the level once. Filling at the start clears the last "Fuel Ended".
/// </summary>
public class PlayerFuelManagerCS : MonoBehaviour {
	
	public Game_Manager_CS GMCS;
	public bool REFILL;
	public float MaxFuel = 100;
	public float Fuel;
	public float FuelPerSecond = 2;
	bool once;
	
	// Use this for initialization
	void Start () {
		Fuel = MaxFuel;
		PlayerPrefs.SetString("LEVEL_FAILED_REASON","No Reason");
	}
	
	// Update is called once per frame
	void Update () {
		if(REFILL){
			Fuel = MaxFuel;
			REFILL = false;
		}
		
		if(GMCS.Play_Screen && Fuel > 0)
			Fuel -= FuelPerSecond * Time.deltaTime;
		
		// DestroyOnFuelEndedCS waits for this reason.
		if(Fuel <= 0 && !once){
			once = true;
			PlayerPrefs.SetString("LEVEL_FAILED_REASON","Fuel Ended");
			GMCS.ShowLevelFailedObjects();
		}
	}
}
