// The example's start: launches the game on the engine stand-in and plays the host's part by
// typed commands, one a line, from standard input or from the file named as the argument.
using System;
using System.Collections;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
	public static void Main (string[] args)
	{
		// A first argument names a command file, read line by line; with no argument the commands
		// come from the console.
		TextReader input = args.Length > 0 ? new StreamReader (args [0]) : Console.In;
		// Host.Reset runs before Scenes.Boot, so Boot's scene registrations and its first scene
		// load come after the reset.
		Host.Reset ();
		Scenes.Boot ();
		string line;
		// The loop ends at the end of the input or as soon as a command makes Application.Quit set
		// QuitRequested, so any lines after a quit are not run.
		while (!Host.QuitRequested && (line = input.ReadLine ()) != null)
			Commands.Execute (line);
	}
}

public static class Commands
{
	/// <summary>
	/// The simulated frame lasts a thirtieth of a second; "wait" turns its seconds into a whole
	/// number of these frames.
	/// </summary>
	const float FrameTime = 1f / 30f;

	public static void Execute (string line)
	{
		// Empty entries are dropped, so repeated spaces make no empty words, and a blank line
		// returns here without being echoed.
		string[] w = line.Split (new [] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
		if (w.Length == 0)
			return;
		Console.WriteLine ("> " + line.Trim ());
		switch (w [0]) {
		case "wait":
			// The frame count is the seconds divided by the frame time, rounded: "wait 0.5" gives
			// 15 frames and "wait 0.01" gives 0. A quit requested during a frame stops the
			// remaining frames.
			for (int i = (int)Math.Round (Number (w [1]) / FrameTime); i > 0 && !Host.QuitRequested; i--)
				Host.Frame (FrameTime);
			break;
		case "send":
			// A fourth word, if there is one, is passed as the method's single string argument;
			// otherwise the argument is null.
			Found (w [1], g => g.SendMessage (w [2], w.Length > 3 ? w [3] : null));
			break;
		case "touch":
			// A is looked up first and B only if A was found; if either one is missing, a message
			// is printed and nothing is touched.
			Found (w [1], a => Found (w [2], b => Host.Touch (a, b)));
			break;
		case "leave":
			Found (w [1], a => Found (w [2], b => Host.Leave (a, b)));
			break;
		case "axis":
			Host.SetAxis (Number (w [1]), Number (w [2]));
			break;
		case "show":
			// GameObject.Find sees only active objects, so the search falls back to every object
			// the host holds; this lets "show" describe inactive objects too.
			GameObject shown = GameObject.Find (w [1]) ?? Host.Objects.FirstOrDefault (o => o.name == w [1]);
			if (shown == null)
				Console.WriteLine ("no object " + w [1]);
			else
				Show (shown);
			break;
		case "list":
			Console.WriteLine (string.Join (", ", Host.Objects.Where (o => o.activeInHierarchy).Select (o => o.name)));
			break;
		case "prefs":
			// Prefs are sorted by key so the listing has a stable order.
			foreach (var p in Host.Prefs.OrderBy (p => p.Key))
				Console.WriteLine (p.Key + " = " + p.Value);
			break;
		case "quit":
			Application.Quit ();
			break;
		default:
			Console.WriteLine ("commands: wait SECONDS, send OBJECT METHOD [ARG], touch A B, leave A B, axis H V, show OBJECT, list, prefs, quit");
			break;
		}
	}

	/// <summary>
	/// The invariant culture makes "0.5" parse the same way on every machine's locale.
	/// </summary>
	static float Number (string s) { return float.Parse (s, CultureInfo.InvariantCulture); }

	/// <summary>
	/// Runs the action only on an active object with this exact name, as GameObject.Find finds it;
	/// otherwise it prints a message.
	/// </summary>
	static void Found (string name, Action<GameObject> then)
	{
		GameObject g = GameObject.Find (name);
		if (g == null)
			Console.WriteLine ("no active object " + name);
		else
			then (g);
	}

	/// <summary>
	/// Prints one header line, with the position, and then one line for each component other than
	/// the Transform.
	/// </summary>
	static void Show (GameObject g)
	{
		Console.WriteLine (g.name + (g.activeInHierarchy ? " active" : " inactive") + " at " + g.transform.position);
		foreach (Component c in g.GetComponents<Component> ().Where (c => !(c is Transform))) {
			// Lists the public instance fields, leaving out those declared on UnityEngine.Object
			// (such as name), and then the public static fields declared on the component's own
			// type.
			var fields = c.GetType ().GetFields (BindingFlags.Public | BindingFlags.Instance).Where (f => f.DeclaringType != typeof (UnityEngine.Object))
				.Select (f => f.Name + "=" + Format (f.GetValue (c)))
				.Concat (c.GetType ().GetFields (BindingFlags.Public | BindingFlags.Static | BindingFlags.DeclaredOnly).Select (f => "static " + f.Name + "=" + Format (f.GetValue (null))));
			Console.WriteLine ("  " + c.GetType ().Name + ": " + string.Join (", ", fields));
		}
	}

	/// <summary>
	/// The order of the tests matters. Text comes before Component so a label shows its text, and
	/// Component comes before Object so a component shows its object's name. A destroyed object
	/// tests false and shows "destroyed". String comes before IEnumerable because a string is a
	/// sequence of characters.
	/// </summary>
	static string Format (object v)
	{
		if (v is Text)
			return "\"" + ((Text)v).text + "\"";
		if (v is Component)
			return (Component)v ? ((Component)v).gameObject.name : "destroyed";
		if (v is UnityEngine.Object)
			return (UnityEngine.Object)v ? ((UnityEngine.Object)v).name : "destroyed";
		if (v is string)
			return "\"" + v + "\"";
		if (v is IDictionary)
			return "{" + string.Join (", ", ((IDictionary)v).Keys.Cast<object> ().Select (k => k + ": " + Format (((IDictionary)v) [k]))) + "}";
		if (v is IEnumerable)
			return "[" + string.Join (", ", ((IEnumerable)v).Cast<object> ().Select (Format)) + "]";
		// Other class instances print their public fields recursively; structs such as Vector3
		// fall through to their own ToString.
		if (v != null && v.GetType ().IsClass)
			return "{" + string.Join (", ", v.GetType ().GetFields ().Select (f => f.Name + "=" + Format (f.GetValue (v)))) + "}";
		return v == null ? "null" : Convert.ToString (v, CultureInfo.InvariantCulture);
	}
}
