// Stand-in for the Unity engine: time, input, saved preferences, the log, the screen and the
// application with its scene loading. Host supplies the frames, the input and the scenes.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Time
	{
		/// <summary>The frame's time times timeScale.</summary>
		public static float deltaTime { get; internal set; }
		public static float time { get; internal set; }
		public static float timeScale = 1;
	}

	public enum KeyCode { None = 0, Escape = 27 }

	public static class Input
	{
		internal static KeyCode key;
		internal static float? drag;

		public static bool GetKeyDown(KeyCode key) { return key != KeyCode.None && key == Input.key; }

		public static bool GetKeyDown(string name) { return key != KeyCode.None && string.Equals(key.ToString(), name, StringComparison.OrdinalIgnoreCase); }

		public static bool GetMouseButton(int button) { return button == 0 && drag != null; }

		public static float GetAxis(string axisName) { return axisName == "Mouse X" ? drag ?? 0 : 0; }
	}

	/// <summary>Kept in memory for the run.</summary>
	public static class PlayerPrefs
	{
		internal static readonly SortedDictionary<string, object> values = new SortedDictionary<string, object>();

		public static int GetInt(string key, int defaultValue = 0) { object v; return values.TryGetValue(key, out v) && v is int ? (int)v : defaultValue; }
		public static void SetInt(string key, int value) { values[key] = value; }
		public static string GetString(string key, string defaultValue = "") { object v; return values.TryGetValue(key, out v) && v is string ? (string)v : defaultValue; }
		public static void SetString(string key, string value) { values[key] = value; }
		public static void DeleteAll() { values.Clear(); }
	}

	/// <summary>Writes each message as a line to standard output.</summary>
	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
		public static void LogWarning(object message) { Console.WriteLine("Warning: " + message); }
		public static void LogError(object message) { Console.WriteLine("Error: " + message); }
	}

	public static class Screen
	{
		public static int width = 1280;
		public static int height = 720;
		public static int sleepTimeout;
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
	}

	/// <summary>Nothing is drawn here.</summary>
	public static class GUI
	{
		public static void Label(Rect position, string text) { }
	}

	public static class Application
	{
		/// <summary>The index of the scene in Host's build list.</summary>
		public static int loadedLevel { get; internal set; }
		public static string loadedLevelName { get; internal set; }

		/// <summary>At the end of the frame.</summary>
		public static void LoadLevel(string name) { Host.loading = new AsyncOperation { scene = name, progress = 1 }; }

		/// <summary>Progress rises over a few frames; the scene loads when it is done.</summary>
		public static AsyncOperation LoadLevelAsync(string name) { return Host.loading = new AsyncOperation { scene = name }; }

		public static void OpenURL(string url) { Debug.Log("Open URL: " + url); }

		public static void Quit() { Debug.Log("Application quits"); Host.QuitRequested = true; }
	}

	public class AsyncOperation
	{
		internal string scene;
		public float progress { get; internal set; }
		public bool isDone { get; internal set; }
	}
}
