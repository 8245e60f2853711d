using UnityEngine;

/// <summary>
/// The lane the player car drives in: -1 left, 0 centre, 1 right.
/// </summary>
public class PlayerCarAI_CS : MonoBehaviour {
	
	public int CarLane;
}
