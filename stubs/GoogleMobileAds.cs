// Stand-in for the AdMob plug-in (GoogleMobileAds.Api): no network; banners and interstitials log
// what the real service would show. Billing answers unpaid: nothing here reports a purchase.
using UnityEngine;

namespace GoogleMobileAds.Api
{
	public class AdSize
	{
		public static readonly AdSize Banner = new AdSize();
	}

	public enum AdPosition { Top, Bottom }

	public class AdRequest
	{
		public class Builder
		{
			public AdRequest Build() { return new AdRequest(); }
		}
	}

	public class BannerView
	{
		readonly string adUnitId;

		public BannerView(string adUnitId, AdSize adSize, AdPosition position) { this.adUnitId = adUnitId; }

		public void LoadAd(AdRequest request) { Debug.Log("AdMob: banner " + adUnitId + " requested"); }
		public void Show() { Debug.Log("AdMob: banner shown"); }
		public void Hide() { Debug.Log("AdMob: banner hidden"); }
	}

	/// <summary>Loaded as soon as it is requested; a shown ad is used up.</summary>
	public class InterstitialAd
	{
		readonly string adUnitId;
		bool loaded;

		public InterstitialAd(string adUnitId) { this.adUnitId = adUnitId; }

		public void LoadAd(AdRequest request) { loaded = true; }

		public bool IsLoaded() { return loaded; }

		public void Show()
		{
			if (!loaded) return;
			loaded = false;
			Debug.Log("AdMob: shows interstitial " + adUnitId);
		}
	}

	public interface IInAppPurchaseResult
	{
		void FinishPurchase();
	}

	public interface IInAppPurchaseHandler
	{
		bool IsValidPurchase(string sku);
		void OnInAppPurchaseFinished(IInAppPurchaseResult result);
	}

	/// <summary>A purchase result for a test's own call; the stand-in never makes one.</summary>
	public class InAppPurchaseResult : IInAppPurchaseResult
	{
		public bool Finished;

		public void FinishPurchase() { Finished = true; }
	}
}
