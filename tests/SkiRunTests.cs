/*
 * Ski runs on levels 2, 3 and 4 are timed, and the tests check the local best-time tables in
 * PlayerPrefs and the pause and exit menus. The class fixture starts one score server for all of
 * these tests, so the levels' online calls have a server to reach.
 */
using UnityEngine;
using Xunit;

public class SkiRunTests : IClassFixture<ScoreServerProcess>
{
	/// <summary>
	/// 50 frames of 0.02 s between the start and finish triggers make a one-second run.
	/// </summary>
	const string OneSecondRun = "frames 2\ntrigger skier start\nframes 50\ntrigger skier finish\nframes 2";

	public SkiRunTests(ScoreServerProcess server) { }

	static void Table(params float[] times)
	{
		PlayerPrefs.SetFloat("setUp", 0);
		for (int i = 0; i < 10; i++)
		{
			// Slots after the given times get time 0 and the name "-".
			PlayerPrefs.SetFloat("h" + (i + 1), i < times.Length ? times[i] : 0);
			PlayerPrefs.SetString("hs" + (i + 1), i < times.Length ? "Old" : "-");
		}
	}

	[Fact]
	public void GloryRidgeTimesTheRunSavesTheTimeAndShowsTheTables()
	{
		Game.Start(2, "frames 2\ntrigger skier start\nframes 50");
		StartTiming timing = Game.Get<StartTiming>("skier");
		Assert.Equal("1", Game.Get<TextMesh>("TextTime").text);
		Game.Do("trigger skier finish\nframes 5");
		Assert.Equal(0, Time.timeScale);
		Assert.Equal("1", Game.Get<TextMesh>("TextTime").text);
		// (400, 300) focuses the name box and (400, 320) saves the name typed into it.
		Game.Do("click 400 300\nframes 1\ntype Zed\nframes 1\nclick 400 320\nframes 1");
		Assert.Equal(1f, PlayerPrefs.GetFloat("h1"));
		Assert.Equal("Zed", PlayerPrefs.GetString("hs1"));
		Assert.True(timing.showScore);
		Game.Do("key h\nframes 1");
		Assert.False(timing.showScore);
		Game.Do("key h\nframes 1\nclick 600 294\nframes 2");
		Assert.Equal(1, timing.toolbarInt);
		Assert.Contains(GUI.lastFrame, r => r.text == " Zed");
		Game.Do("click 400 294\nframes 1");
		Assert.Equal(0, timing.toolbarInt);
		Assert.Contains("level 1 loaded", Game.Do("click 420 90\nframes 1"));
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void GloryRidgeOverwritesTheFirstSlowerSlotAndKeepsTheRest()
	{
		Game.Start(2);
		Table(0.5f, 3, 4);
		Game.Do(OneSecondRun + "\nclick 400 320\nframes 1");
		// 1 takes the place of 3, the first slower time. The 3 is dropped rather than shifted
		// down, so 4 and the empty fourth slot stay.
		Assert.Equal(new[] { 0.5f, 1, 4, 0 }, new[] { PlayerPrefs.GetFloat("h1"), PlayerPrefs.GetFloat("h2"), PlayerPrefs.GetFloat("h3"), PlayerPrefs.GetFloat("h4") });
	}

	[Fact]
	public void SummitSideOpensTheNameBoxForAQualifyingTimeAndStoresHundredths()
	{
		Game.Start(3, OneSecondRun);
		Assert.True(Game.Get<StartTiming2>("skier").showName);
		Assert.Equal(0, Time.timeScale);
		Game.Do("click 400 320\nframes 1");
		Assert.Equal(1, Time.timeScale);
		// The one-second run is stored as 100, in hundredths.
		Assert.Equal(100f, PlayerPrefs.GetFloat("h1"));
	}

	[Fact]
	public void SummitSideKeepsTheNameBoxShutWhenTenFasterTimesAreStored()
	{
		Game.Start(3);
		// Ten times of 50 hundredths all beat the 100 of this run.
		Table(50, 50, 50, 50, 50, 50, 50, 50, 50, 50);
		Game.Do(OneSecondRun);
		Assert.False(Game.Get<StartTiming2>("skier").showName);
		Assert.Equal(1, Time.timeScale);
	}

	static string Run(int frames)
	{
		return Game.Do("frames 2\ntrigger skier start\nframes " + frames + "\ntrigger skier finish\nframes 1");
	}

	[Fact]
	public void SilverKingKeepsTheTimesInOrder()
	{
		Game.Start(4);
		// 160 frames are 3.2 s, stored as 3. 260 frames give 5 and 110 frames give 2, and the
		// three end up sorted as 2, 3, 5.
		Assert.Contains("level 1 loaded", Run(160));
		Assert.Equal(3, PlayerPrefs.GetInt("0HScore"));
		Assert.Equal("Player", PlayerPrefs.GetString("0HScoreName"));
		// On the main menu, (420, 440) is the level 4 button.
		Game.Do("frames 1\nclick 420 440\nframes 1");
		Run(260);
		Assert.Equal(5, PlayerPrefs.GetInt("1HScore"));
		Game.Do("frames 1\nclick 420 440\nframes 1");
		Run(110);
		Assert.Equal(new[] { 2, 3, 5 }, new[] { PlayerPrefs.GetInt("0HScore"), PlayerPrefs.GetInt("1HScore"), PlayerPrefs.GetInt("2HScore") });
		Assert.False(PlayerPrefs.HasKey("3HScore"));
	}

	[Fact]
	public void PauseMenuFreezesTheSkierAndReleasesIt()
	{
		Game.Start(2, "frames 2\nkey escape\nframes 1");
		inGameMenu menu = Game.Get<inGameMenu>("skier");
		Rigidbody body = Game.Get<Rigidbody>("skier");
		Assert.True(menu.showing && body.isKinematic);
		Game.Do("key escape\nframes 1");
		Assert.False(menu.showing || body.isKinematic);
		// The pause menu's button at (420, 300) resumes, and the one at (420, 340) goes to the
		// main menu.
		Game.Do("key escape\nframes 1\nclick 420 300\nframes 1");
		Assert.False(menu.showing || body.isKinematic);
		Assert.Contains("level 1 loaded", Game.Do("key escape\nframes 1\nclick 420 340\nframes 1"));
	}

	[Theory]
	[InlineData("key h")]
	[InlineData("key escape\nframes 1\nclick 420 380")]
	public void ExitQuits(string menu)
	{
		// After "key h" or the pause menu's button at (420, 380), the button at (420, 130) quits.
		Game.Start(2, "frames 2\n" + menu + "\nframes 1\nclick 420 130\nframes 1");
		Assert.True(Engine.quit);
	}
}
