using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using UnityEngine;
using Xunit;

// The engine's state is static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Drives the example host as a player would, and returns what it printed.</summary>
public static class Game
{
	public static string Start(int level, string commands = "")
	{
		PlayerPrefs.DeleteAll();
		return Capture(() => Host.Load(level)) + Do(commands);
	}

	public static string Do(string commands)
	{
		return Capture(() => { foreach (string line in commands.Split('\n')) Host.Do(line); });
	}

	public static T Get<T>(string name) where T : Component { return Engine.Find(name).GetComponent<T>(); }

	static string Capture(Action action)
	{
		TextWriter before = Console.Out;
		StringWriter output = new StringWriter();
		Console.SetOut(output);
		try { action(); }
		finally { Console.SetOut(before); }
		return output.ToString();
	}
}

/// <summary>The score server stand-in in its own process on a free port; SCORES_URL points at it.</summary>
public sealed class ScoreServerProcess : IDisposable
{
	readonly Process process;
	public readonly StringWriter log = new StringWriter();

	public ScoreServerProcess()
	{
		int port = FreePort();
		process = Process.Start(new ProcessStartInfo("dotnet", Path.Combine(AppContext.BaseDirectory, "ScoreServer.dll") + " " + port) { RedirectStandardOutput = true });
		ManualResetEventSlim serving = new ManualResetEventSlim();
		process.OutputDataReceived += (s, e) => { lock (log) log.WriteLine(e.Data); serving.Set(); };
		process.BeginOutputReadLine();
		Assert.True(serving.Wait(TimeSpan.FromSeconds(20)), "the score server did not start");
		url = "http://127.0.0.1:" + port + "/";
		Environment.SetEnvironmentVariable("SCORES_URL", url);
	}

	public readonly string url;

	/// <summary>Adds an entry as the game's clients do.</summary>
	public void Post(string name, int score)
	{
		new System.Net.Http.HttpClient().GetStringAsync(url + "?name=" + name + "&score=" + score).Wait();
	}

	public static int FreePort()
	{
		TcpListener free = new TcpListener(IPAddress.Loopback, 0);
		free.Start();
		int port = ((IPEndPoint)free.LocalEndpoint).Port;
		free.Stop();
		return port;
	}

	/// <summary>What the server printed, once its last lines have come through the pipe.</summary>
	public string Log
	{
		get
		{
			Thread.Sleep(200);
			lock (log) return log.ToString();
		}
	}

	public void Dispose()
	{
		Environment.SetEnvironmentVariable("SCORES_URL", null);
		process.Kill();
		process.WaitForExit();
	}
}
