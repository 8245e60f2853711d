/*
 * Checks the ad scripts by the log lines they write. The tests cover which banner and interstitial
 * objects survive scene loads, which network each level shows, and when each network shows or
 * skips. Each test loads scenes and runs commands with Do, then asserts on Lines, which Clear
 * empties. Lines also restarts on each Load: the requested line is present once at the Menu check
 * and gone after the next load.
 */
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

public class AdsTests : Play
{
	[Fact]
	public void OneBannerKeptRequestedOnceShownOnLevel0AndHiddenElsewhere()
	{
		FirstCopy<AdmobBanner>("AdmobBanner");
		Load("LevelSelection");
		Assert.Contains("AdMob: banner hidden", Lines);
		// A second copy is placed before Menu loads, yet the requested line appears exactly once
		// and only one AdmobBanner object is left after the following load.
		FirstCopy<AdmobBanner>("AdmobBanner");
		Load("Menu");
		Assert.Single(Lines, l => l == "AdMob: banner banner-unit requested");
		Assert.Contains("AdMob: banner shown", Lines);
		Load("Level_Tutorial");
		Assert.Single(Host.Objects, g => g.name == "AdmobBanner");
		// Lines restarted with this load, so this shows the kept banner is not requested again. It
		// only hides, and shows again when Menu returns.
		Assert.DoesNotContain("AdMob: banner banner-unit requested", Lines);
		Assert.Contains("AdMob: banner hidden", Lines);
		Load("Menu");
		Assert.Contains("AdMob: banner shown", Lines);
	}

	[Fact]
	public void InterstitialKeptAndShownOnEachLoadOfLevel1()
	{
		FirstCopy<Interstitial>("Interstitial");
		Load("Menu");
		Load("LevelSelection");
		Assert.Contains("AdMob: shows interstitial interstitial-unit", Lines);
		Clear();
		// Calling the kept interstitial directly logs the attempt and then "Not Loaded
		// AdmobInter".
		Do("click Interstitial ShowAdmobInter");
		Assert.Equal(new[] { "Showing Admob Interstitial", "Not Loaded AdmobInter" }, Lines);
		Load("Level1");
		Assert.Single(Host.Objects, g => g.name == "Interstitial");
	}

	[Fact]
	public void EachLevelPicksItsAds()
	{
		Load("Menu");
		Assert.Contains("Unity Ads: initialised for YOUR_UNITY_ADS_GAME_ID", Lines);
		Load("Level_Tutorial");
		Assert.Contains("Heyzap: shows interstitial default", Lines);
		Load("Level1");
		Assert.Contains("Unity Ads: shows an ad", Lines);
		foreach (string level in new[] { "Level2", "Level3", "Level4", "Level5" })
		{
			Load(level);
			Assert.Contains("Showing Admob Interstitial", Lines);
			Assert.Contains("AdMob: banner hidden", Lines);
		}
	}

	[Fact]
	public void HeyzapFetchesWhenNoneCachedAdmobRequestsNextUnityOnlyWhenReady()
	{
		Load("Level1");
		Clear();
		Do("click AdsController ShowHeyZap");
		// Heyzap alternates. The first click shows, the second only fetches and logs nothing, and
		// the third shows again.
		Assert.Equal(new[] { "Heyzap: shows interstitial default" }, Lines);
		Clear();
		Do("click AdsController ShowHeyZap");
		Assert.Empty(Lines);
		Do("click AdsController ShowHeyZap");
		Assert.Equal(new[] { "Heyzap: shows interstitial default" }, Lines);

		Do("click AdsController showAdmobInter");
		Clear();
		// After one warm-up click, each of the next two clicks shows an interstitial. Every show
		// therefore leaves a new ad requested for the next click.
		Do("click AdsController showAdmobInter", "click AdsController showAdmobInter");
		Assert.Equal(2, System.Array.FindAll(Lines, l => l == "AdMob: shows interstitial interstitial-unit").Length);

		// Advertisement.initialized stands for readiness here: "ShowUnityAd" is logged either way,
		// but the ad line appears only when it is true.
		Advertisement.initialized = false;
		Clear();
		Do("click AdsController ShowUnityAd");
		Assert.Equal(new[] { "ShowUnityAd" }, Lines);
		Advertisement.initialized = true;
		Clear();
		Do("click AdsController ShowUnityAd");
		Assert.Equal(new[] { "Unity Ads: shows an ad", "ShowUnityAd" }, Lines);
	}

	[Fact]
	public void InitStartsTheAdNetworkThroughAdsController()
	{
		Load("Level3");
		Assert.Contains("Heyzap: started for YOUR_HEYZAP_PUBLISHER_ID", Lines);
		// SendMessage with a required receiver logs "has no receiver" when no behaviour answers,
		// so this proves the start message reached AdsController.
		Assert.DoesNotContain(Lines, l => l.Contains("no receiver"));
	}

	[Fact]
	public void PurchaseHandlerAcceptsOnlyTheTestSkuAndFinishes()
	{
		GoogleMobileAdsDemoHandler handler = new GoogleMobileAdsDemoHandler();
		Assert.True(handler.IsValidPurchase("android.test.purchased"));
		// The SKU comparison is case-sensitive, and a null SKU is rejected rather than throwing.
		Assert.False(handler.IsValidPurchase("Android.Test.Purchased"));
		Assert.False(handler.IsValidPurchase(null));
		InAppPurchaseResult result = new InAppPurchaseResult();
		handler.OnInAppPurchaseFinished(result);
		Assert.True(result.Finished);
		Assert.Equal("Purchase Succeeded! Credit user here.", GoogleMobileAdsDemoScript.OutputMessage);
	}
}
