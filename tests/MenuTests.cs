/*
 * Drives the main menu through button clicks, the escape key, waits and drags, and checks the
 * results in preferences, active panels and objects, sprites and log lines. Prefs are read and
 * written with Pref and Set. Timed steps are pinned between two wait totals, so each test bounds a
 * delay from both sides.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using Xunit;

public class MenuTests : Play
{
	/// <summary>
	/// Name of the sprite on the sound button's Image: "SoundOn" or "SoundOff".
	/// </summary>
	static string Sprite { get { return C<Image>("SoundButton").sprite.name; } }

	[Fact]
	public void FirstStartWritesDefaultsOnceAndShowsMainPanelBikeSoundAndCash()
	{
		Load("Menu");
		// On a first start the boost and slow pickups default to 2 and SOUND to 1.
		Assert.Equal(new[] { 2, 2, 1 }, new[] { Pref("BOOST_PICKUP_NUMBERS"), Pref("SLOW_PICKUP_NUMBERS"), Pref("SOUND") });
		Assert.True(Active("MainObjects") && !Active("ShopObjects") && !Active("QuitObjects"));
		Assert.True(Active("Bike1") && !Active("Bike2"));
		Assert.Equal("SoundOn", Sprite);
		Set("TOTAL_CASH", 750);
		// The cash label refreshes within one frame and is formatted as "$" followed by the plain
		// number.
		Host.Frame();
		Assert.Equal("$750", C<Text>("CashText").text);

		Set("SOUND", 0);
		Set("BOOST_PICKUP_NUMBERS", 5);
		Set("IS_BIKE3_LOCKED", 1);
		Set("OPPONENT_CAR", 3);
		// Values set before the reload survive it: boost stays 5, not the default 2, and
		// OPPONENT_CAR 3 brings up Bike3 instead of Bike1.
		Do("load Menu");
		Assert.Equal(new[] { 5, 0 }, new[] { Pref("BOOST_PICKUP_NUMBERS"), Pref("SOUND") });
		Assert.Equal("SoundOff", Sprite);
		Assert.True(Active("Bike3") && !Active("Bike1"));
	}

	[Fact]
	public void PanelsSwitchByButtonsAndEscape()
	{
		Load("Menu");
		// The panel switch waits longer than 0.05 s but no more than 0.12 s after the click.
		Do("click MenuManager ShowShop", "wait 0.05");
		Assert.True(Active("MainObjects"));
		Do("wait 0.07");
		Assert.True(Active("ShopObjects") && !Active("MainObjects"));
		Assert.Contains("Showing Admob Interstitial", Log);
		Assert.True(C<camRot>("Main Camera").CanTouch);

		// While the rewarded video objects are open, escape leaves the shop in place; once they
		// are closed, escape returns to the main panel.
		Do("click MenuManager EnableRewardedVideoObjects", "key escape");
		Assert.True(Active("ShopObjects"));
		Do("click MenuManager DisableRewardedVideoObjects", "key escape");
		Assert.True(Active("MainObjects") && !Active("ShopObjects"));
		// Escape from the main panel opens the quit panel and stops camera touch; a second escape
		// goes back.
		Do("key escape");
		Assert.True(Active("QuitObjects") && !Active("MainObjects"));
		Assert.False(C<camRot>("Main Camera").CanTouch);
		Do("key escape");
		Assert.True(Active("MainObjects") && !Active("QuitObjects"));

		// The delayed return to the main panel takes between 0.45 and 0.55 s.
		Do("click MenuManager ShowShop", "wait 0.15", "click MenuManager ShowMainObjectsWithDelay", "wait 0.45");
		Assert.True(Active("ShopObjects"));
		Do("wait 0.1");
		Assert.True(Active("MainObjects") && !Active("ShopObjects"));
	}

	[Fact]
	public void SoundButtonFlipsSoundAndClicksPlayOnlyWithSound()
	{
		Load("Menu");
		Clear();
		Do("click MenuManager PlayButtonClickSound", "click MenuManager PlaySimpleButtonClickSound");
		// Click sounds log only while SOUND is 1; after the flip to 0 the same two clicks log
		// nothing.
		Assert.Equal(new[] { "Sound: ButtonClick", "Sound: SimpleButtonClick" }, Lines);
		Do("click MenuManager OnSoundButtonClick");
		Assert.Equal(0, Pref("SOUND"));
		Assert.Equal("SoundOff", Sprite);
		Clear();
		Do("click MenuManager PlayButtonClickSound", "click MenuManager PlaySimpleButtonClickSound");
		Assert.Empty(Lines);
		Do("click MenuManager OnSoundButtonClick");
		Assert.Equal(1, Pref("SOUND"));
		Assert.Equal("SoundOn", Sprite);
	}

	[Fact]
	public void BrowsingWrapsWaitsHalfASecondAndSpawnsOneEffect()
	{
		Load("Menu");
		// An IS_BIKEn_LOCKED value of 1 means owned: Bike2 later shows no lock text, and purchases
		// write 1.
		Set("IS_BIKE2_LOCKED", 1);
		// Left from Bike1 wraps to Bike5, which is not owned. It shows its lock text and the
		// purchase button, and OPPONENT_CAR stays 1.
		Do("click MenuManager OnLeftNavigatonButtonClicked");
		Assert.True(Active("Bike5") && Active("Bike5LockText") && Active("PurchaseButton") && !Active("NextButton"));
		Assert.Equal(1, Pref("OPPONENT_CAR"));
		GameObject effect = Host.Objects.Single(g => g.name.StartsWith("BikeSwitchEffect"));
		Assert.Equal(new Vector3(0, 1, 5), effect.transform.position);

		// Clicks within half a second of the last switch are ignored, so Bike5 stays and only one
		// effect exists.
		Do("click MenuManager OnRightNavigatonButtonClicked", "click MenuManager OnLeftNavigatonButtonClicked");
		Assert.True(Active("Bike5"));
		Assert.Single(Host.Objects, g => g.name.StartsWith("BikeSwitchEffect"));
		// After 0.55 s, right wraps from Bike5 to Bike1, and then to the owned Bike2, which
		// becomes OPPONENT_CAR 2.
		Do("wait 0.55", "click MenuManager OnRightNavigatonButtonClicked");
		Assert.True(Active("Bike1") && !Active("Bike5") && Active("NextButton"));
		Do("wait 0.55", "click MenuManager OnRightNavigatonButtonClicked");
		Assert.True(Active("Bike2") && !Active("Bike2LockText") && Active("NextButton") && !Active("PurchaseButton"));
		Assert.Equal(2, Pref("OPPONENT_CAR"));
	}

	[Fact]
	public void PurchasePaysEachPriceAndUnlocks()
	{
		Load("Menu");
		Set("TOTAL_CASH", 285000);
		// The remaining totals give the prices. From 285000, Bike2 costs 15000, Bike3 50000, Bike4
		// 100000 and Bike5 120000, summing to exactly 285000.
		int[] left = { 270000, 220000, 120000, 0 };
		for (int bike = 2; bike <= 5; bike++)
		{
			Do("click MenuManager EnableBike" + bike, "click MenuManager OnPurchaseButtonClick");
			Assert.Equal(left[bike - 2], Pref("TOTAL_CASH"));
			Assert.Equal(1, Pref("IS_BIKE" + bike + "_LOCKED"));
			Assert.Equal(bike, Pref("OPPONENT_CAR"));
			Assert.True(Active("NextButton") && !Active("PurchaseButton"));
		}
	}

	[Fact]
	public void PurchaseWithTooLittleCashOrOfBike1PaysNothing()
	{
		Load("Menu");
		// This is one short of Bike3's 50000 price, so nothing is paid or unlocked and the
		// insufficient-cash text shows.
		Set("TOTAL_CASH", 49999);
		Do("click MenuManager EnableBike3", "click MenuManager OnPurchaseButtonClick");
		Assert.Equal(49999, Pref("TOTAL_CASH"));
		Assert.Equal(0, Pref("IS_BIKE3_LOCKED"));
		Assert.True(Active("InsuffText") && Active("PurchaseButton"));
		Do("click MenuManager EnableBike1");
		Clear();
		Do("click MenuManager OnPurchaseButtonClick");
		// Buying the free first bike only logs "Error".
		Assert.Equal(new[] { "Error" }, Lines);
		Assert.Equal(49999, Pref("TOTAL_CASH"));
	}

	[Fact]
	public void FinishedRewardedVideoAddsCashAndCloses()
	{
		Load("Menu");
		Do("click MenuManager EnableRewardedVideoObjects");
		Assert.True(Active("RewardedVideoObjects"));
		Do("click MenuManager PlayRewardedVideo");
		// A finished rewarded video credits 3000 from an empty balance and closes its panel.
		Assert.Equal(3000, Pref("TOTAL_CASH"));
		Assert.False(Active("RewardedVideoObjects"));
	}

	[Fact]
	public void RewardedVideoNotReadyClosesWithoutCash()
	{
		Load("Menu");
		// Not initialised means the video cannot show, so the panel closes with no cash and logs
		// the failure.
		Advertisement.initialized = false;
		Do("click MenuManager EnableRewardedVideoObjects", "click MenuManager PlayRewardedVideo");
		Assert.Equal(0, Pref("TOTAL_CASH"));
		Assert.False(Active("RewardedVideoObjects"));
		Assert.Contains("Error: Video failed to show.", Lines);
	}

	[Fact]
	public void ShareAndMoreGames()
	{
		Load("Menu");
		Clear();
		Do("click MenuManager shareBT", "click MenuManager moreBT");
		// Log starts with the share sheet line, and the More Games click's developer page URL is
		// the last line.
		Assert.StartsWith("Share sheet: subject \"", Log);
		Assert.Contains("details?id=", Log);
		Assert.StartsWith("Open URL: https://play.google.com/store/apps/developer?id=", Lines.Last());
	}

	[Fact]
	public void NextLoadsLevelSelectionLaterAndQuitEnds()
	{
		Load("Menu");
		// The scene switch happens between 0.45 and 0.55 s after Next; LevelSelection has build
		// index 1.
		Do("click MenuManager Next", "wait 0.45");
		Assert.Equal("Menu", Application.loadedLevelName);
		Do("wait 0.1");
		Assert.Equal(1, Application.loadedLevel);
		Assert.Equal("LevelSelection", Application.loadedLevelName);

		Load("Menu");
		Do("click MenuManager QuitApplication");
		Assert.True(Host.QuitRequested);
		// QuitRequested is static, so it is reset here to keep it from reaching other tests.
		Host.QuitRequested = false;
	}

	[Fact]
	public void DragTurnsTheCameraOnlyWhileCanTouch()
	{
		Load("Menu");
		// Before the shop opens the camera ignores drags; afterwards a 30 drag turns it 30 degrees
		// about y.
		Do("drag 30");
		Assert.Equal(0, O("Main Camera").transform.localEulerAngles.y);
		Do("click MenuManager ShowShop", "wait 0.15", "drag 30");
		Assert.Equal(30, O("Main Camera").transform.localEulerAngles.y, 3);
	}
}
