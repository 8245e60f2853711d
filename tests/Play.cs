// Each test starts from cleared PlayerPrefs and a freshly loaded scene of the example, and drives
// it with the example's commands; what the scripts log is captured.
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class Play : IDisposable
{
	readonly StringWriter log = new StringWriter();
	readonly TextWriter console = Console.Out;

	protected Play()
	{
		Console.SetOut(log);
		Scenes.Setup();
	}

	public void Dispose() { Console.SetOut(console); }

	protected string Log { get { return log.ToString(); } }
	protected string[] Lines { get { return Log.Split(Environment.NewLine, StringSplitOptions.RemoveEmptyEntries); } }
	protected void Clear() { log.GetStringBuilder().Clear(); }

	protected static void Do(params string[] commands)
	{
		foreach (string command in commands) Program.Execute(command);
	}

	/// <summary>The log then holds what the scene's load printed.</summary>
	protected void Load(string scene)
	{
		Clear();
		Application.LoadLevel(scene);
		Host.Frame();
		PlayerPrefs.DeleteAll();
		Host.Frame();
	}

	/// <summary>Drops the copy kept across scenes, so the next scene's copy is the first again.</summary>
	protected static void FirstCopy<T>(string name)
	{
		typeof(T).GetField("created", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, false);
		UnityEngine.Object.DestroyImmediate(GameObject.Find(name));
	}

	protected static GameObject O(string name) { return GameObject.Find(name); }
	protected static T C<T>(string name) { return GameObject.Find(name).GetComponent<T>(); }
	protected static bool Active(string name) { return GameObject.Find(name) != null; }
	protected static bool Gone(string name) { return !Host.Objects.Any(g => g.name == name); }
	protected static int Pref(string key) { return PlayerPrefs.GetInt(key); }
	protected static void Set(string key, int value) { PlayerPrefs.SetInt(key, value); }
}
