/*
 * Level 6, the endless runner, is driven with touches, tilts and triggers, and the tests check the
 * runner's position, the spawned track and the static speed, health and menu fields. Those statics
 * outlive Game.Start's reload, so Run resets health itself before each load.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class RunnerTests
{
	/// <summary>
	/// The runner's z before the first touch, and the z that "play again" restores.
	/// </summary>
	const float StartZ = 28.22866f;

	static Transform Runner { get { return Engine.Find("iRadar").transform; } }

	static float[] Z(string name) { return Engine.scene.Where(o => o.name == name).Select(o => o.transform.position.z).OrderBy(z => z).ToArray(); }

	/// <summary>
	/// Obstacles are told apart by their killercar component, whatever their names.
	/// </summary>
	static float[] ObstaclesZ() { return Engine.scene.Where(o => o.GetComponent<killercar>() != null).Select(o => o.transform.position.z).OrderBy(z => z).ToArray(); }

	static void Run(string commands)
	{
		// Earlier tests can leave health at 0, and a reload does not restore a static field.
		HealthBar.Health = 100;
		Game.Start(6, commands);
	}

	[Fact]
	public void FirstTouchStartsTheRunAndTiltSteersLessNearTheEdges()
	{
		// Twelve frames pass with no touch and the runner stays at StartZ.
		Run("frames 12");
		Assert.Equal(StartZ, Runner.position.z);
		Game.Do("touch began 500 300\nframes 2");
		Assert.True(AnimationPlay.speed);
		Assert.True(Game.Get<Animation>("camera").IsPlaying("New Animation"));
		float z = Runner.position.z;
		Game.Do("frames 1");
		// Each frame moves the runner forward by speed × step.
		Assert.Equal(z + accelerometer.speed * Engine.step, Runner.position.z, 3);
		Game.Do("tilt 0.5 0 0\nframes 1");
		// A tilt of 0.5 moves the runner 2 from x 1000. At x 1090 the same tilt moves it only 0.2.
		// A tilt of -0.5 moves it 2 the other way.
		Assert.Equal(1002, Runner.position.x, 3);
		Game.Do("set iRadar Transform.position 1090,0.1,100\nframes 1");
		Assert.Equal(1090.2f, Runner.position.x, 3);
		Game.Do("tilt -0.5 0 0\nset iRadar Transform.position 1000,0.1,100\nframes 1");
		Assert.Equal(998, Runner.position.x, 3);
	}

	[Fact]
	public void TrackKeepsTwoSegmentsAndTenObstaclesAheadAndRenewsThem()
	{
		Run("frames 12");
		// Terrain segments sit at 2000 and 4000, planes at 3000 and 5000, and obstacles every 300
		// from 500 to 3200.
		Assert.Equal(new float[] { 2000, 4000 }, Z("Terrain(Clone)"));
		Assert.Equal(new float[] { 3000, 5000 }, Z("Plane(Clone)"));
		Assert.Equal(Enumerable.Range(0, 10).Select(i => 500f + 300 * i), ObstaclesZ());
		Assert.Equal(140, accelerometer.speed);
		// At z 700 the obstacle at 500 is behind the runner, and a new one at 3500 replaces it.
		Game.Do("set iRadar Transform.position 1000,0.1,700\nframes 2");
		Assert.Equal(Enumerable.Range(1, 10).Select(i => 500f + 300 * i), ObstaclesZ());
		Game.Do("set iRadar Transform.position 1000,0.1,4150\nframes 2");
		Assert.Equal(new float[] { 4000, 6000 }, Z("Terrain(Clone)"));
		Assert.Equal(new float[] { 5000 }, Z("Plane(Clone)").Take(1));
	}

	[Fact]
	public void SpawningStopsAtTenObstaclesAndSpeedAt180()
	{
		// From 176 the speed climbs to 180 and stops there, and spawning stops at 10 obstacles.
		Run("frames 1\nset iRadar accelerometer.speed 176\nframes 20");
		Assert.Equal(10, obstacles.ono);
		Assert.Equal(10, ObstaclesZ().Length);
		Assert.Equal(180, accelerometer.speed);
	}

	[Fact]
	public void ObstaclesCostHealthUntilGameOverAndPlayAgainRestoresTheRun()
	{
		Run("frames 12");
		// One hit takes 25 from 100. The bar's colour and its z scale of 0.15 follow from the
		// health left.
		string printed = Game.Do("trigger iRadar bridge(Clone)\nframes 1");
		Assert.Equal(75, HealthBar.Health);
		Assert.Contains("sound crash", printed);
		Renderer bar = Game.Get<Renderer>("healthBar");
		Assert.Equal(new Color(0.25f, 0.75f, 0, 0), bar.material.color);
		Assert.Equal(0.15f, bar.transform.localScale.z, 3);
		Assert.Equal("Score: 14", Game.Get<GUIText>("score").text);
		// Health 25 less one hit reaches 0, which stops time and shows the final and high scores.
		Game.Do("set iRadar HealthBar.Health 25\ntrigger iRadar bridge(Clone)\nframes 2");
		Assert.Equal(0, Time.timeScale);
		Assert.Contains(GUI.lastFrame, r => r.text == "Your Score  : 14");
		Assert.Contains(GUI.lastFrame, r => r.text == "High Score  : 14");
		Assert.Equal(14, PlayerPrefs.GetInt("hscore"));
		// The click at (520, 300) is "play again". It restores health, time scale, position, track
		// and speed even though the runner was moved to z 900.
		Game.Do("set iRadar Transform.position 1000,0.1,900\nclick 520 300\nframes 12");
		Assert.Equal(100, HealthBar.Health);
		Assert.Equal(1, Time.timeScale);
		Assert.Equal(StartZ, Runner.position.z);
		Assert.Equal(Enumerable.Range(0, 10).Select(i => 500f + 300 * i), ObstaclesZ());
		Assert.Equal(new float[] { 2000, 4000 }, Z("Terrain(Clone)").Distinct());
		Assert.Equal(140, accelerometer.speed);
	}

	[Fact]
	public void HighScoreIsKeptOnlyWhenBeaten()
	{
		Run("frames 1");
		// The stored 500 beats this run's score, so it is kept and shown.
		PlayerPrefs.SetInt("hscore", 500);
		Game.Do("set iRadar HealthBar.Health 0\nframes 1");
		Assert.Equal(500, PlayerPrefs.GetInt("hscore"));
		Assert.Contains(GUI.lastFrame, r => r.text == "High Score  : 500");
	}

	[Theory]
	[InlineData(400, 6)]
	[InlineData(330, 0)]
	[InlineData(200, 0)]
	public void AnUpwardSwipeJumpsSixAhead(int endY, float jump)
	{
		// With speed 0 only the jump moves the runner. A 100-pixel upward swipe jumps 6. A
		// 30-pixel upward swipe and a downward swipe do nothing.
		Run("frames 12\nset iRadar accelerometer.speed 0\ntouch began 500 300\nframes 1\ntouch moved 500 " + endY + "\nframes 1");
		Assert.Equal(jump > 0, Game.Get<Animation>("iRadar").IsPlaying("fly"));
		Game.Do("frames 12");
		Assert.Equal(StartZ + jump, Runner.position.z, 3);
	}

	[Fact]
	public void TapStartsTheMenuRunHoldingSpeedsUpAndLettingGoSlowsDown()
	{
		Run("frames 1\ntouch began 0 0\nframes 1");
		Assert.True(PONMenu.playing);
		Assert.Equal(17, PONMenu.speed);
		Assert.Equal(15 * Engine.step, Engine.Find("PONMenu").transform.position.z, 3);
		Game.Do("touch stationary 0 0\nframes 1\ntouch moved 0 0\nframes 1");
		// Two held frames raise the speed from 17 to 21.
		Assert.Equal(21, PONMenu.speed);
		Game.Do("touch ended 0 0\nframes 2");
		// Two released frames lower it from 21 to 19.5.
		Assert.Equal(19.5f, PONMenu.speed);
		string printed = Game.Do("set PONMenu PONMenu.backhomeswitch true\nframes 1");
		// The stub's Android call prints the class chain and the method name.
		Assert.Contains("android com.unity3d.player.UnityPlayer.currentActivity.Launch()", printed);
		Assert.True(PONMenu.home);
	}

	[Theory]
	[InlineData(149, "touch stationary 0 0", 151)]
	[InlineData(151, "touch stationary 0 0", 151)]
	[InlineData(19.5, "touch ended 0 0", 19.5)]
	public void TapSpeedStaysBetween20And150(float speed, string touch, float after)
	{
		// A held touch adds speed only below 150, so 149 becomes 151 and 151 stays 151. A release
		// lowers it only above 20, so 19.5 stays.
		Run("frames 1\ntouch began 0 0\nframes 1\nset PONMenu PONMenu.speed " + speed + "\n" + touch + "\nframes 2");
		Assert.Equal(after, PONMenu.speed);
	}

	[Theory]
	[InlineData("boat(Clone)", "boat")]
	[InlineData("boat2", "boat2")]
	[InlineData("boat3", "boat3")]
	public void TheRunnersColliderRocksTheBoatItMeets(string boat, string clip)
	{
		// The runner's own trigger leaves the boat still. Only the object named collider starts
		// its clip.
		Run("frames 12\ntrigger iRadar " + boat + "\nframes 1");
		Assert.Null(Game.Get<Animation>(boat).clip);
		Game.Do("trigger collider " + boat + "\nframes 1");
		Assert.True(Game.Get<Animation>(boat).IsPlaying(clip));
	}

	[Fact]
	public void FpsTextShowsTheFrameRateEachHalfSecondInATwelfthOfTheScreen()
	{
		// After 20 frames (0.4 s) the first half-second update has not run yet. After 30 frames
		// the rate is 1 / 0.02 = 50.
		Run("frames 20");
		Assert.Equal("0", Game.Get<GUIText>("FPS").text);
		Game.Do("frames 10");
		Assert.Equal(50, float.Parse(Game.Get<GUIText>("FPS").text), 3);
		Assert.Equal(64, Game.Get<GUIText>("FPS").fontSize);
	}

	[Fact]
	public void CollisionGroundsTheTrailAndPartingLiftsIt()
	{
		Run("frames 1\ncollide iRadar healthBar");
		Assert.True(Game.Get<TronTrail>("trail").grounded);
		Game.Do("part iRadar healthBar");
		Assert.False(Game.Get<TronTrail>("trail").grounded);
	}
}
