/*
 * Starts ads for the loaded level by index, routing calls to the Interstitial and AdmobBanner
 * objects found by name, to HeyZap's default interstitial and to Unity Ads.
 */
using UnityEngine;
using UnityEngine.Advertisements;

using GoogleMobileAds.Api;
public class AdsController : MonoBehaviour {
	private Interstitial inter;
	private AdmobBanner banner;
	// Use this for initialization
	void Start () {
		// Later calls use these references, so they depend on Start having found objects with
		// these exact names.
		inter = GameObject.Find("Interstitial").GetComponent<Interstitial> ();
		banner = GameObject.Find("AdmobBanner").GetComponent<AdmobBanner> ();	
		HZInterstitialAd.fetch ("default");
		// Level 0 initializes Unity Ads for later ShowUnityAd calls; levels 4 to 7 show an AdMob
		// interstitial and hide the banner.
		switch (Application.loadedLevel) {
			case 0: 
				Advertisement.Initialize ("YOUR_UNITY_ADS_GAME_ID");
			break;	
			case 1 :
			break;
			case 2 :
				ShowHeyZap();
			break;
			case 3:
				ShowUnityAd();
			break;
			case 4:
				showAdmobInter();
				ShowUnityAd();
				HideAdmobBanner();
			break;
			case 5: 
				showAdmobInter();
				HideAdmobBanner();
				break;
			case 6: 
				showAdmobInter();
				HideAdmobBanner();
				break;
			case 7: 
				showAdmobInter();
				HideAdmobBanner();
				break;
			default:
				
				break;
		}
	
	}
	/// <summary>
	/// Init on this object sends this from its Start, before Start here fetches an ad.
	/// </summary>
	public void IntializeADS () {
		HeyzapAds.start("YOUR_HEYZAP_PUBLISHER_ID", HeyzapAds.FLAG_NO_OPTIONS);
	}
	/// <summary>
	/// Shows only an already available ad; otherwise it starts a fetch so a later call can show
	/// one.
	/// </summary>
	public void ShowHeyZap () {
		if (HZInterstitialAd.isAvailable ("default")) {
			HZInterstitialAd.show("default");
		} else {
			HZInterstitialAd.fetch ("default");
		}
	}
	public void HideAdmobBanner() {
		if (banner != null) {
			banner.HideAdmobBanner();
		}	
	}
	/// <summary>
	/// Shows what has loaded, then loads a fresh ad for next time.
	/// </summary>
	public void showAdmobInter() {
		inter.ShowAdmobInter ();
		inter.RequestInterstitial ();
	}
	public void ShowAdmobBanner() {
		if (banner != null) {
			banner.ShowAdmobBanner();
		}	
	}
	public void ShowUnityAd () {
		if (Advertisement.IsReady ()) {
			Advertisement.Show ();
		}	
		Debug.Log ("ShowUnityAd");
	}
}
