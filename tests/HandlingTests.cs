/*
 * Level 2 and level 3 are driven through Game's command strings, and the tests read back the
 * values the skier, camera and slider scripts leave in the stubbed components. Game.Do continues
 * the scene that Game.Start loaded, so asserts made between the two see the state partway through
 * a run. Physics.gravity and the other engine state are static, so a level's settings stay in
 * place for any test that runs after it in the same process.
 */
using UnityEngine;
using Xunit;

public class HandlingTests
{
	[Fact]
	public void ArrowKeysSteerTheWheelsAndSprayTheirSideSnow()
	{
		// One plain frame runs first, then one frame with left held, so the asserts see that
		// frame's steering.
		Game.Start(2, "frames 1\nhold left\nframes 1");
		// Holding left sets a steer angle of -30 and holding right sets +30, and only the emitter
		// on the side being turned toward sprays.
		Assert.Equal(-30, Game.Get<WheelCollider>("backWheel").steerAngle);
		Assert.True(Game.Get<ParticleEmitter>("leftSnow").emit);
		Assert.False(Game.Get<ParticleEmitter>("rightSnow").emit);
		Game.Do("release left\nhold right\nframes 1");
		Assert.Equal(30, Game.Get<WheelCollider>("frontWheel").steerAngle);
		Assert.True(Game.Get<ParticleEmitter>("rightSnow").emit && !Game.Get<ParticleEmitter>("leftSnow").emit);
		// Once no key is held the wheel returns to 0 and both emitters stop.
		Game.Do("release right\nframes 1");
		Assert.Equal(0, Game.Get<WheelCollider>("backWheel").steerAngle);
		Assert.False(Game.Get<ParticleEmitter>("rightSnow").emit);
	}

	[Fact]
	public void StartSetsCentreOfMassWheelsAndGravity()
	{
		Game.Start(2, "frames 1");
		// Gravity is read from the static field, which this level changes from the stub's -9.81 to
		// -25.
		Assert.Equal(new Vector3(1, -2, 0), Game.Get<Rigidbody>("skier").centerOfMass);
		WheelCollider wheel = Game.Get<WheelCollider>("frontWheel");
		Assert.Equal(0.04f, wheel.forwardFriction.stiffness);
		Assert.Equal(new JointSpring { spring = 15000, damper = 100 }, wheel.suspensionSpring);
		Assert.Equal(0.01f, wheel.suspensionDistance);
		Assert.Equal(-25, Physics.gravity.y);
	}

	// With only the proportional term, the torque is the error: the target lean less the x angle.
	[Theory]
	[InlineData(10, 0, -15)]
	[InlineData(100, 0, -30)]
	[InlineData(10, 350, -5)]
	public void LeanFollowsSteerAndSpeedNoFurtherThanTheSteerAngle(float speed, float angleX, float torque)
	{
		// Ki and Kd are zeroed and relativeTorque is reset after the first frame, because
		// AddRelativeTorque adds to the field; without the reset the checked value would include
		// the earlier frame's torque. Speed 10 gives a target lean of -15, inside the -30 steer.
		// Speed 100 stops at -30. An x angle of 350 counts as -10, so -15 - (-10) = -5.
		Game.Start(2, "hold left\nframes 1\nset skier CapsuleControlX.Ki 0\nset skier CapsuleControlX.Kd 0\nset skier Rigidbody.velocity 0,0," + speed
			+ "\nset skier Transform.eulerAngles " + angleX + ",0,0\nset skier Rigidbody.relativeTorque 0,0,0\nframes 1");
		Assert.Equal(torque, Game.Get<Rigidbody>("skier").relativeTorque.x, 3);
	}

	[Theory]
	[InlineData(10, -20)]
	[InlineData(350, 20)]
	public void BalanceTurnsTheSkierUprightByItsSpeed(float angleZ, float torque)
	{
		// At speed 2, a z angle of 10 gives -20, and 350 counts as -10 and gives +20, which is the
		// lean times the speed with its sign turned.
		Game.Start(2, "frames 1\nset skier CapsuleControlZ.Ki 0\nset skier CapsuleControlZ.Kd 0\nset skier Rigidbody.velocity 0,0,2\nset skier Transform.eulerAngles 0,0," + angleZ + "\nframes 1");
		Assert.Equal(torque, Game.Get<Rigidbody>("skier").relativeTorque.z, 3);
		// The joint takes the skier's z angle unchanged.
		Assert.Equal(angleZ, Game.Get<Transform>("joint").eulerAngles.z);
	}

	[Fact]
	public void CarvingSliderRebuildsBothWheelsSidewaysFriction()
	{
		// Point (889, 170) lies on level 2's carving slider, and the second frame lets the new
		// curve reach the wheels.
		Game.Start(2, "frames 1\nclick 889 170\nframes 2");
		WheelFrictionCurve expected = new WheelFrictionCurve { extremumSlip = 5, extremumValue = 100, asymptoteSlip = 10, asymptoteValue = 50, stiffness = 1 };
		Assert.Equal(expected, Game.Get<WheelCollider>("frontWheel").sidewaysFriction);
		Assert.Equal(expected, Game.Get<WheelCollider>("backWheel").sidewaysFriction);
	}

