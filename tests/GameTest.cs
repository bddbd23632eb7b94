// Shared start for every test: a fresh host with the example's scene builders, an empty save and
// a seeded Random; typed commands go through the example's own Program.Command. A test fails on
// any exception a script threw.
using System;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class GameTest : IDisposable
{
	protected GameTest()
	{
		Host.Reset();
		Host.Log = s => { };
		PlayerPrefs.FilePath = null;
		Screen.width = 1024;
		Screen.height = 768;
		Scenes.Register();
		UnityEngine.Random.seed = 7;
	}

	/// <summary>Loads the scene and runs its first frame (every Start).</summary>
	protected static void Load(string scene)
	{
		Host.LoadScene(scene);
		Host.Step();
	}

	/// <summary>Typed commands, one per line, as the example reads them.</summary>
	protected static void Run(string commands)
	{
		foreach (string line in commands.Split('\n')) Program.Command(line);
	}

	/// <summary>One frame for each group of typed lines (touches given together), as the example runs them.</summary>
	protected static void Frames(params string[] frames)
	{
		foreach (string f in frames) Run(f + "\nwait 0.02");
	}

	protected static GameObject Find(string name) => GameObject.Find(name);

	protected static T Get<T>(string name) where T : Component => GameObject.Find(name).GetComponent<T>();

	public void Dispose() => Assert.Empty(Host.Errors);
}
