// Shared by the tests: starts the game as the example does, on a fresh engine, and plays it as a user would.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public static class Play
{
	static Dictionary<FieldInfo, object> statics;

	// Resets the engine and the game's statics, then starts at 0-Scene; with title data the PlayFab stand-in answers from example/title.json.
	public static void Start(bool titleData = false)
	{
		while (!File.Exists("example/title.json")) Environment.CurrentDirectory = Path.GetDirectoryName(Environment.CurrentDirectory);
		// Null removes the variable, so title data set by an earlier test does not carry over.
		Environment.SetEnvironmentVariable("PLAYFAB_STANDIN", titleData ? "example/title.json" : null);
		// Open generic types are skipped because their statics cannot be read; constants and
		// readonly fields are left as they are.
		IEnumerable<FieldInfo> fields = typeof(GirlGameConfigs).Assembly.GetTypes().Where(t => !t.IsGenericTypeDefinition)
			.SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic)).Where(f => !f.IsLiteral && !f.IsInitOnly);
		// Taken only on the first call, so every later Start puts the statics back to the values
		// they had before any test ran.
		if (statics == null) statics = fields.ToDictionary(f => f, f => f.GetValue(null));
		foreach (KeyValuePair<FieldInfo, object> s in statics) s.Key.SetValue(null, s.Value);
		Host.Reset();
		Scenes.Start();
	}

	// Started without title data and waited into the menu (Premenu moves on after 2 s).
	public static void ToMenu(bool titleData = false)
	{
		Start(titleData);
		// With title data, MenuAdPopup must be present after 0.2 s, or Find throws.
		if (titleData) { Host.Run(0.2f); Click("MenuAdPopup", "Close"); }
		Host.Run(3);
	}

	// From the menu through the level selection and the weapon page into the game.
	public static void ToGame(int level = 1)
	{
		ToMenu();
		Enter(level);
	}

	// From the menu through the level selection to the weapon page, and on into the game.
	public static void Enter(int level = 1, bool game = true)
	{
		Click("Menu_UI", "LoadLevelSelection");
		Host.Run(0.5f);
		Click("LevelSelection", "Levelbtnclicked", level.ToString());
		Host.Run(0.5f);
		if (!game) return;
		Click("UpgradePage", "Gotomaingame");
		Host.Run(0.1f);
	}

	public static GameObject Find(string name) => Host.Find(name) ?? throw new ArgumentException("no object " + name);
	public static T Get<T>(string name) => Find(name).GetComponent<T>();
	public static string Text(string name) => Get<UnityEngine.UI.Text>(name).text;
	public static void Click(string name, string method, string arg = null) => Program.Click(Find(name), method, arg);
	public static void Move(string name, float x, float y, float z) { Find(name).transform.position = new Vector3(x, y, z); Host.Step(); }
	public static bool Logged(string text) => Host.Lines.Any(l => l.Contains(text));
	public static void NoExceptions() => Assert.DoesNotContain(Host.Lines, l => l.StartsWith("Error: ") && l.Contains("Exception"));
}
