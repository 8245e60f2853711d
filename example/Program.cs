// The start: plays the engine's part. It sets the build list, loads Menu, and passes typed
// commands on, one a line, until quit, end of input or Application.Quit.
using System;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using UnityEngine;

public static class Program
{
	/// <summary>
	/// Setup has to run first, because the load needs the build list and the scene builder that it
	/// hands to Host.
	/// </summary>
	static void Main()
	{
		Scenes.Setup();
		Execute("load Menu");
		string line;
		// QuitRequested is checked before reading, so no further line is read once a script has
		// asked to quit.
		while (!Host.QuitRequested && (line = Console.ReadLine()) != null && Execute(line)) { }
	}

	/// <summary>Runs one command; false on quit. Names with spaces go in double quotes.</summary>
	public static bool Execute(string line)
	{
		// Each word is either a double-quoted run or a run of non-blanks, with the quotes trimmed.
		// For example, click "Main Camera" Go gives click, Main Camera and Go.
		string[] w = Regex.Matches(line, "\"[^\"]*\"|\\S+").Select(m => m.Value.Trim('"')).ToArray();
		// A missing word, a bad number or key name, or an unknown object throws; the catch below
		// prints it and the loop carries on.
		try
		{
			switch (w.Length == 0 ? "" : w[0])
			{
				case "": break;
				case "quit": return false;
				case "wait": Host.Run(float.Parse(w[1])); break;
				// PressKey only queues the key for the next frame, so one frame runs here to
				// deliver it; drag works the same way.
				case "key": Host.PressKey(Enum.Parse<KeyCode>(w[1], true)); Host.Frame(); break;
				case "drag": Host.Drag(float.Parse(w[1])); Host.Frame(); break;
				case "click": Find(w[1]).SendMessage(w[2], w.Length > 3 ? w[3] : null); break;
				case "hit": Host.Collide(Find(w[1]), Find(w[2])); break;
				case "set":
					string[] member = w[2].Split('.');
					// For set Player PlayerFuelManagerCS.Fuel 0, this picks the first component
					// whose type name is PlayerFuelManagerCS, and Scenes.Set converts 0 to that
					// member's float type.
					Scenes.Set(Find(w[1]).GetComponents<Component>().First(c => c.GetType().Name == member[0]), member[1], w[3]);
					break;
				case "load": Application.LoadLevel(w[1]); Host.Frame(); Host.Frame(); break;
				case "prefs":
					foreach (var pref in Host.Prefs) Console.WriteLine(pref.Key + " = " + pref.Value);
					break;
				case "show":
					if (w.Length == 1)
						foreach (GameObject g in Host.Objects.Where(g => g.activeInHierarchy)) Console.WriteLine(g.name);
					else
						foreach (Component c in Find(w[1]).GetComponents<Component>()) Show(c);
					break;
				default: Console.WriteLine("Unknown command: " + w[0]); break;
			}
		}
		catch (Exception e)
		{
			Console.WriteLine("Cannot do '" + line + "': " + e.Message);
		}
		return true;
	}

	static GameObject Find(string name)
	{
		GameObject g = GameObject.Find(name);
		if (g == null) throw new ArgumentException("no active object named " + name);
		return g;
	}

	/// <summary>
	/// Prints public instance fields, inherited ones included, then only the properties the
	/// component's own type declares. Indexers are skipped, since GetValue without index arguments
	/// would throw.
	/// </summary>
	static void Show(Component c)
	{
		Console.WriteLine(c.GetType().Name);
		foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
			Console.WriteLine("  " + f.Name + " = " + f.GetValue(c));
		foreach (PropertyInfo p in c.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly))
			if (p.GetIndexParameters().Length == 0) Console.WriteLine("  " + p.Name + " = " + p.GetValue(c));
	}
}
