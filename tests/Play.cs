using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>Launches the game as the example does and plays it by the example's commands.</summary>
static class Play
{
	public static void Launch (bool firstLaunch = true)
	{
		Environment.SetEnvironmentVariable ("PLAYERPREFS_FILE", Path.Combine (Path.GetTempPath (), "game-tests-prefs.txt"));
		Host.Reset ();
		if (firstLaunch)
			PlayerPrefs.DeleteAll ();
		Host.Strict = true;
		Scenes.Boot ();
	}

	/// <summary>A first launch, then level n chosen in the menu.</summary>
	public static void Level (int n, int tutorial = 0)
	{
		Launch ();
		PlayerPrefs.SetInt ("Tutorial", tutorial);
		Run ("send MenuManager playlevel " + n, "wait 0.1");
	}

	/// <summary>Runs commands and returns what they printed.</summary>
	public static string Run (params string[] lines)
	{
		TextWriter console = Console.Out;
		var output = new StringWriter ();
		Console.SetOut (output);
		try {
			foreach (string line in lines)
				Commands.Execute (line);
		} finally {
			Console.SetOut (console);
		}
		return output.ToString ();
	}

	public static T Get<T> (string name) where T : class { return GameObject.Find (name).GetComponent<T> (); }
	public static bool Shown (string name) { return GameObject.Find (name) != null; }
	public static int Pref (string key) { return PlayerPrefs.GetInt (key); }
}
