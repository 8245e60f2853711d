using UnityEngine;

using GoogleMobileAds.Api;
public class Interstitial : MonoBehaviour {

	private InterstitialAd interstitial;
		public string interstitialID;
		
		//We choose ADmob's unitID
		//as this one is the default interstitial We use
	
		// Use this for initialization
		void Awake () {
		// The first copy persists across scenes and loads an interstitial; duplicates are
		// destroyed, so only one instance survives.
		if (!created) {
			DontDestroyOnLoad(this.gameObject);	
			RequestInterstitial();
			created = true;
		} else {
			DestroyImmediate(this.gameObject);	
		}
		Debug.Log ("Awake");
	
	}
	void OnEnable () {

	}
	private static bool created = false;
	/// <summary>
	/// Replaces any previous interstitial object with a freshly requested one.
	/// </summary>
	public void RequestInterstitial() {
		interstitial = new InterstitialAd (interstitialID);
		AdRequest request = new AdRequest.Builder().Build();
		interstitial.LoadAd(request);
	
	}
	public void ShowAdmobInter(){
		Debug.Log ("Showing Admob Interstitial");
		if (interstitial.IsLoaded ()) {
			interstitial.Show ();
		} else {
			Debug.Log ("Not Loaded AdmobInter");
		}
	}
		
	// The kept copy starts once, so each later load of levels 1 and 2 passes through Start again.
	void OnLevelWasLoaded (int level) {
		Start ();
	}
	private void Start () {
		Debug.Log ("Start");
		// Levels 1 and 2 try to show an interstitial on start and on each later load; it appears
		// only if loading has already finished.
		if (Application.loadedLevel == 1 || Application.loadedLevel == 2) {
			ShowAdmobInter();
		}
	}
	private void Update () {

	}
}
