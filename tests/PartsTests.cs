/*
 * Checks single game scripts in Level1 and the menu: opponent crashes by lane, player crash
 * pushes, revives, colour changes, animation control, turning pickups, the crash camera, delayed
 * enabling and collision logging. Each test clicks methods or hits objects with Do, then reads the
 * components it fetched with C and O. Waits are split so that each timed change is shown both not
 * yet done and done.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class PartsTests : Play
{
	/// <summary>
	/// Forward turn in degrees, kept in 0..360 across the wrap. For example, from 350 to 80:
	/// (80-350) % 360 is -270, +360 is 90, % 360 is 90.
	/// </summary>
	static float Turned(float from, float to) { return ((to - from) % 360 + 360) % 360; }

	[Fact]
	public void LeftLaneHitPlaysItsCrashStopsAndIsRestoredAt3s()
	{
		Load("Level1");
		Animation anim = C<Animation>("OppCar1");
		Transform opponent = O("Opponent1").transform;
		GameObject dirt = O("TyreDirt");
		// With the scene's own lane the crash uses the left-lane clip at speed 2, and the driver
		// plays death.
		Do("click OppCar1 OnPlayerHit");
		Assert.True(anim.IsPlaying("LeftLaneCrashAnimation"));
		Assert.Equal(2, anim["LeftLaneCrashAnimation"].speed);
		Assert.True(C<Animation>("Driver1").IsPlaying("death"));
		float z = opponent.position.z;
		Do("wait 0.2");
		// The opponent holds still during the crash; the position z is unchanged after 0.2 s.
		Assert.Equal(z, opponent.position.z);
		Assert.False(dirt.activeSelf);
		// After 3.05 s in all, the dirt is back, the driver runs, mass is set to 0.000001, and the
		// opponent moves forward again on the next frame.
		Do("wait 2.85");
		Assert.True(dirt.activeSelf);
		Assert.True(C<Animation>("Driver1").IsPlaying("run"));
		Assert.Equal(0.000001f, C<Rigidbody>("OppCar1").mass);
		z = opponent.position.z;
		Host.Frame();
		Assert.True(opponent.position.z > z);
	}

	[Fact]
	public void RightLanePlaysItsClipAndCentreLaneTumbles()
	{
		Load("Level1");
		// Lane 1 uses the right-lane clip; lane 0 below tumbles instead.
		C<Opponent_AI_New>("Opponent1").CarLane = 1;
		Do("click OppCar1 OnPlayerHit");
		Assert.True(C<Animation>("OppCar1").IsPlaying("RightLaneCrashAnimation"));
		Assert.Equal(2, C<Animation>("OppCar1")["RightLaneCrashAnimation"].speed);

		Load("Level1");
		C<Opponent_AI_New>("Opponent1").CarLane = 0;
		Rigidbody body = C<Rigidbody>("OppCar1");
		BoxCollider box = C<BoxCollider>("OppCar1");
		Do("click OppCar1 OnPlayerHit");
		Assert.True(box.isTrigger);
		Assert.Equal(RigidbodyConstraints.None, body.constraints);
		// The centre-lane hit launches the car upward at 2500 and spins it at 20 about y in either
		// direction, with gravity off.
		Assert.Equal(2500, body.velocity.y, 1);
		Assert.Equal(20, Math.Abs(body.angularVelocity.y), 1);
		Assert.False(body.useGravity || Active("TyreDirt"));
		// Gravity returns after 0.55 s; by 1.55 s the collider is solid, gravity is off and all
		// motion is frozen again.
		Do("wait 0.55");
		Assert.True(body.useGravity);
		Do("wait 1");
		Assert.False(box.isTrigger || body.useGravity);
		Assert.Equal(RigidbodyConstraints.FreezeAll, body.constraints);
		Assert.True(Active("TyreDirt"));
	}

	[Fact]
	public void PlayerCrashFreesAndPushesBothKindsOfOpponent()
	{
		Load("Level1");
		// Both kinds of opponent get only y position frozen. The follower gets mass 200, z 500 and
		// x 250 either way; the other gets mass 10, x -1000 and z 500.
		Do("click OppCar2 OnPlayerCrash", "click OppCar1 OnPlayerCrash");
		Rigidbody car2 = C<Rigidbody>("OppCar2"), car1 = C<Rigidbody>("OppCar1");
		Assert.False(C<ObjectFollowCS>("Opponent2").enabled);
		Assert.Equal(RigidbodyConstraints.FreezePositionY, car2.constraints);
		Assert.Equal(200, car2.mass);
		Assert.Equal(500, car2.velocity.z, 1);
		Assert.Equal(250, Math.Abs(car2.velocity.x), 1);
		Assert.Equal(RigidbodyConstraints.FreezePositionY, car1.constraints);
		Assert.Equal(10, car1.mass);
		Assert.Equal(-1000, car1.velocity.x, 1);
		Assert.Equal(500, car1.velocity.z, 1);
		Assert.False(car1.useGravity);
		Do("wait 0.55");
		Assert.True(car1.useGravity);
	}

	[Fact]
	public void OnCrashDriftsByLaneThenSnapsBackAt1_5s()
	{
		Load("Level1");
		Transform car1 = O("OppCar1").transform, car2 = O("OppCar2").transform;
		// After 0.5 s each car has drifted by its lane. By 1.6 s both have snapped back to zero
		// local position and angles, and a lane 1 drift goes to +x.
		Do("click OppCar1 OnCrash", "click OppCar2 OnCrash", "wait 0.5");
		Assert.True(car1.localPosition.x < 0 && car1.localPosition.z > 0);
		Assert.True(car2.localPosition.y > 0 && car2.localPosition.z < 0);
		Do("wait 1.1");
		Assert.Equal(Vector3.zero, car1.localPosition);
		Assert.Equal(Vector3.zero, car1.localEulerAngles);
		Assert.Equal(Vector3.zero, car2.localPosition);
		C<Opponent_AI_New>("Opponent1").CarLane = 1;
		Do("click OppCar1 OnCrash", "wait 0.5");
		Assert.True(car1.localPosition.x > 0);
	}

	[Fact]
	public void OpponentsRestoreOncePerRevive()
	{
		Load("Level1");
		Do("click OppCar2 OnPlayerCrash", "click OppCar1 OnPlayerCrash");
		Clear();
		// Restoration comes between 0.05 and 0.55 s after the revive, and each opponent logs
		// "Revived" once.
		Do("click PlayerCar OnRevive", "wait 0.05");
		Assert.False(C<ObjectFollowCS>("Opponent2").enabled);
		Do("wait 0.5");
		Assert.True(C<ObjectFollowCS>("Opponent2").enabled);
		Assert.Equal(RigidbodyConstraints.FreezeAll, C<Rigidbody>("OppCar2").constraints);
		Assert.Equal(RigidbodyConstraints.FreezeAll, C<Rigidbody>("OppCar1").constraints);
		Assert.Equal(2, Lines.Count(l => l == "Revived"));
	}

	[Fact]
	public void ColoursChangeOnEveryEnableAndNeverRepeat()
	{
		Load("Level1");
		GameObject car = O("OppCar1");
		Renderer body = C<MeshRenderer>("OppCar1"), driver = C<SkinnedMeshRenderer>("Driver1"), helmet = C<SkinnedMeshRenderer>("Helmet");
		// Thirty off-and-on cycles each give a new body paint and a new driver material. The
		// driver and helmet always share one material.
		for (int i = 0; i < 30; i++)
		{
			Material before = body.material, driverBefore = driver.material;
			Assert.StartsWith("Paint", before.name);
			Assert.Same(driverBefore, helmet.material);
			car.SetActive(false);
			car.SetActive(true);
			Assert.NotSame(before, body.material);
			Assert.NotSame(driverBefore, driver.material);
		}
	}

	[Fact]
	public void AnimationControllerRunsFinishesDiesQueuesAndIsHit()
	{
		Load("Level1");
		Animation dog = C<Animation>("Dog");
		Assert.True(dog.IsPlaying("Run"));
		Assert.Equal(WrapMode.Loop, dog.wrapMode);
		Assert.True(C<Animation>("Driver1").IsPlaying("run"));
		// Death clamps forever, a hit by Wolf plays "Hit Back", and FinishAnimation moves on to
		// "LieDown".
		Do("click Dog DeathAnimation");
		Assert.True(dog.IsPlaying("death"));
		Assert.Equal(WrapMode.ClampForever, dog["death"].wrapMode);
		Do("hit Dog Wolf");
		Assert.True(dog.IsPlaying("Hit Back"));
		Do("click Dog FinishAnimation");
		Assert.True(dog.IsPlaying("LieDown"));

		Load("Level_Tutorial");
		Assert.False(C<Animation>("Dog").IsPlaying("Run"));
		Load("Menu");
		Do("click Bike1 MainmenuShowoffAnimation");
		// The showoff starts with a clip playing, so these five clips wait in order in the
		// Animation's queued list.
		Assert.Equal(new[] { "liedown", "getup", "run", "barking", "idle" }, C<Animation>("Bike1").queued);
	}

	[Fact]
	public void TurnersTurnByTheirRates()
	{
		Load("Level1");
		Transform fuel = O("FuelPickUp").transform, wheel = O("Wheel").transform, cash = O("CashPickUp").transform;
		float f = fuel.localEulerAngles.y, w = wheel.localEulerAngles.x, c = cash.localEulerAngles.y;
		Do("wait 1");
		// One second gives the rates per second: fuel 90 about y, wheel 220 about x, cash 30 about
		// y.
		Assert.Equal(90, Turned(f, fuel.localEulerAngles.y), 1);
		Assert.Equal(220, Turned(w, wheel.localEulerAngles.x), 1);
		Assert.Equal(30, Turned(c, cash.localEulerAngles.y), 1);
	}

	[Fact]
	public void CrashCameraMovesToItsPositionOnEachEnable()
	{
		Load("Level1");
		GameObject cam = C<CollisionDetectorCS>("PlayerCar").CrashCamera;
		// Each enable moves the crash camera to its Position field: (0, 20, -30) from the scene,
		// then the new value.
		cam.transform.position = Vector3.zero;
		cam.SetActive(true);
		Assert.Equal(new Vector3(0, 20, -30), cam.transform.position);
		cam.GetComponent<CrashCameraManagerCS>().Position = new Vector3(1, 2, 3);
		cam.SetActive(false);
		cam.SetActive(true);
		Assert.Equal(new Vector3(1, 2, 3), cam.transform.position);
	}

	[Fact]
	public void EnablesItsTargetLaterAndDisablesItAtOnce()
	{
		Load("Level1");
		GameObject plus = C<CollisionDetectorCS>("PlayerCar").BoostPlus1Obj;
		GameObject target = plus.GetComponent<EnableOtherObjectOnEnable>().ObjectToEnable;
		Assert.False(target.activeSelf);
		plus.SetActive(true);
		// The target turns on between 0.9 and 1.1 s after the enable. Disabling turns it off at
		// once and cancels a pending enable.
		Do("wait 0.9");
		Assert.False(target.activeSelf);
		Do("wait 0.2");
		Assert.True(target.activeSelf);
		plus.SetActive(false);
		Assert.False(target.activeSelf);
		plus.SetActive(true);
		Do("wait 0.5");
		plus.SetActive(false);
		Do("wait 1");
		Assert.False(target.activeSelf);
	}

	[Fact]
	public void CollisionTestsPrintWhatTheyTouched()
	{
		Load("Level1");
		Clear();
		Do("hit ParentCube Wolf", "hit ChildCube Wolf");
		// The two hits give three lines in this order, with the parent's bare name between the two
		// "Collided With" lines.
		Assert.Equal(new[] { "ParentCube Collided With : Wolf", "ParentCube", "ChildCube Collided With : Wolf" }, Lines);
	}
}
