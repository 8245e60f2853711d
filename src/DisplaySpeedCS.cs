using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows the mover's speed times Mutiplier, with the text fixed at 380 above a shown speed of 380.
/// </summary>
public class DisplaySpeedCS : MonoBehaviour {
	
	public hoMove ParentIMove;
	public Text MyText;
	public float Mutiplier = 2;
	float temp;
	// Use this for initialization
	void Start () {
		temp = 150;
	}
	
	// Update is called once per frame
	void Update () {
		// The cap is checked against the multiplied value that is shown.
		if(Mutiplier * ParentIMove.speed > 380)
			MyText.text = "380" + "MPH";
		else
			MyText.text = (int)(Mutiplier * ParentIMove.speed) + "";
	}
}
