/*
 * Plays the race scenes through the example's load, click, key, hit and wait commands, then checks
 * panels, time scale, PlayerPrefs, health, fuel, pickups, crash and revive, effects and speed
 * display. Each Load starts Level1 or another scene with cleared PlayerPrefs, so a test sets only
 * the prefs it needs after loading. Assertions read live scene state through the small lookups
 * below and through Host.Objects, which also lists objects that GameObject.Find would miss.
 * Several tests depend on exact timing: a wait of 3.1 seconds after the last hit is what reaches
 * the revive screen.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class RaceTests : Play
{
	/// <summary>
	/// The order fixes how Shown reads: with one active panel it is that panel's name, with two
	/// their names run together, and with none it is empty.
	/// </summary>
	static readonly string[] Panels = { "PlayScreenObjects", "PauseScreenObjects", "LevelCompleteObjects", "LevelFailedObjects", "ReviveObjects", "InAppObjects" };

	/// <summary>
	/// Each call searches the scene again, so a panel turned off between asserts is seen at once.
	/// </summary>
	static string Shown { get { return string.Concat(Panels.Where(Active)); } }
	/// <summary>
	/// Fetched fresh every time because Load replaces the scene and any held reference would point
	/// into the old one.
	/// </summary>
	static CollisionDetectorCS Car { get { return C<CollisionDetectorCS>("PlayerCar"); } }
	/// <summary>
	/// Health is read from the bar's fill, where each hit is worth 0.1, so 10 hits empty a full
	/// bar.
	/// </summary>
	static float Health { get { return C<Image>("HealthBar").fillAmount; } }

	[Fact]
	public void MatchStartsInPlayAtItsTimeScale()
	{
		Load("Level1");
		// Cash is set after the first scene is up, so the expected 0 after loading Level2 shows
		// that starting a match resets it.
		Set("CURRENT_CASH", 40);
		Do("load Level2");
		Assert.Equal("PlayScreenObjects", Shown);
		Assert.Equal(0, Pref("IS_PAUSED"));
		Assert.Equal(0, Pref("CURRENT_CASH"));
		Assert.Equal(1, Time.timeScale);
		Set("SLOW_EFFECT", 1);
		Do("click GameManager ShowPlayScreenObjects");
		// SLOW_EFFECT alone halves the time scale; with MOTION_BLUR also set the next line expects
		// 1 again, so motion blur wins over the slow effect.
		Assert.Equal(0.5f, Time.timeScale);
		Set("MOTION_BLUR", 1);
		Do("click GameManager ShowPlayScreenObjects");
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void EscapePausesResumesAndClosesTheShop()
	{
		Load("Level1");
		// Clearing here keeps the log only for what the escape key prints, so the ad line cannot
		// come from the scene load.
		Clear();
		Do("key escape");
		Assert.Equal("PauseScreenObjects", Shown);
		Assert.Equal(0, Time.timeScale);
		Assert.Equal(1, Pref("IS_PAUSED"));
		Assert.Contains("ShowUnityAd", Lines);
		Do("key escape");
		Assert.Equal("PlayScreenObjects", Shown);
		Assert.Equal(1, Time.timeScale);
		Assert.Equal(0, Pref("IS_PAUSED"));
		// The shop is opened from play and escape must return to the play panel, not to pause.
		Do("click GameManager OpenInAppInGamePlay", "key escape");
		Assert.Equal("PlayScreenObjects", Shown);
	}

	[Fact]
	public void EscapeDoesNothingOnCompleteFailedAndReviveScreens()
	{
		foreach (string screen in new[] { "LevelCompleteObjects", "LevelFailedObjects", "ReviveObjects" })
		{
			Load("Level1");
			Do("click GameManager Show" + screen, "key escape");
			Assert.Equal(screen, Shown);
		}
	}

	[Fact]
	public void LevelCompleteUnlocksTheNextLevelAndStopsTimeAfter5s()
	{
		for (int level = 1; level <= 5; level++)
		{
			Load("Level" + level);
			Do("click GameManager ShowLevelCompleteObjects");
			Assert.Equal("LevelCompleteObjects", Shown);
			// Levels 1 to 4 unlock level n+1; for level 5 no such key is written, and GetInt on a
			// missing key yields 0.
			Assert.Equal(level < 5 ? 1 : 0, Pref("IS_LEVEL" + (level + 1) + "_LOCKED"));
			Assert.True(C<Animation>("Dog").IsPlaying("LieDown"));
		}
		// Timing is measured from the level 5 completion: time still runs at 4.9 s and has stopped
		// by 5.1 s.
		Do("wait 4.9");
		Assert.Equal(1, Time.timeScale);
		Do("wait 0.2");
		Assert.Equal(0, Time.timeScale);
	}

	[Fact]
	public void LevelFailedShowsItsPanelRemovesObjectsAndStopsTime()
	{
		Load("Level1");
		// The short wait lets the removal of RaceControls take effect before it is checked.
		Do("click GameManager ShowLevelFailedObjects", "wait 0.05");
		Assert.Equal("LevelFailedObjects", Shown);
		// Gone searches Host.Objects, so it passes only when the object is destroyed, not merely
		// deactivated.
		Assert.True(Gone("RaceControls"));
		Assert.Equal(1, Time.timeScale);
		Do("wait 5");
		Assert.Equal(0, Time.timeScale);
	}

	[Fact]
	public void InGameShopOpensOnlyInPlainPlay()
	{
		Load("Level1");
		Set("MOTION_BLUR", 1);
		Do("click GameManager OpenInAppInGamePlay");
		Assert.Equal("PlayScreenObjects", Shown);
		Set("MOTION_BLUR", 0);
		Do("key escape", "click GameManager OpenInAppInGamePlay");
		Assert.Equal("PauseScreenObjects", Shown);
		Do("key escape");
		Clear();
		Do("click GameManager OpenInAppInGamePlay");
		Assert.Equal("InAppObjects", Shown);
		Assert.Equal(0, Time.timeScale);
		Assert.Contains("Showing Admob Interstitial", Lines);
	}

	[Fact]
	public void LoadingShowsItsPanelAndCountsUp()
	{
		Load("Level1");
		Do("click GameManager LoadLevel2");
		Assert.True(Active("LoadingObjects"));
		string[] texts = new string[3];
		for (int i = 0; i < 3; i++)
		{
			Host.Frame();
			texts[i] = C<Text>("LoadingText").text;
		}
		// Each frame adds 25 to the loading text, so three frames give 0%, 25% and 50%.
		Assert.Equal(new[] { "0%", "25%", "50%" }, texts);
		Do("wait 0.05");
		Assert.Equal("Level2", Application.loadedLevelName);
	}

	[Fact]
	public void OpponentHitDamagesSoundsShakesAndTellsTheOpponent()
	{
		Load("Level1");
		Set("SOUND", 1);
		Do("hit PlayerCar OppCar1");
		Assert.Equal(1, Car.CarHitValue);
		// One hit from full leaves 1 - 0.1 = 0.9, compared to four decimal places.
		Assert.Equal(0.9f, Health, 4);
		Assert.Equal("FirstHitSound", Host.Objects.Single(g => g.name == "TempAudio").GetComponent<AudioSource>().clip.name);
		Assert.Equal(0.6f, C<ShakerCS>("Main Camera").shake);
		Assert.True(C<Animation>("OppCar1").IsPlaying("LeftLaneCrashAnimation"));
	}

	[Fact]
	public void SideLaneSoundsAndNoDamageWithMotionBlurInTutorialOrDuringStartUp()
	{
		Load("Level1");
		Set("SOUND", 1);
		// Lane -1 is a side lane, where a hit makes a sound but adds no damage; the expected sound
		// is either of two clips.
		C<PlayerCarAI_CS>("Player").CarLane = -1;
		Set("MOTION_BLUR", 1);
		Do("hit PlayerCar OppCar2");
		Assert.Equal(0, Car.CarHitValue);
		Assert.Equal(1, Health);
		Assert.Contains(Host.Objects.Single(g => g.name == "TempAudio").GetComponent<AudioSource>().clip.name, new[] { "FirstHitSound2", "FirstHitSound3" });

		Load("Level_Tutorial");
		Do("hit PlayerCar OppCar2");
		Assert.Equal(0, Car.CarHitValue);
		// In the tutorial the hit still shakes the camera but counts no damage.
		Assert.Equal(0.6f, C<ShakerCS>("Main Camera").shake);

		Load("Level1");
		Set("Playing_Start_Up_Animation", 1);
		Do("hit PlayerCar OppCar1");
		Assert.Equal(0, Car.CarHitValue);
		Assert.Equal(0, C<ShakerCS>("Main Camera").shake);
		Assert.False(C<Animation>("OppCar1").IsPlaying("LeftLaneCrashAnimation"));
	}

	[Fact]
	public void SmokeAndLowHealthFollowTheHitsLeft()
	{
		Load("Level1");
		Set("SOUND", 1);
		// The index is the number of hits left (10 - CarHitValue), so 0 left shows trail 1, 1 left
		// shows trails 1 and 5, and 5 left shows none.
		string[] smoke = { "1", "15", "4", "3", "2", "" };
		for (int left = 0; left <= 5; left++)
		{
			Car.CarHitValue = 10 - left;
			Host.Frame();
			Assert.Equal(smoke[left], string.Concat(Enumerable.Range(1, 5).Where(i => Active("SmokeTrail" + i))));
			// LOW_HEALTH and the beep are expected only at exactly one hit left, not at zero.
			Assert.Equal(left == 1 ? 1 : 0, Pref("LOW_HEALTH"));
			Assert.Equal(left == 1, Active("LowHealthBeepAudio"));
		}
		Assert.False(Active("LowHealthAudio"));
	}

	[Fact]
	public void LastHitCrashesThenOpensRevive()
	{
		Load("Level1");
		Set("SOUND", 1);
		// With 9 hits taken, this hit is the tenth and starts the crash.
		Car.CarHitValue = 9;
		Do("hit PlayerCar OppCar1");
		Rigidbody body = C<Rigidbody>("PlayerCar");
		Assert.False(C<ObjectFollowCS>("Player").enabled);
		Assert.False(body.isKinematic);
		Assert.True(body.velocity.magnitude > 0);
		Assert.Equal(new Vector3(0, 20, -30), O("CrashCamera").transform.position);
		Assert.True(Active("CarSkidMarks"));
		Assert.Contains("Sound: CarSkidSound2", Lines);
		Assert.Equal(10, C<Rigidbody>("OppCar1").mass);
		Assert.Equal("Destroyed", PlayerPrefs.GetString("LEVEL_FAILED_REASON"));
		Assert.True(C<Animation>("Dog").IsPlaying("death"));

		Do("wait 1.4");
		// Between 1.4 s and 1.6 s the spin changes; from 1.6 s to 2.9 s it holds; by 3.1 s it is
		// zeroed and the revive panel is up.
		float spin = body.angularVelocity.y;
		Do("wait 0.2");
		Assert.NotEqual(spin, body.angularVelocity.y);
		spin = body.angularVelocity.y;
		Do("wait 1.3");
		Assert.Equal(spin, body.angularVelocity.y);
		Assert.Equal("PlayScreenObjects", Shown);
		Clear();
		Do("wait 0.2");
		Assert.Equal(Vector3.zero, body.angularVelocity);
		Assert.Equal("ReviveObjects", Shown);
		Assert.Contains("Showing Admob Interstitial", Lines);
	}

	[Fact]
	public void ReviveRestoresThePlayerAndBothOpponents()
	{
		Load("Level1");
		C<PlayerCarAI_CS>("Player").CarLane = 1;
		Car.CarHitValue = 9;
		// Lane 1 and a waiting time of 3.1 s bring the crash to the revive screen, following the
		// previous test's timing.
		Do("hit PlayerCar OppCar2", "wait 3.1");
		Transform car = O("PlayerCar").transform;
		// The car is moved and turned on purpose, so the asserts below prove that revive puts it
		// back.
		car.localPosition = new Vector3(9, 9, 9);
		car.localEulerAngles = new Vector3(0, 123, 0);
		Do("click PlayerCar OnRevive", "click GameManager ShowPlayScreenObjects");
		Assert.True(C<ObjectFollowCS>("Player").enabled);
		Assert.True(C<Rigidbody>("PlayerCar").isKinematic);
		Assert.Equal(1, Health);
		Assert.Equal(0, Car.CarHitValue);
		Assert.True(C<Animation>("Dog").IsPlaying("Run"));
		Assert.Equal("No Reason", PlayerPrefs.GetString("LEVEL_FAILED_REASON"));
		// The test expects this local position after reviving in lane 1.
		Assert.Equal(new Vector3(4.7f, 0, 0), car.localPosition);
		Assert.Equal(Vector3.zero, car.localEulerAngles);
		Assert.True(Active("CrashCamera"));
		Assert.Equal(1, Pref("REVIVED_NOW"));
		Assert.False(C<ObjectFollowCS>("Opponent2").enabled);
		// 0.25 s after revive the crash camera goes off, REVIVED_NOW returns to 0, the opponent
		// follows again and OppCar1's mass drops from 10 back to 0.000001.
		Do("wait 0.25");
		Assert.False(Active("CrashCamera"));
		Assert.Equal(0, Pref("REVIVED_NOW"));
		Assert.True(C<ObjectFollowCS>("Opponent2").enabled);
		Assert.Equal(0.000001f, C<Rigidbody>("OppCar1").mass);
	}

	[Fact]
	public void PickupsFillCountAndSound()
	{
		Load("Level1");
		Set("SOUND", 1);
		PlayerFuelManagerCS fuel = C<PlayerFuelManagerCS>("Player");
		// Starting with a low tank lets the later check above 99 show that the fuel pickup
		// refilled it.
		fuel.Fuel = 10;
		Do("hit PlayerCar FuelPickUp", "hit PlayerCar HealthPickUp", "hit PlayerCar BoostPickUp", "hit PlayerCar MotionPickUp", "hit PlayerCar RevivePickUp");
		// Height is taken before the hit, so the check after 0.5 s can show the cash pickup rising
		// by one unit.
		float y = O("CashPickUp").transform.position.y;
		Do("hit PlayerCar CashPickUp");
		Assert.Equal(10, Pref("CURRENT_CASH"));
		Assert.Equal(1, Pref("REVIVE_PICKUP_NUMBERS"));
		Assert.True(Active("BoostPlus1") && Active("MotionPlus1"));
		Assert.True(new[] { "FuelPickupSound", "FuelPickupSound2", "HealthPickupSound", "HealthPickupSound2", "BoostPickupSound", "MotionPickupSound", "RevivePickupSound", "CashPickupSound" }.All(Active));
		Do("wait 0.5");
		Assert.True(fuel.Fuel > 99);
		Assert.True(Gone("FuelPickUp") && Gone("HealthPickUp") && Gone("BoostPickUp") && Gone("MotionPickUp") && Gone("RevivePickUp"));
		Assert.Equal(y + 1, O("CashPickUp").transform.position.y, 1);
		Assert.False(Active("CashPickupSound"));
		Do("wait 0.55");
		Assert.True(Gone("CashPickUp"));
		Assert.Equal(0, Pref("BOOST_PICKUP_NUMBERS"));
		Do("wait 0.3");
		Assert.False(Active("FuelPickupSound"));
		Assert.True(Active("FuelPickupSound2") && Active("HealthPickupSound") && Active("HealthPickupSound2"));
		Do("wait 0.35");
		Assert.False(Active("FuelPickupSound2") || Active("HealthPickupSound") || Active("HealthPickupSound2"));
		Do("wait 0.35");
		// Boost and slow counts reach 1 only about 1.95 s after the pickups, after
		// BOOST_PICKUP_NUMBERS was still 0 at 1.05 s.
		Assert.Equal(new[] { 1, 1 }, new[] { Pref("BOOST_PICKUP_NUMBERS"), Pref("SLOW_PICKUP_NUMBERS") });
		Assert.False(Active("BoostPickupSound") || Active("MotionPickupSound") || Active("RevivePickupSound"));
	}

	[Fact]
	public void HealthPickupHealsOneStepOrFillsUp()
	{
		Load("Level1");
		// Three hits match a 0.7 fill; the pickup heals one step to 0.8 and two hits.
		Car.CarHitValue = 3;
		C<Image>("HealthBar").fillAmount = 0.7f;
		Do("hit PlayerCar HealthPickUp");
		Assert.Equal(0.8f, Health, 4);
		Assert.Equal(2, Car.CarHitValue);
		Load("Level1");
		// At full health the pickup keeps the bar at 1 and the hit count at 0 instead of going
		// past them.
		Do("hit PlayerCar HealthPickUp");
		Assert.Equal(1, Health);
		Assert.Equal(0, Car.CarHitValue);
	}

	[Fact]
	public void DamageIsCappedAndTheCrashRunsOnce()
	{
		Load("Level1");
		// The count is already at its top of 10, so further hits leave it there while the bar
		// still drops by 0.1 each.
		Car.CarHitValue = 10;
		Do("hit PlayerCar OppCar2", "hit PlayerCar OppCar2");
		Assert.Equal(10, Car.CarHitValue);
		Assert.Equal(0.8f, Health, 4);
		Assert.Single(Lines, l => l == "crash now");
	}

	[Fact]
	public void TouchingAnOpponentSpawnsBothHitEffectsUnlessPausedOrStartingUp()
	{
		Load("Level1");
		Do("hit PlayerCar OppCar2");
		GameObject[] effects = Host.Objects.Where(g => g.name.StartsWith("CarHitEffect")).ToArray();
		// Instantiated effects carry the "(Clone)" suffix, one of each kind, placed at the
		// midpoint between the two cars.
		Assert.Equal(new[] { "CarHitEffect(Clone)", "CarHitEffect2(Clone)" }, effects.Select(g => g.name));
		Vector3 contact = (O("PlayerCar").transform.position + O("OppCar2").transform.position) * 0.5f;
		Assert.All(effects, e => Assert.Equal(contact, e.transform.position));
		// The hit happens between pausing and resuming, and the start-up hit follows, so the count
		// staying at 2 shows that neither spawned effects.
		Do("key escape", "hit PlayerCar OppCar2", "key escape");
		Set("Playing_Start_Up_Animation", 1);
		Do("hit PlayerCar OppCar2");
		Assert.Equal(2, Host.Objects.Count(g => g.name.StartsWith("CarHitEffect")));
	}

	[Fact]
	public void FuelBurnsInPlayAndAnEmptyTankFailsTheLevel()
	{
		Load("Level1");
		PlayerFuelManagerCS fuel = C<PlayerFuelManagerCS>("Player");
		float full = fuel.Fuel;
		Do("wait 1");
		// Fuel burns 2 units per second in play, and a level completion stops the burn.
		Assert.Equal(full - 2, fuel.Fuel, 1);
		Do("click GameManager ShowLevelCompleteObjects", "wait 1");
		Assert.Equal(full - 2, fuel.Fuel, 1);
		Do("click GameManager ShowPlayScreenObjects");
		// At that rate, 0.01 runs out within 0.05 s, which fails the level with "Fuel Ended".
		fuel.Fuel = 0.01f;
		Do("wait 0.05");
		Assert.Equal("Fuel Ended", PlayerPrefs.GetString("LEVEL_FAILED_REASON"));
		Assert.Equal("LevelFailedObjects", Shown);
		Assert.True(Gone("FuelGauge"));
		Do("load Level2");
		Assert.False(Gone("FuelGauge"));
	}

	[Fact]
	public void SpeedTextAndDustFollowTheSpeed()
	{
		Load("Level1");
		hoMove mover = C<hoMove>("PlayerMover");
		float[] speeds = { 50, 100, 150, 400 };
		// The text is twice the speed up to 150, while 400 is expected to read "380MPH".
		string[] texts = { "100", "200", "300", "380MPH" };
		// The dust's start size is expected to be 4 at speed 100 and 2 at the other three speeds.
		float[] sizes = { 2, 4, 2, 2 };
		for (int i = 0; i < speeds.Length; i++)
		{
			mover.speed = speeds[i];
			Host.Frame();
			Assert.Equal(texts[i], C<Text>("SpeedText").text);
			Assert.Equal(sizes[i], C<ParticleSystem>("Dust").startSize);
		}
	}
}
