// Runs a scene through the host as a player would, with a fresh PlayerPrefs file each time.
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Base for every scene test. The tests share static engine, prefs and game state, which is why
/// parallel runs are turned off for the assembly.
/// </summary>
public abstract class Play
{
	protected Play()
	{
		// Each test instance points PlayerPrefs at a new temp file named with a fresh GUID, so no
		// pref from another test can leak in.
		Environment.SetEnvironmentVariable("PLAYERPREFS_FILE", Path.Combine(Path.GetTempPath(), "prefs-" + Guid.NewGuid() + ".txt"));
		// Sends the engine's output to a null writer, keeping test output quiet.
		Engine.output = TextWriter.Null;
	}

	protected static void Start(string scene, params string[] prefs)
	{
		// Resets the engine before the prefs are written, so they go into a clean state.
		Engine.Reset();
		int n;
		// Prefs come as name and value pairs: a value that parses as an int is stored with SetInt,
		// anything else with SetString. For example, "TotalCash", "1000" is stored as the int
		// 1000, and "SoundOn", "True" as a string. An odd count throws on the missing value.
		for (int i = 0; i < prefs.Length; i += 2)
			if (int.TryParse(prefs[i + 1], out n)) PlayerPrefs.SetInt(prefs[i], n);
			else PlayerPrefs.SetString(prefs[i], prefs[i + 1]);
		// Prefs are saved before the scene starts, so the scene's startup code reads them.
		PlayerPrefs.Save();
		Assert.True(Host.Start(scene));
	}

	protected static void Do(params string[] commands)
	{
		// Each command must succeed, and its text is the failure message, so the first failing
		// command stops the test and names itself.
		foreach (string c in commands) Assert.True(Host.Command(c), c);
	}

	/// <summary>
	/// Obj returns null for a missing object, while On and Text dereference it and throw instead.
	/// </summary>
	protected static GameObject Obj(string name) { return Engine.Named(name); }
	protected static bool On(string name) { return Engine.Named(name).activeInHierarchy; }
	protected static string Text(string name) { return Engine.Named(name).GetComponent<Text>().text; }
	/// <summary>
	/// Count and Logged match whole recorded lines exactly, not prefixes.
	/// </summary>
	protected static int Count(string line) { return Engine.lines.Count(l => l == line); }
	protected static bool Logged(string line) { return Engine.lines.Contains(line); }
}

