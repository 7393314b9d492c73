// Stand-in for the Unity host's player loop, and the small driver (not Unity API) that the example
// and the tests use to play the host: scenes by index and name, frames, touches and the joystick.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
	public static class Host
	{
		class Timer
		{
			public MonoBehaviour owner;
			public float due, repeat;
			public string method;
			public IEnumerator routine;
		}

		internal static readonly List<GameObject> objects = new List<GameObject> ();
		internal static readonly List<string> sceneNames = new List<string> ();
		static readonly List<Action> builders = new List<Action> ();
		static readonly List<Timer> timers = new List<Timer> ();
		static readonly List<KeyValuePair<Object, float>> doomed = new List<KeyValuePair<Object, float>> ();
		static bool building;
		internal static int pendingScene = -1;

		public static bool QuitRequested { get; internal set; }
		public static IEnumerable<GameObject> Objects { get { return objects; } }
		public static IDictionary<string, string> Prefs { get { return PlayerPrefs.Values; } }

		/// <summary>Forgets every object, scene, timer and ad, and reads PlayerPrefs again: a fresh launch.</summary>
		public static void Reset ()
		{
			objects.Clear ();
			sceneNames.Clear ();
			builders.Clear ();
			timers.Clear ();
			doomed.Clear ();
			pendingScene = -1;
			QuitRequested = false;
			Time.timeScale = 1f;
			Time.time = Time.timeSinceLevelLoad = 0f;
			Input.horizontal = Input.vertical = 0f;
			PlayerPrefs.Reload ();
			AdNetworks.Reset ();
		}

		public static void RegisterScene (string name, Action build)
		{
			sceneNames.Add (name);
			builders.Add (build);
		}

		/// <summary>Leaves out of the scene an object built as a prefab, for Instantiate to copy.</summary>
		public static GameObject Prefab (GameObject g)
		{
			foreach (Transform t in Tree (g.transform))
				objects.Remove (t.gameObject);
			return g;
		}

		public static void SetAxis (float horizontal, float vertical)
		{
			Input.horizontal = horizontal;
			Input.vertical = vertical;
		}

		/// <summary>Destroys what DontDestroyOnLoad does not keep, builds the scene, then wakes it.</summary>
		public static void LoadScene (int index)
		{
			pendingScene = -1;
			foreach (GameObject g in objects.Where (o => o.transform.parent == null && !o.kept).ToList ())
				Remove (g);
			Application.loadedLevel = index;
			Time.timeSinceLevelLoad = 0f;
			building = true;
			builders [index] ();
			building = false;
			foreach (GameObject g in objects.ToList ())
				Wake (g);
		}

		public static void Frame (float seconds)
		{
			Time.deltaTime = seconds * Time.timeScale;
			Time.time += Time.deltaTime;
			Time.timeSinceLevelLoad += Time.deltaTime;
			StartPending (Behaviours<MonoBehaviour> ());
			// Frame sends only Update; FixedUpdate and LateUpdate, which Unity also calls every
			// frame, are not sent by this loop.
			foreach (MonoBehaviour b in Behaviours<MonoBehaviour> ())
				if (b.started && Running (b))
					Call (b, "Update", null);
			foreach (Behaviour b in Behaviours<Behaviour> ())
				if (Running (b))
					b.Tick ();
			RunTimers ();
			foreach (var d in doomed.Where (d => d.Value <= Time.time).ToList ()) {
				doomed.Remove (d);
				if (d.Key is GameObject)
					Remove ((GameObject)d.Key);
				else {
					d.Key.destroyed = true;
					((Component)d.Key).gameObject.components.Remove ((Component)d.Key);
				}
			}
			if (pendingScene >= 0)
				LoadScene (pendingScene);
		}

		/// <summary>Two objects start touching: each one's OnTriggerEnter gets the other's Collider.</summary>
		public static void Touch (GameObject a, GameObject b) { Contact (a, b, "OnTriggerEnter"); }
		public static void Leave (GameObject a, GameObject b) { Contact (a, b, "OnTriggerExit"); }

		static void StartPending (IEnumerable<MonoBehaviour> scripts)
		{
			foreach (MonoBehaviour b in scripts)
				if (b.awoken && !b.started && Running (b)) {
					b.started = true;
					Call (b, "Start", null);
				}
		}

		// Physics comes after the Start of what was just turned on, as in Unity.
		static void Contact (GameObject a, GameObject b, string message)
		{
			StartPending (a.components.Concat (b.components).OfType<MonoBehaviour> ().ToList ());
			Collider ca = a.GetComponent<Collider> (), cb = b.GetComponent<Collider> ();
			foreach (MonoBehaviour s in a.components.OfType<MonoBehaviour> ().ToList ())
				Call (s, message, cb);
			foreach (MonoBehaviour s in b.components.OfType<MonoBehaviour> ().ToList ())
				Call (s, message, ca);
		}

		internal static IEnumerable<GameObject> Active () { return objects.Where (g => g.activeInHierarchy); }

		static List<T> Behaviours<T> () where T : Behaviour { return objects.SelectMany (g => g.components).OfType<T> ().ToList (); }

		static bool Running (Behaviour b) { return b.enabled && !b.destroyed && b.gameObject.activeInHierarchy; }

		static IEnumerable<Transform> Tree (Transform t) { return new [] { t }.Concat (t.children.ToList ().SelectMany (Tree)); }

		internal static GameObject Root (Object o)
		{
			Transform t = (o as GameObject ?? ((Component)o).gameObject).transform;
			while (t.parent != null)
				t = t.parent;
			return t.gameObject;
		}

		/// <summary>Awake, once, for each script of an object that is now active in the scene.</summary>
		internal static void Wake (GameObject g)
		{
			if (building || !g.activeInHierarchy || !objects.Contains (g))
				return;
			foreach (Transform t in Tree (g.transform))
				foreach (MonoBehaviour b in t.gameObject.components.OfType<MonoBehaviour> ().ToList ())
					if (!b.awoken && t.gameObject.activeInHierarchy) {
						b.awoken = true;
						Call (b, "Awake", null);
					}
		}

		static void Remove (GameObject g)
		{
			g.transform.SetParent (null);
			foreach (Transform t in Tree (g.transform)) {
				t.gameObject.destroyed = true;
				t.gameObject.components.ForEach (c => c.destroyed = true);
				objects.Remove (t.gameObject);
			}
		}

		internal static void Destroy (Object o, float delay)
		{
			if (o)
				doomed.Add (new KeyValuePair<Object, float> (o, Time.time + delay));
		}

		internal static T Clone<T> (T original, Vector3? position, Quaternion? rotation) where T : Object
		{
			var map = new Dictionary<Object, Object> ();
			bool was = building;
			building = true;
			GameObject copy = CopyTree (original as GameObject ?? ((Component)(Object)original).gameObject, null, map);
			copy.name += "(Clone)";
			// References inside the copied object point at the copy, as in Unity.
			foreach (Component c in map.Values.OfType<Component> ())
				for (Type type = c.GetType (); type != typeof (Component); type = type.BaseType)
					foreach (FieldInfo f in type.GetFields (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
						Object target, v = f.GetValue (c) as Object;
						if (v != null && map.TryGetValue (v, out target))
							f.SetValue (c, target);
					}
			if (position.HasValue) {
				copy.transform.position = position.Value;
				copy.transform.rotation = rotation.Value;
			}
			building = was;
			Wake (copy);
			return (T)map [original];
		}

		static GameObject CopyTree (GameObject source, Transform parent, Dictionary<Object, Object> map)
		{
			var g = new GameObject (source.name) { tag = source.tag, active = source.active };
			map [source] = g;
			map [source.transform] = g.transform;
			g.transform.position = source.transform.position;
			g.transform.rotation = source.transform.rotation;
			g.transform.SetParent (parent);
			foreach (Component c in source.components.Where (c => !(c is Transform))) {
				var k = (Component)c.Copy ();
				var b = k as MonoBehaviour;
				if (b != null)
					b.awoken = b.started = false;
				g.Attach (k);
				map [c] = k;
			}
			foreach (Transform child in source.transform.children.ToList ())
				CopyTree (child.gameObject, g.transform, map);
			return g;
		}

		internal static void Schedule (MonoBehaviour owner, float delay, float repeat, string method, IEnumerator routine)
		{
			var t = new Timer { owner = owner, due = Time.time + delay, repeat = repeat, method = method, routine = routine };
			if (routine == null || Step (t))
				timers.Add (t);
		}

		// Runs a coroutine to its next yield; false once it has finished.
		static bool Step (Timer t)
		{
			if (!t.routine.MoveNext ())
				return false;
			var wait = t.routine.Current as WaitForSeconds;
			// Any yield other than WaitForSeconds, a nested coroutine included, resumes at the
			// next timer run. That run can fall in the same frame when the coroutine was started
			// from Update, whereas Unity resumes on a later frame and waits for a yielded
			// coroutine to finish.
			t.due = Time.time + (wait != null ? wait.seconds : 0f);
			return true;
		}

		static void RunTimers ()
		{
			foreach (Timer t in timers.ToList ()) {
				if (t.owner.destroyed) {
					timers.Remove (t);
					continue;
				}
				// A coroutine of an inactive object only waits here and goes on once the object is
				// active again; Unity stops an object's coroutines when it is deactivated.
				if (t.due > Time.time || !t.owner.gameObject.activeInHierarchy)
					continue;
				if (t.routine != null) {
					if (!Step (t))
						timers.Remove (t);
				} else {
					Call (t.owner, t.method, null);
					if (t.repeat < 0f)
						timers.Remove (t);
					else
						t.due += t.repeat;
				}
			}
		}

		/// <summary>Calls a script's message by name, private ones too; an error is logged, as the host's console does.</summary>
		internal static void Call (MonoBehaviour target, string name, object argument)
		{
			MethodInfo m = null;
			for (Type type = target.GetType (); m == null && type != null; type = type.BaseType)
				m = type.GetMethods (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly).FirstOrDefault (x => x.Name == name);
			if (m == null)
				return;
			ParameterInfo[] ps = m.GetParameters ();
			object[] args = new object[ps.Length];
			if (ps.Length == 1)
				args [0] = argument is string ? Convert.ChangeType (argument, ps [0].ParameterType, CultureInfo.InvariantCulture) : argument;
			try {
				m.Invoke (target, args);
			} catch (TargetInvocationException e) {
				Debug.Log ("error: " + e.InnerException.GetType ().Name + ": " + e.InnerException.Message + " in " + target.GetType ().Name + "." + name);
				if (Strict)
					ExceptionDispatchInfo.Capture (e.InnerException).Throw ();
			}
		}

		/// <summary>When set (by the tests), a script's error is thrown on instead of only logged.</summary>
		public static bool Strict;
	}
}
