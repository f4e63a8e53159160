using System;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using UnityEngine;
using Xunit;

public class OnlineTests
{
	// a one-second run on a ski level, saved under the name in the box
	const string RunAndSave = "frames 2\ntrigger skier start\nframes 50\ntrigger skier finish\nframes 2\nclick 400 320\nframes 3";

	static int Count(string log, string text) { return log.Split('\n').Count(l => l.StartsWith(text)); }

	/// <summary>Runs the test with SCORES_URL at a port where nothing listens.</summary>
	static void NoServer(Action test)
	{
		Environment.SetEnvironmentVariable("SCORES_URL", "http://127.0.0.1:" + ScoreServerProcess.FreePort() + "/");
		try { test(); }
		finally { Environment.SetEnvironmentVariable("SCORES_URL", null); }
	}

	[Fact]
	public void HighScoresPostTheScoreAsAFormAndAsASignedQueryAndShowTheTable()
	{
		using ScoreServerProcess server = new ScoreServerProcess();
		server.Post("Bea", 50);
		Game.Start(5, "frames 3");
		string hash = Convert.ToHexString(MD5.HashData(Encoding.UTF8.GetBytes("Alex66Glory RidgeYOUR_SECRET_KEY"))).ToLower();
		Assert.Contains("POST /addscore.php? name=Alex&score=66", server.Log);
		Assert.Contains("GET /addscore.php?name=Alex&score=66&run=Glory+Ridge&hash=" + hash, server.Log);
		Assert.StartsWith("Bea/50/", Game.Get<GUIText>("HSController").text);
	}

	[Fact]
	public void HighScoresWithNoServerPrintTheErrorsAndGoOn()
	{
		NoServer(() =>
		{
			string printed = Game.Start(5, "frames 3\nkey enter\nframes 1");
			Assert.Contains("There was an error posting the high score: ", printed);
			Assert.Contains("There was an error getting the high score: ", printed);
			Assert.Equal("Loading Scores", Game.Get<GUIText>("HSController").text);
			Assert.True(Game.Get<AddScore>("AddScore").userHasHitOk);
		});
	}

	[Fact]
	public void DbConnectReadsTheTablePostsItsScoreAndReadsItAgain()
	{
		using ScoreServerProcess server = new ScoreServerProcess();
		server.Post("Bea", 50);
		Game.Start(5, "frames 1");
		dbConnect db = Game.Get<dbConnect>("dbConnect");
		Assert.Equal("Bea", db.highscore[0].name);
		Assert.Equal(50, db.highscore[0].score);
		Game.Do("frames 3");
		Assert.Contains("POST /addscore.php name=Jordan&score=87", server.Log);
		Assert.Contains(db.highscore, h => h.name == "Jordan" && h.score == 87);
	}

	// A one-second run beats the ten entries of Ann's 12.34 s: it is sent once, in hundredths, and the
	// table is read again.
	[Theory]
	[InlineData(2)]
	[InlineData(3)]
	public void SkiRunsShowTheOnlineTableInSecondsAndUploadABetterTimeOnce(int level)
	{
		using ScoreServerProcess server = new ScoreServerProcess();
		for (int i = 0; i < 10; i++) server.Post("Ann", 1234);
		Game.Start(level, RunAndSave + "\nclick 600 294\nframes 1");
		Assert.Contains(GUI.lastFrame, r => r.text == " 12.34");
		Assert.Contains(GUI.lastFrame, r => r.text == " Your Name");
		Assert.Equal(1, Count(server.Log, "POST"));
		Assert.Contains("POST /addscore.php name=Your+Name&score=100", server.Log);
		Assert.Equal(2, Count(server.Log, "GET /display.php"));
	}

	// With no server the online table is empty: Save still stores the time, closes the name box and
	// shows the tables, and the empty online tab draws no rows.
	[Theory]
	[InlineData(2)]
	[InlineData(3)]
	public void SkiRunsWithNoServerSaveAndShowAnEmptyOnlineTable(int level)
	{
		NoServer(() =>
		{
			string printed = Game.Start(level, RunAndSave + "\nclick 600 294\nframes 1");
			dynamic timing = level == 2 ? Game.Get<StartTiming>("skier") : Game.Get<StartTiming2>("skier");
			Assert.DoesNotContain("Exception", printed);
			Assert.True(timing.isDone && timing.showScore && !timing.showName);
			Assert.Equal(1, timing.toolbarInt);
			Assert.Contains(GUI.lastFrame, r => r.text == "Score");
			Assert.NotEqual(0f, PlayerPrefs.GetFloat("h1"));
		});
	}

	[Fact]
	public void ATimeThatBeatsNoOnlineEntryIsNotUploaded()
	{
		using ScoreServerProcess server = new ScoreServerProcess();
		for (int i = 0; i < 10; i++) server.Post("Fast", 50);
		Game.Start(2, RunAndSave);
		Assert.Equal(1f, PlayerPrefs.GetFloat("h1"));
		Assert.Equal(0, Count(server.Log, "POST"));
	}
}
