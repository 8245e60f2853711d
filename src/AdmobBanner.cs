using UnityEngine;


using GoogleMobileAds.Api;

public class AdmobBanner : MonoBehaviour {
	
	private static BannerView bannerView;
		public string bannerViewID;		
	// Use this for initialization
	void Awake () {
		// The static flag keeps one banner alive across scene loads and requests its ad once;
		// later copies destroy themselves.
		if (!created) {
			DontDestroyOnLoad(this.gameObject);	
			RequestBanner();
			created = true;
		} else {
			DestroyImmediate(this.gameObject);	
		}
		Debug.Log ("Awake");
		// Shown on level 0, hidden on every other level; a copy that destroyed itself still reaches
		// the kept banner through the shared view.
		if (Application.loadedLevel == 0) {
			ShowAdmobBanner ();		
		} else {
			HideAdmobBanner();
		}
	
	}
	void OnEnable () {

	}
	private static bool created = false;
	private void RequestBanner() {	
		bannerView = new BannerView(bannerViewID, AdSize.Banner, AdPosition.Bottom);	
		AdRequest request = new AdRequest.Builder().Build();
		bannerView.LoadAd(request);
	
	}
	public void HideAdmobBanner() {
		if (bannerView != null) {
			bannerView.Hide();
		}
	}
	public void ShowAdmobBanner() {
		if (bannerView != null) {
			bannerView.Show();
		}
	}
	private void Start () {
		Debug.Log ("Start");
	}
	private void Update () {

	}
}
