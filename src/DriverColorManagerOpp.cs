/*
 * Gives an opponent driver's body and helmet one of six materials at random, choosing again on
 * every enable. CurrentColor is 0 before the first choice and afterwards holds 1–6 for the
 * material in use. The first choice is made from all six. Later choices are made only from the
 * five others, so the colour always changes on a re-enable.
 */
using UnityEngine;

public class DriverColorManagerOpp : MonoBehaviour {
	
	/// <summary>
	/// Mat1 to Mat6 match CurrentColor values 1 to 6.
	/// </summary>
	public Material Mat1;
	public Material Mat2;
	public Material Mat3;
	public Material Mat4;
	public Material Mat5;
	public Material Mat6;
	
	
	/// <summary>
	/// Gets the same material as this object's SkinnedMeshRenderer at each choice.
	/// </summary>
	public SkinnedMeshRenderer HelmetRenderer;
	
	/// <summary>
	/// Keeps its value between enables, so each new choice can leave out the colour in use.
	/// </summary>
	int CurrentColor;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	/// <summary>
	/// Runs on every enable, so a driver that is disabled and enabled again gets a different colour
	/// each time.
	/// </summary>
	void OnEnable () {
		ChooseRandomColor();
	}
	
	/// <summary>
	/// Applies one material to both this object's SkinnedMeshRenderer and HelmetRenderer and
	/// records its index.
	/// </summary>
	public void ChooseRandomColor(){
		if(CurrentColor == 0){
			// With integer bounds, Random.Range(1,7) returns 1 to 6, one case for each material.
			switch(Random.Range(1,7)){
				case 1:{
					gameObject.GetComponent<SkinnedMeshRenderer>().material = Mat1;
					HelmetRenderer.material = Mat1;
					
					CurrentColor = 1;
				}break;
			
				case 2:{
					gameObject.GetComponent<SkinnedMeshRenderer>().material = Mat2;
					HelmetRenderer.material = Mat2;
					
					CurrentColor = 2;
				}break;
			
				case 3:{
					gameObject.GetComponent<SkinnedMeshRenderer>().material = Mat3;
					HelmetRenderer.material = Mat3;
					CurrentColor = 3;
				}break;
			
				case 4:{
					gameObject.GetComponent<SkinnedMeshRenderer>().material = Mat4;
					HelmetRenderer.material = Mat4;	
					CurrentColor = 4;
				}break;
			
				case 5:{
					gameObject.GetComponent<SkinnedMeshRenderer>().material = Mat5;
					HelmetRenderer.material = Mat5;
					CurrentColor = 5;
				}break;
			
				case 6:{
					gameObject.GetComponent<SkinnedMeshRenderer>().material = Mat6;
					HelmetRenderer.material = Mat6;
					CurrentColor = 6;
				}break;
			}
		}
		else if(CurrentColor == 1){
			// Random.Range(1,6) returns 1 to 5, and the five rolls map in order onto the materials
			// other than the current one. Here the current colour is 1, so roll 1 gives Mat2 and
			// roll 5 gives Mat6.
			switch(Random.Range(1,6)){
				case 1:{
					gameObject.GetComponent<SkinnedMeshRenderer>().material = Mat2;
					HelmetRenderer.material = Mat2;
					CurrentColor = 2;
				}break;
			
				case 2:{
					gameObject.GetComponent<SkinnedMeshRenderer>().material = Mat3;
					HelmetRenderer.material = Mat3;
					CurrentColor = 3;
				}break;
			
				case 3:{
					gameObject.GetComponent<SkinnedMeshRenderer>().material = Mat4;
					HelmetRenderer.material = Mat4;
					CurrentColor = 4;
				}break;
			
				case 4:{
					gameObject.GetComponent<SkinnedMeshRenderer>().material = Mat5;
					HelmetRenderer.material = Mat5;
					CurrentColor = 5;
				}break;
			
				case 5:{
					gameObject.GetComponent<SkinnedMeshRenderer>().material = Mat6;
					HelmetRenderer.material = Mat6;
					CurrentColor = 6;
				}break;
			}
		}
		
		else if(CurrentColor == 2){
			// Current colour 2: roll 1 gives Mat1, and rolls 2 to 5 give Mat3 to Mat6.
			switch(Random.Range(1,6)){
				case 1:{
					gameObject.GetComponent<SkinnedMeshRenderer>().material = Mat1;
					HelmetRenderer.material = Mat1;
					CurrentColor = 1;
				}break;
			
				case 2:{
					gameObject.GetComponent<SkinnedMeshRenderer>().material = Mat3;
					HelmetRenderer.material = Mat3;
					CurrentColor = 3;
				}break;
			
				case 3:{
					gameObject.GetComponent<SkinnedMeshRenderer>().material = Mat4;
					HelmetRenderer.material = Mat4;
					CurrentColor = 4;
				}break;
			
				case 4:{
					gameObject.GetComponent<SkinnedMeshRenderer>().material = Mat5;
					HelmetRenderer.material = Mat5;
					CurrentColor = 5;
				}break;
			
				case 5:{
					gameObject.GetComponent<SkinnedMeshRenderer>().material = Mat6;
					HelmetRenderer.material = Mat6;
					CurrentColor = 6;
				}break;
			}
		}
		else if(CurrentColor == 3){
			// Current colour 3: rolls 1 and 2 give Mat1 and Mat2, and rolls 3 to 5 give Mat4 to
			// Mat6.
			switch(Random.Range(1,6)){
				case 1:{
					gameObject.GetComponent<SkinnedMeshRenderer>().material = Mat1;
					HelmetRenderer.material = Mat1;
					CurrentColor = 1;
				}break;
			
				case 2:{
					gameObject.GetComponent<SkinnedMeshRenderer>().material = Mat2;
					HelmetRenderer.material = Mat2;
					CurrentColor = 2;
				}break;
			
				case 3:{
					gameObject.GetComponent<SkinnedMeshRenderer>().material = Mat4;
					HelmetRenderer.material = Mat4;
					CurrentColor = 4;
				}break;
			
				case 4:{
					gameObject.GetComponent<SkinnedMeshRenderer>().material = Mat5;
					HelmetRenderer.material = Mat5;
					CurrentColor = 5;
				}break;
			
				case 5:{
					gameObject.GetComponent<SkinnedMeshRenderer>().material = Mat6;
					HelmetRenderer.material = Mat6;
					CurrentColor = 6;
				}break;
			}
		}
		else if(CurrentColor == 4){
			// Current colour 4: rolls 1 to 3 give Mat1 to Mat3, and rolls 4 and 5 give Mat5 and
			// Mat6.
			switch(Random.Range(1,6)){
				case 1:{
					gameObject.GetComponent<SkinnedMeshRenderer>().material = Mat1;
					HelmetRenderer.material = Mat1;
					CurrentColor = 1;
				}break;
			
				case 2:{
					gameObject.GetComponent<SkinnedMeshRenderer>().material = Mat2;
					HelmetRenderer.material = Mat2;
					CurrentColor = 2;
				}break;
			
				case 3:{
					gameObject.GetComponent<SkinnedMeshRenderer>().material = Mat3;
					HelmetRenderer.material = Mat3;
					CurrentColor = 3;
				}break;
			
				case 4:{
					gameObject.GetComponent<SkinnedMeshRenderer>().material = Mat5;
					HelmetRenderer.material = Mat5;
					CurrentColor = 5;
				}break;
			
				case 5:{
					gameObject.GetComponent<SkinnedMeshRenderer>().material = Mat6;
					HelmetRenderer.material = Mat6;
					CurrentColor = 6;
				}break;
			}
		}
		else if(CurrentColor == 5){
			// Current colour 5: rolls 1 to 4 give Mat1 to Mat4, and roll 5 gives Mat6.
			switch(Random.Range(1,6)){
				case 1:{
					gameObject.GetComponent<SkinnedMeshRenderer>().material = Mat1;
					HelmetRenderer.material = Mat1;
					CurrentColor = 1;
				}break;
			
				case 2:{
					gameObject.GetComponent<SkinnedMeshRenderer>().material = Mat2;
					HelmetRenderer.material = Mat2;
					CurrentColor = 2;
				}break;
			
				case 3:{
					gameObject.GetComponent<SkinnedMeshRenderer>().material = Mat3;
					HelmetRenderer.material = Mat3;
					CurrentColor = 3;
				}break;
			
				case 4:{
					gameObject.GetComponent<SkinnedMeshRenderer>().material = Mat4;
					HelmetRenderer.material = Mat4;
					CurrentColor = 4;
				}break;
			
				case 5:{
					gameObject.GetComponent<SkinnedMeshRenderer>().material = Mat6;
					HelmetRenderer.material = Mat6;
					CurrentColor = 6;
				}break;
			}
		}
		else if(CurrentColor == 6){
			// Current colour 6: each roll picks the material with its own number, Mat1 to Mat5.
			switch(Random.Range(1,6)){
				case 1:{
					gameObject.GetComponent<SkinnedMeshRenderer>().material = Mat1;
					HelmetRenderer.material = Mat1;
					CurrentColor = 1;
				}break;
			
				case 2:{
					gameObject.GetComponent<SkinnedMeshRenderer>().material = Mat2;
					HelmetRenderer.material = Mat2;
					CurrentColor = 2;
				}break;
			
				case 3:{
					gameObject.GetComponent<SkinnedMeshRenderer>().material = Mat3;
					HelmetRenderer.material = Mat3;
					CurrentColor = 3;
				}break;
			
				case 4:{
					gameObject.GetComponent<SkinnedMeshRenderer>().material = Mat4;
					HelmetRenderer.material = Mat4;
					CurrentColor = 4;
				}break;
			
				case 5:{
					gameObject.GetComponent<SkinnedMeshRenderer>().material = Mat5;
					HelmetRenderer.material = Mat5;
					CurrentColor = 5;
				}break;
			}
		}
	}
}
