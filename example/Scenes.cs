// The engine's part: builds each scene in code, as its scene file would, with every script of
// src/ placed and its fields wired. Missing art is a blank placeholder object.
using System;
using System.Globalization;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
	/// <summary>
	/// The order sets each scene's index, which Host takes as Application.loadedLevel: Menu is 0,
	/// LevelSelection 1, Level_Tutorial 2, Level1 3 and Level5 7.
	/// </summary>
	public static readonly string[] BuildList = { "Menu", "LevelSelection", "Level_Tutorial", "Level1", "Level2", "Level3", "Level4", "Level5" };

	/// <summary>
	/// Must run before the first load, because Host's scene load calls BuildScene directly.
	/// </summary>
	public static void Setup()
	{
		Host.Scenes = BuildList;
		Host.BuildScene = Build;
	}

	/// <summary>
	/// Every scene starts with the three ad objects. Menu then gets the menu, LevelSelection gets
	/// nothing more, and any other name gets the race scene.
	/// </summary>
	static void Build(string scene)
	{
		GameObject ads = Go("AdsController");
		ads.AddComponent<Init>();
		ads.AddComponent<AdsController>();
		Go("Interstitial").AddComponent<Interstitial>().interstitialID = "interstitial-unit";
		Go("AdmobBanner").AddComponent<AdmobBanner>().bannerViewID = "banner-unit";
		if (scene == "Menu") Menu();
		else if (scene != "LevelSelection") Race();
	}

	static void Menu()
	{
		GameObject cam = Go("Main Camera", null, "MainCamera");
		cam.AddComponent<Camera>();
		Game_Manager_Main_Menu_New m = Go("MenuManager").AddComponent<Game_Manager_Main_Menu_New>();
		// camRot sits on the camera object itself, so CR refers to a script that turns the camera
		// rendering the menu.
		m.CR = cam.AddComponent<camRot>();
		m.MainObjects = Go("MainObjects");
		m.ShopObjects = Go("ShopObjects");
		m.QuitObjects = Go("QuitObjects");
		// Created inactive, so this panel starts hidden until something activates it.
		m.RewardedVideoObjects = Go("RewardedVideoObjects", null, "Untagged", false);
		m.SoundButtonImage = Go("SoundButton").AddComponent<Image>();
		m.SoundOnSprite = new Sprite { name = "SoundOn" };
		m.SoundOffSprite = new Sprite { name = "SoundOff" };
		m.TotalCashText = Go("CashText").AddComponent<Text>();
		// The bike fields are numbered, so they are set by name through Set, which throws if one
		// is missing. The lock text starts at Bike2, so Bike1 gets none.
		for (int i = 1; i <= 5; i++)
		{
			Set(m, "Bike" + i, Animated("Bike" + i, null, "run", "liedown", "getup", "barking", "idle"));
			Set(m, "Bike" + i + "Stats", Go("Bike" + i + "Stats"));
			if (i > 1) Set(m, "Bike" + i + "LockText", Go("Bike" + i + "LockText"));
		}
		m.PurchaseButton = Go("PurchaseButton");
		m.NextButton = Go("NextButton");
		m.InsuffTextObj = Go("InsuffText", null, "Untagged", false);
		// Host.Asset objects stay out of the live list, so these effects appear in a scene only as
		// copies.
		for (int i = 1; i <= 6; i++) Set(m, "BikeSwitchEffect" + i, Host.Asset("BikeSwitchEffect" + i));
		m.BikeSwitchEffectCube = Go("EffectCube");
		m.BikeSwitchEffectCube.transform.position = new Vector3(0, 1, 5);
		m.ButtonClickSound = new AudioClip { name = "ButtonClick", length = 0.3f };
		m.SimpleButtonClickSound = new AudioClip { name = "SimpleButtonClick", length = 0.2f };
	}

	static void Race()
	{
		GameObject cam = Go("Main Camera", null, "MainCamera");
		cam.AddComponent<Camera>();
		// ShakerCS takes the camera's local position as its resting place in Start, so the
		// position has to be set here, before the first frame.
		cam.transform.position = new Vector3(0, 5, -10);
		ShakerCS shaker = cam.AddComponent<ShakerCS>();
		Game_Manager_CS gm = Go("GameManager").AddComponent<Game_Manager_CS>();
		foreach (string panel in new[] { "PlayScreenObjects", "PauseScreenObjects", "LevelCompleteObjects", "LevelFailedObjects", "ReviveObjects", "InAppObjects" })
			Set(gm, panel, Go(panel));
		// LoadingText is a child of this inactive panel, so it is hidden along with the panel even
		// though its own active flag is on.
		gm.LoadingObjects = Go("LoadingObjects", null, "Untagged", false);
		gm.LoadingText = Go("LoadingText", gm.LoadingObjects).AddComponent<Text>();

		// The Player object copies PlayerMover's position on each Update through ObjectFollowCS,
		// so the car rides on the mover rather than moving itself.
		hoMove mover = Go("PlayerMover").AddComponent<hoMove>();
		GameObject player = Go("Player", null, "Player");
		ObjectFollowCS follow = player.AddComponent<ObjectFollowCS>();
		follow.Target = mover.transform;
		PlayerCarAI_CS ai = player.AddComponent<PlayerCarAI_CS>();
		PlayerFuelManagerCS fuel = player.AddComponent<PlayerFuelManagerCS>();
		fuel.GMCS = gm;
		GameObject car = Go("PlayerCar", player);
		// Kinematic, so physics does not move it while it rides along under Player.
		car.AddComponent<Rigidbody>().isKinematic = true;
		car.AddComponent<BoxCollider>();
		CollisionDetectorCS cd = car.AddComponent<CollisionDetectorCS>();
		cd.ParentMover = mover;
		cd.ParentFollower = follow;
		cd.GMCS = gm;
		cd.PCAI = ai;
		cd.PFMCS = fuel;
		cd.SCS = shaker;
		cd.MainCamera = cam.transform;
		cd.CrashCamera = Go("CrashCamera");
		cd.CrashCamera.AddComponent<CrashCameraManagerCS>().Position = new Vector3(0, 20, -30);
		cd.HealthBarImg = Go("HealthBar").AddComponent<Image>();
		// Each name becomes an inactive child of the car and is assigned to the
		// CollisionDetectorCS member of the same name, so every one of these members must exist
		// there.
		foreach (string field in new[] { "SmokeTrail1", "SmokeTrail2", "SmokeTrail3", "SmokeTrail4", "SmokeTrail5", "LowHealthBeepAudio", "LowHealthAudio",
			"CarSkidMarks", "CashPickupSound", "HealthPickupSound", "FuelPickupSound", "FuelPickupSound2", "HealthPickupSound2", "BoostPickupSound",
			"MotionPickupSound", "RevivePickupSound" })
			Set(cd, field, Go(field, car, "Untagged", false));
		// Each sound member gets its own clip, named after it and 0.5 s long.
		foreach (string field in new[] { "FirstHitSound", "FirstHitSound2", "FirstHitSound3", "FirstHitSound4", "FirstHitSound5", "CarSkidSound", "CarSkidSound2" })
			Set(cd, field, new AudioClip { name = field, length = 0.5f });
		cd.BoostPlus1Obj = Go("BoostPlus1", car);
		// BoostButton and MotionButton are top-level objects created inactive. Each is wired to
		// the EnableOtherObjectOnEnable on its Plus1 object.
		cd.BoostPlus1Obj.AddComponent<EnableOtherObjectOnEnable>().ObjectToEnable = Go("BoostButton", null, "Untagged", false);
		cd.MotionPlus1Obj = Go("MotionPlus1", car);
		cd.MotionPlus1Obj.AddComponent<EnableOtherObjectOnEnable>().ObjectToEnable = Go("MotionButton", null, "Untagged", false);
		cd.CarHitEffect = Host.Asset("CarHitEffect");
		cd.CarHitEffect2 = Host.Asset("CarHitEffect2");
		Animated("Dog", car, "Run", "LieDown", "death", "Hit Back").AddComponent<BoxCollider>();
		Go("Wheel", car).AddComponent<Rotation_TIRES>();

		DisplaySpeedCS speed = Go("SpeedText").AddComponent<DisplaySpeedCS>();
		speed.ParentIMove = mover;
		speed.MyText = speed.gameObject.AddComponent<Text>();
		GameObject dust = Go("Dust");
		dust.AddComponent<ParticleSystem>();
		dust.AddComponent<DustIntensityManager>().PlayerHomove = mover;

		GameObject opponent1 = Go("Opponent1");
		// Opponent_AI_New drives itself forward at Speed, which is 100 by default. At a time scale
		// of 1 and 1/60 s a frame, it gains about 1.67 units of z per frame from its start at 30.
		opponent1.transform.position = new Vector3(-4.7f, 0, 30);
		Opponent_AI_New ai1 = opponent1.AddComponent<Opponent_AI_New>();
		ai1.CarLane = -1;
		GameObject car1 = Go("OppCar1", opponent1, "Opponent");
		Opponent(car1);
		// Only OppCar1 gets the lane crash clips and the paint materials; OppCar2 has just the
		// body and the collider.
		Animation crashClips = car1.AddComponent<Animation>();
		crashClips.AddClip(new AnimationClip(), "LeftLaneCrashAnimation");
		crashClips.AddClip(new AnimationClip(), "RightLaneCrashAnimation");
		car1.AddComponent<MeshRenderer>();
		Paints(car1.AddComponent<OppCarColorManagerCS>());
		OppOnCrashNew crash1 = car1.AddComponent<OppOnCrashNew>();
		crash1.ParentAI = ai1;
		crash1.DeactivateTyreDirt = true;
		crash1.TyreDirt = Go("TyreDirt", car1);
		GameObject driver = Animated("Driver1", car1, "run", "death");
		driver.AddComponent<SkinnedMeshRenderer>();
		DriverColorManagerOpp colors = driver.AddComponent<DriverColorManagerOpp>();
		Paints(colors);
		colors.HelmetRenderer = Go("Helmet", driver).AddComponent<SkinnedMeshRenderer>();

		// Opponent2 does not drive itself. On each Update, ObjectFollowCS copies onto it the
		// position of Opponent2Mover, which starts at z 40.
		hoMove mover2 = Go("Opponent2Mover").AddComponent<hoMove>();
		mover2.transform.position = new Vector3(0, 0, 40);
		GameObject opponent2 = Go("Opponent2");
		Opponent_AI_CS ai2 = opponent2.AddComponent<Opponent_AI_CS>();
		ObjectFollowCS follow2 = opponent2.AddComponent<ObjectFollowCS>();
		follow2.Target = mover2.transform;
		GameObject car2 = Go("OppCar2", opponent2, "Opponent");
		Opponent(car2);
		OppOnCrashCS crash2 = car2.AddComponent<OppOnCrashCS>();
		crash2.ParentAI = ai2;
		crash2.ParentMover = follow2;

		// Each pickup's name and tag are the same word, so the GameObject.Find calls below can
		// look them up by name. The wolf is tagged in lower case.
		foreach (string tag in new[] { "FuelPickUp", "CashPickUp", "HealthPickUp", "BoostPickUp", "MotionPickUp", "RevivePickUp" })
			Go(tag, null, tag).AddComponent<BoxCollider>();
		Go("Wolf", null, "wolf").AddComponent<BoxCollider>();
		GameObject cash = GameObject.Find("CashPickUp");
		cash.AddComponent<translatee>();
		cash.AddComponent<Rotation_forward>();
		GameObject.Find("FuelPickUp").AddComponent<MC_AutoRotate>().rotation = new Vector3(0, 90, 0);
		Go("FuelGauge").AddComponent<DestroyOnFuelEndedCS>();
		Go("RaceControls").AddComponent<DestroyOnLevelFail>().GMCS = gm;
		GameObject parentCube = Go("ParentCube");
		parentCube.AddComponent<BoxCollider>();
		parentCube.AddComponent<CollisionTEst>();
		GameObject childCube = Go("ChildCube", parentCube);
		childCube.AddComponent<BoxCollider>();
		childCube.AddComponent<CollisionTEst2>();
	}

	/// <summary>
	/// The defaults give an active, untagged, top-level object. Inactive objects still sit in
	/// Host.Objects, but show with no name skips them because it lists only objects active in the
	/// hierarchy.
	/// </summary>
	static GameObject Go(string name, GameObject parent = null, string tag = "Untagged", bool active = true)
	{
		GameObject g = new GameObject(name) { tag = tag };
		if (parent != null) g.transform.parent = parent.transform;
		g.SetActive(active);
		return g;
	}

	static GameObject Animated(string name, GameObject parent, params string[] clips)
	{
		GameObject g = Go(name, parent);
		Animation animation = g.AddComponent<Animation>();
		// Each clip is an empty AnimationClip registered under the given name, so the Animation
		// knows every one of these names.
		foreach (string clip in clips) animation.AddClip(new AnimationClip(), clip);
		g.AddComponent<AnimationController>();
		return g;
	}

	/// <summary>A frozen body without gravity, as the crash scripts restore it.</summary>
	static void Opponent(GameObject car)
	{
		Rigidbody body = car.AddComponent<Rigidbody>();
		body.constraints = RigidbodyConstraints.FreezeAll;
		body.useGravity = false;
		car.AddComponent<BoxCollider>();
	}

	/// <summary>
	/// Takes any Component because both OppCarColorManagerCS and DriverColorManagerOpp get Mat1 to
	/// Mat6 this way, named Paint1 to Paint6.
	/// </summary>
	static void Paints(Component c)
	{
		for (int i = 1; i <= 6; i++) Set(c, "Mat" + i, new Material { name = "Paint" + i });
	}

	/// <summary>Sets a field or property by name, as the inspector does; text is converted to its type.</summary>
	public static void Set(object target, string member, object value)
	{
		// GetField and GetProperty with no flags find public members only, and a field takes
		// precedence over a property of the same name.
		FieldInfo f = target.GetType().GetField(member);
		PropertyInfo p = f == null ? target.GetType().GetProperty(member) : null;
		if (f == null && p == null) throw new ArgumentException(target.GetType().Name + " has no " + member);
		Type type = f != null ? f.FieldType : p.PropertyType;
		// Text is converted: enum names case-insensitively, other types through Convert.ChangeType
		// with the invariant culture, so "0.5" is 0.5 in any locale. A type that is not
		// IConvertible, such as Vector3, throws.
		if (value is string && type != typeof(string))
			value = type.IsEnum ? Enum.Parse(type, (string)value, true) : Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
		if (f != null) f.SetValue(target, value);
		else p.SetValue(target, value);
	}
}