	[Fact]
	public void SummitSideSetsTheCarvingAtStartAndFromItsSlider()
	{
		Game.Start(3, "frames 1");
		Assert.Equal(new WheelFrictionCurve { extremumSlip = 10, extremumValue = 200, asymptoteSlip = 20, asymptoteValue = 100, stiffness = 1 }, Game.Get<WheelCollider>("backWheel").sidewaysFriction);
		// On level 3 both wheels start at twice the curve that the slider click at (964, 170)
		// leaves, and after the click they match the curve level 2's slider gives.
		Game.Do("click 964 170\nframes 2");
		Assert.Equal(new WheelFrictionCurve { extremumSlip = 5, extremumValue = 100, asymptoteSlip = 10, asymptoteValue = 50, stiffness = 1 }, Game.Get<WheelCollider>("backWheel").sidewaysFriction);
	}

	[Fact]
	public void NewSnowSliderMovesPlatformLiftAndSnowAndSpeedSetsTheEmission()
	{
		// The click at (889, 120) sets the new snow to 35 cm. Platform, lift and snow move
		// together and keep their spacing: the lift sits 1 above the platform and the snow 7 above
		// it.
		Game.Start(2, "frames 1\nclick 889 120\nframes 2");
		Assert.Contains(GUI.lastFrame, r => r.text == "New Snow: 35 cm");
		Assert.Equal(46.5f, Engine.Find("platform").transform.position.y);
		Assert.Equal(47.5f, Engine.Find("lift").transform.position.y);
		Assert.Equal(53.5f, Engine.Find("snow").transform.position.y);
		// At speed 10 the emission range becomes 215 to 375.
		Game.Do("set skier Rigidbody.velocity 0,0,10\nframes 1");
		Assert.Equal(215, Game.Get<ParticleEmitter>("snow").minEmission);
		Assert.Equal(375, Game.Get<ParticleEmitter>("snow").maxEmission);
	}

	[Theory]
	[InlineData(500, "0", 0)]
	[InlineData(1500, "30", 330)]
	public void SlopeMeterShowsTheSteepnessUnderTheSkier(float z, string text, float tilt)
	{
		// At z 500 the ground is flat and the meter reads 0. At z 1500 it reads 30, and the
		// indicator's local z is 330, that is -30 wrapped into 0 to 360.
		Game.Start(2, "frames 1\nset skier Transform.position 1000,50," + z + "\nframes 1");
		Assert.Equal(text, Game.Get<TextMesh>("TextSlope").text);
		Assert.Equal(tilt, Engine.Find("indicator").transform.localEulerAngles.z, 3);
	}

	[Fact]
	public void CameraFindsTheSkierLooksAtItAndPushesTowardItsPlace()
	{
		Game.Start(2, "frames 1\nset skier Transform.position 1100,55,190\nframes 1");
		CameraControl cam = Game.Get<CameraControl>("camera");
		Assert.Same(Engine.Find("skier").transform, cam.target);
		Assert.Equal(45, Game.Get<Transform>("camera").eulerAngles.y, 3);
		// the error (0, 0, 2) with its integral over one step and its derivative from zero
		Assert.Equal(new Vector3(0, 0, 2 + 0.04f + 100), Game.Get<Rigidbody>("camera").force);
		Assert.Equal(90, Game.Get<Transform>("shadow").eulerAngles.x, 3);
	}

	[Fact]
	public void HittingAnObstacleSwapsTheSkierForItsRagdollForSixSeconds()
	{
		// The pelvis is triggered twice, and Assert.Single then checks that the second hit spawns
		// no second ragdoll.
		Game.Start(2, "frames 1\ntrigger \"Bip01 Pelvis\" obstacle\nframes 1\ntrigger \"Bip01 Pelvis\" obstacle\nframes 1");
		Assert.Single(Engine.scene, o => o.name == "ragdoll(Clone)");
		Assert.Equal(Engine.Find("skier").transform.position, Engine.Find("ragdoll(Clone)").transform.position);
		Assert.False(Game.Get<Renderer>("skierMesh").enabled);
		Assert.True(Game.Get<Rigidbody>("skier").isKinematic);
		// 300 frames of 0.02 s make the six seconds, after which the ragdoll is gone and the skier
		// is shown and free again.
		Game.Do("frames 300");
		Assert.Null(Engine.Find("ragdoll(Clone)"));
		Assert.True(Game.Get<Renderer>("skierMesh").enabled);
		Assert.False(Game.Get<Rigidbody>("skier").isKinematic);
	}
}
