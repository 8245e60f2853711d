using UnityEngine;

/// <summary>
/// Moves its object up at TranslationSpeedY units a second; a cash pickup rises this way.
/// </summary>
public class translatee : MonoBehaviour {
	
	public float TranslationSpeedY;
	
	// Update is called once per frame
	void Update () {
		transform.Translate(Vector3.up * TranslationSpeedY * Time.deltaTime);
	}
}
