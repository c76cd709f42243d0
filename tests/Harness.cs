using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts the game's scenes as the start registers them, with PlayerPrefs in a file of the tests'
/// own, afresh for each test.
/// </summary>
public abstract class Harness
{
	static Harness()
	{
		Environment.SetEnvironmentVariable("PLAYERPREFS_FILE", Path.Combine(Path.GetTempPath(), "interval-tests-" + Environment.ProcessId + ".prefs"));
		Scenes.Register();
	}

	protected Harness()
	{
		Player.Reset();
		Profile.Clear();
		Options.Reset();
		UnityEngine.Random.seed = 1;
	}

	/// <summary>Loads the scene and runs its first frame.</summary>
	protected static void Start(string scene)
	{
		Assert.True(Player.Load(scene));
		Player.Frame();
	}

	protected static void Do(params string[] commands)
	{
		foreach(string command in commands) Player.Execute(command);
	}

	protected static GameObject Find(string path) { return Player.Find(path); }
	protected static string Text(string path) { return Find(path).GetComponent<TextMesh>().text; }
	protected static string Scene { get { return Application.loadedLevelName; } }
	protected static string Shown { get { return Player.Show(); } }
}
