using UnityEngine;

/// <summary>
/// The lane an opponent car drives in: -1 left, 0 centre, 1 right.
/// </summary>
public class Opponent_AI_CS : MonoBehaviour {
	
	public int CarLane;
}
