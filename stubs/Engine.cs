// Stand-in for the Unity engine (UnityEngine, UnityEngine.UI, UnityEngine.AI, UnityEngine.SceneManagement).
// Not Unity: only the members the game's scripts call, run by the plain frame loop in Host.cs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		public static implicit operator bool (Object o) { return o != null && !o.destroyed; }
		internal Object Copy () { return (Object)MemberwiseClone (); }

		public static T Instantiate<T> (T original) where T : Object { return Host.Clone (original, null, null); }
		public static T Instantiate<T> (T original, Vector3 position, Quaternion rotation) where T : Object { return Host.Clone (original, position, rotation); }
		public static void Destroy (Object obj, float t = 0f) { Host.Destroy (obj, t); }
		public static void DontDestroyOnLoad (Object target) { Host.Root (target).kept = true; }
		public static T FindObjectOfType<T> () where T : Object
		{
			return Host.Active ().SelectMany (g => g.components).OfType<T> ().FirstOrDefault ();
		}
	}

	public sealed class GameObject : Object
	{
		public string tag = "Untagged";
		public readonly Transform transform = new Transform ();
		internal readonly List<Component> components = new List<Component> ();
		internal bool active = true, kept;

		public GameObject (string name)
		{
			this.name = name;
			Attach (transform);
			Host.objects.Add (this);
		}

		public GameObject gameObject { get { return this; } }
		public bool activeInHierarchy { get { return active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		public void SetActive (bool value)
		{
			active = value;
			Host.Wake (this);
		}

		public T AddComponent<T> () where T : Component, new()
		{
			T c = new T ();
			Attach (c);
			Host.Wake (this);
			return c;
		}

		internal void Attach (Component c)
		{
			c.gameObject = this;
			components.Add (c);
		}

		public T GetComponent<T> () where T : class { return components.OfType<T> ().FirstOrDefault (); }
		public T[] GetComponents<T> () where T : class { return components.OfType<T> ().ToArray (); }

		public static GameObject Find (string name) { return Host.Active ().FirstOrDefault (g => g.name == name); }
		/// <summary>
		/// Any tag string is accepted, and an unknown tag gives null; Unity throws for a tag that
		/// is not defined.
		/// </summary>
		public static GameObject FindGameObjectWithTag (string tag) { return Host.Active ().FirstOrDefault (g => g.tag == tag); }

		public void SendMessage (string methodName, object value = null)
		{
			foreach (MonoBehaviour b in components.OfType<MonoBehaviour> ().ToList ())
				Host.Call (b, methodName, value);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public T GetComponent<T> () where T : class { return gameObject.GetComponent<T> (); }
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
		internal virtual void Tick () { }
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		public void Invoke (string methodName, float time) { Host.Schedule (this, time, -1f, methodName, null); }
		public void InvokeRepeating (string methodName, float time, float repeatRate) { Host.Schedule (this, time, repeatRate, methodName, null); }
		/// <summary>
		/// Returns nothing here; Unity's StartCoroutine returns a Coroutine.
		/// </summary>
		public void StartCoroutine (IEnumerator routine) { Host.Schedule (this, 0f, -1f, null, routine); }
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds (float seconds) { this.seconds = seconds; }
	}

	public class Transform : Component
	{
		Vector3 pos;
		Transform up;
		internal readonly List<Transform> children = new List<Transform> ();
		public Quaternion rotation = Quaternion.identity;

		// Children keep their offset from the parent when it moves.
		public Vector3 position {
			get { return pos; }
			set {
				Vector3 delta = value - pos;
				pos = value;
				foreach (Transform c in children)
					c.position = c.position + delta;
			}
		}

		public Transform parent { get { return up; } set { SetParent (value); } }

		public void SetParent (Transform p)
		{
			if (up != null)
				up.children.Remove (this);
			up = p;
			if (p != null)
				p.children.Add (this);
		}

		public Transform GetChild (int index) { return children [index]; }

		public void LookAt (Vector3 worldPosition)
		{
			Vector3 d = worldPosition - pos;
			float flat = (float)Math.Sqrt (d.x * d.x + d.z * d.z);
			rotation = Quaternion.Euler (-Mathf.Rad2Deg * (float)Math.Atan2 (d.y, flat), Mathf.Rad2Deg * (float)Math.Atan2 (d.x, d.z), 0f);
		}

		public void Rotate (float xAngle, float yAngle, float zAngle)
		{
			Vector3 e = rotation.eulerAngles;
			rotation = Quaternion.Euler (e.x + xAngle, e.y + yAngle, e.z + zAngle);
		}
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 zero { get { return new Vector3 (); } }
		public float sqrMagnitude { get { return x * x + y * y + z * z; } }
		public float magnitude { get { return (float)Math.Sqrt (sqrMagnitude); } }
		public static Vector3 operator + (Vector3 a, Vector3 b) { return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator - (Vector3 a, Vector3 b) { return new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator * (Vector3 a, float d) { return new Vector3 (a.x * d, a.y * d, a.z * d); }
		public override string ToString () { return string.Format (CultureInfo.InvariantCulture, "({0:F2}, {1:F2}, {2:F2})", x, y, z); }
	}

	// Kept as Euler angles in degrees: the scripts only copy, look and turn.
	public struct Quaternion
	{
		public Vector3 eulerAngles;
		public static Quaternion identity { get { return new Quaternion (); } }
		/// <summary>
		/// The % operator keeps a negative angle negative, so -10 stays -10; Unity's eulerAngles
		/// reads back in the range 0 to 360, as 350.
		/// </summary>
		public static Quaternion Euler (float x, float y, float z) { return new Quaternion { eulerAngles = new Vector3 (x % 360f, y % 360f, z % 360f) }; }
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color (float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public static Color yellow { get { return new Color (1f, 0.92156863f, 0.015686275f, 1f); } }
		public override string ToString () { return string.Format (CultureInfo.InvariantCulture, "RGBA({0:F3}, {1:F3}, {2:F3}, {3:F3})", r, g, b, a); }
	}

	public static class Mathf
	{
		public const float Rad2Deg = 57.29578f;
		public static float Floor (float f) { return (float)Math.Floor (f); }
		public static int RoundToInt (float f) { return (int)Math.Round (f); }
		public static float Abs (float f) { return Math.Abs (f); }
		public static float Min (float a, float b) { return Math.Min (a, b); }
	}

	public static class Time
	{
		public static float timeScale = 1f;
		public static float deltaTime { get; internal set; }
		public static float time { get; internal set; }
		public static float timeSinceLevelLoad { get; internal set; }
	}

	public static class Debug
	{
		public static void Log (object message) { Console.WriteLine (message); }
	}

	public static class Input
	{
		internal static float horizontal, vertical;
		public static float GetAxis (string axisName) { return axisName == "Horizontal" ? horizontal : axisName == "Vertical" ? vertical : 0f; }
	}

	public static class Screen
	{
		/// <summary>
		/// Fixed at 800 by 480 pixels, whatever the display; Unity reports the actual window's
		/// size.
		/// </summary>
		public static int width { get { return 800; } }
		public static int height { get { return 480; } }
	}

	public static class Application
	{
		public static int loadedLevel { get; internal set; }
		public static void LoadLevel (int index) { Host.pendingScene = index; }
		public static void LoadLevel (string name) { Host.pendingScene = Host.sceneNames.IndexOf (name); }
		public static void Quit () { Host.QuitRequested = true; }
	}

	// Kept as "key=value" lines in the file that PLAYERPREFS_FILE names (playerprefs.txt by default).
	public static class PlayerPrefs
	{
		static Dictionary<string, string> values;

		internal static Dictionary<string, string> Values {
			get {
				if (values == null) {
					values = new Dictionary<string, string> ();
					if (File.Exists (FilePath))
						foreach (string line in File.ReadAllLines (FilePath))
							values [line.Substring (0, line.IndexOf ('='))] = line.Substring (line.IndexOf ('=') + 1);
				}
				return values;
			}
		}

		static string FilePath { get { return Environment.GetEnvironmentVariable ("PLAYERPREFS_FILE") ?? "playerprefs.txt"; } }
		internal static void Reload () { values = null; }

		public static int GetInt (string key, int defaultValue = 0)
		{
			string s;
			int v;
			return Values.TryGetValue (key, out s) && int.TryParse (s, NumberStyles.Integer, CultureInfo.InvariantCulture, out v) ? v : defaultValue;
		}

		public static float GetFloat (string key, float defaultValue = 0f)
		{
			string s;
			float v;
			return Values.TryGetValue (key, out s) && float.TryParse (s, NumberStyles.Float, CultureInfo.InvariantCulture, out v) ? v : defaultValue;
		}

		public static void SetInt (string key, int value) { Set (key, value.ToString (CultureInfo.InvariantCulture)); }
		public static void SetFloat (string key, float value) { Set (key, value.ToString ("R", CultureInfo.InvariantCulture)); }

		public static void DeleteAll ()
		{
			Values.Clear ();
			Save ();
		}

		static void Set (string key, string value)
		{
			string old;
			if (Values.TryGetValue (key, out old) && old == value)
				return;
			Values [key] = value;
			// Every change is written to the file at once; Unity writes prefs to disk only on
			// PlayerPrefs.Save or when the application quits.
			Save ();
		}

		static void Save () { File.WriteAllLines (FilePath, values.Select (p => p.Key + "=" + p.Value)); }
	}

	public class Collider : Component { }

	public class CapsuleCollider : Collider
	{
		public int direction = 1;
		public Vector3 center;
		public float height = 2f;
	}

	public class Rigidbody : Component
	{
		public bool useGravity = true;
	}

	public class ParticleSystem : Component { }

	public class Animation : Behaviour { }

	public class Animator : Behaviour
	{
		public Dictionary<string, bool> parameters = new Dictionary<string, bool> ();
		public void SetBool (string name, bool value) { parameters [name] = value; }
		/// <summary>
		/// A trigger stays true here until SetBool clears it; Unity resets a trigger once a
		/// transition uses it.
		/// </summary>
		public void SetTrigger (string name) { parameters [name] = true; }
		public bool GetBool (string name) { bool v; return parameters.TryGetValue (name, out v) && v; }
	}

	public class AudioClip : Object { }

	public class AudioSource : Behaviour
	{
		public float volume = 1f;
		public bool ignoreListenerVolume;
		public AudioClip clip;

		public void PlayOneShot (AudioClip clip)
		{
			Debug.Log ("sound: " + gameObject.name + " plays " + (clip ? clip.name : "nothing") + " at volume " + volume.ToString (CultureInfo.InvariantCulture));
		}
	}

	// A fixed top-down projection: ten pixels a unit around the camera, depth below it.
	public class Camera : Behaviour
	{
		public static Camera main {
			get {
				GameObject g = GameObject.FindGameObjectWithTag ("MainCamera");
				return g ? g.GetComponent<Camera> () : null;
			}
		}

		public Vector3 WorldToScreenPoint (Vector3 position)
		{
			Vector3 c = transform.position;
			return new Vector3 (Screen.width / 2 + (position.x - c.x) * 10f, Screen.height / 2 + (position.z - c.z) * 10f, c.y - position.y);
		}
	}

	public static class Gizmos
	{
		public static Color color;
		public static void DrawSphere (Vector3 center, float radius) { Debug.Log ("gizmo: sphere at " + center + " radius " + radius.ToString (CultureInfo.InvariantCulture) + " " + color); }
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		/// <summary>
		/// Returns nothing here; Unity returns an AsyncOperation.
		/// </summary>
		public static void LoadSceneAsync (int sceneBuildIndex) { Host.pendingScene = sceneBuildIndex; }
	}
}

namespace UnityEngine.AI
{
	// Walks straight toward its destination at speed while enabled.
	public class NavMeshAgent : Behaviour
	{
		Vector3 requested;
		Vector3? path;
		public float speed = 3.5f;
		public bool autoBraking = true;
		public bool pathPending;

		// A new destination's path is computed on the agent's next step; until then the distance
		// left is that of the old path, or 0 with none.
		public Vector3 destination { get { return requested; } set { requested = value; pathPending = true; } }
		public float remainingDistance { get { return path.HasValue ? (path.Value - transform.position).magnitude : 0f; } }
		public bool SetDestination (Vector3 target) { destination = target; return true; }

		internal override void Tick ()
		{
			if (pathPending) {
				path = requested;
				pathPending = false;
			}
			float left = remainingDistance, step = speed * Time.deltaTime;
			if (left > 0f && step > 0f)
				transform.position = transform.position + (path.Value - transform.position) * Math.Min (1f, step / left);
		}
	}
}

namespace UnityEngine.UI
{
	public class Text : MonoBehaviour
	{
		public string text = "";
	}

	public class Slider : MonoBehaviour
	{
		public float value;
		public void SetValueWithoutNotify (float input) { value = input; }
	}

	/// <summary>
	/// This stub has no onClick, unlike Unity's Button.
	/// </summary>
	public class Button : MonoBehaviour { }
}
