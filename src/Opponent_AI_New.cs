using UnityEngine;

/// <summary>
/// An opponent that drives itself forward in its lane; OppOnCrashNew stops it while its crash
/// plays and resumes it afterwards.
/// </summary>
public class Opponent_AI_New : MonoBehaviour {
	
	public int CarLane;
	public float Speed = 100;
	bool Moving = true;
	
	// Update is called once per frame
	void Update () {
		if(Moving)
			transform.Translate(Vector3.forward * Speed * Time.deltaTime);
	}
	
	public void StopMoving(){
		Moving = false;
	}
	
	public void ResumeMoving(){
		Moving = true;
	}
}
