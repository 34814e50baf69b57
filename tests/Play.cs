using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts the program as example/ does, on a new player with only the settings given, and drives it by its commands.</summary>
static class Play
{
	// A new start of the program: every static of the scripts goes back to the value it had at first.
	static readonly Dictionary<FieldInfo, object> firstValues = typeof(Global).Assembly.GetTypes()
		.SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
		.Where(f => !f.IsLiteral && !f.IsInitOnly && !f.DeclaringType.IsGenericTypeDefinition).ToDictionary(f => f, f => f.GetValue(null));

	public static string Start(string scene, params (string key, int value)[] prefs) { return StartOn(1280, 720, scene, prefs); }

	public static string StartOn(int width, int height, string scene, params (string key, int value)[] prefs)
	{
		Engine.Reset();
		foreach (var pair in firstValues) pair.Key.SetValue(null, pair.Value);
		Screen.width = width;
		Screen.height = height;
		foreach (var (key, value) in prefs) PlayerPrefs.SetInt(key, value);
		Scenes.Register();
		return Host.Start(scene);
	}

	public static string Run(params string[] commands) { return string.Concat(commands.Select(Host.Run)); }

	public static GameObject Obj(string name) { return Engine.Objects().Last(g => g.name == name); }

	public static T Get<T>(string name) { return Obj(name).GetComponent<T>(); }

	public static int Count(string name) { return Engine.Objects().Count(g => g.name == name); }

	public static bool Gone(GameObject g) { return !Engine.Objects().Contains(g); }
}
