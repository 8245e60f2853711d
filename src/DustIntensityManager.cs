using UnityEngine;

/// <summary>
/// Scales dust particle size with the player's speed.
/// </summary>
public class DustIntensityManager : MonoBehaviour {
	
	public ParticleSystem PS;
	public hoMove PlayerHomove;
	// Use this for initialization
	void Start () {
		PS = gameObject.GetComponent<ParticleSystem>();
	}
	
	// Update is called once per frame
	void Update () {
		// Size grows linearly, speed/25, up to 4 at 100, but drops to 2 above 100.
		if(PlayerHomove.speed > 100){
			PS.startSize = 2;
		}
		else{
			PS.startSize = PlayerHomove.speed/25;
		}
	}
}
