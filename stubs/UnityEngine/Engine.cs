// Stand-in for Unity (not here): the player loop that the host steps, and the engine's static services.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	// The host's side of the stand-in: it names the scenes, builds them when one is loaded, feeds keys and steps frames.
	public static class Engine
	{
		public static string[] BuildList = new string[0];
		public static Action<string> BuildScene = name => { };
		public static string SceneName;
		internal static string pending;
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<KeyValuePair<GameObject, double>> destroying = new List<KeyValuePair<GameObject, double>>();
		internal static double time;
		internal static int frame;
		private static bool loading;
		private static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();

		public static IEnumerable<GameObject> Objects { get { return objects.ToArray(); } }

		// Starts afresh: no scene, time 0, no saved prefs; the next Step loads the scene named.
		public static void Reset(string scene)
		{
			Clear();
			Input.down.Clear();
			Input.up.Clear();
			PlayerPrefs.DeleteAll();
			Application.openedURLs.Clear();
			Application.quitRequested = false;
			Gizmos.lines.Clear();
			Time.timeScale = 1f;
			time = 0;
			frame = 0;
			SceneName = null;
			pending = scene;
		}

		// Keeps a finished object out of the scene, to be cloned by Object.Instantiate.
		public static GameObject MakePrefab(GameObject go)
		{
			foreach (GameObject part in go.Tree())
			{
				objects.Remove(part);
				part.inScene = false;
			}
			return go;
		}

		public static void Key(KeyCode key, bool down) { (down ? Input.down : Input.up).Add(key); }

		public static void Step(float seconds)
		{
			if (pending != null) Load();
			frame++;
			Time.deltaTime = seconds * Time.timeScale;
			time += Time.deltaTime;
			foreach (MonoBehaviour m in Behaviours(true))
			{
				if (!m.started)
				{
					m.started = true;
					Send(m, "Start");
				}
			}
			Physics.Step();
			foreach (MonoBehaviour m in Behaviours(true)) if (m.started) Send(m, "Update");
			foreach (MonoBehaviour m in Behaviours(false))
			{
				foreach (MonoBehaviour.Routine r in m.routines.ToArray())
				{
					if (frame > r.frame && time >= r.at && m.routines.Contains(r) && !Advance(r)) m.routines.Remove(r);
				}
				foreach (MonoBehaviour.Routine r in m.invokes.ToArray())
				{
					if (time < r.at || !m.invokes.Contains(r)) continue;
					r.at += r.repeat;
					Send(m, r.method);
				}
			}
			foreach (MonoBehaviour m in Behaviours(true)) Send(m, "LateUpdate");
			Gizmos.lines.Clear();
			foreach (MonoBehaviour m in Behaviours(true)) Send(m, "OnDrawGizmos");
			foreach (KeyValuePair<GameObject, double> d in destroying.ToArray())
			{
				if (d.Value > time) continue;
				destroying.Remove(d);
				Remove(d.Key);
			}
			Input.down.Clear();
			Input.up.Clear();
		}

		// Awake for each component below go that is active and has not had it yet.
		internal static void Wake(GameObject go)
		{
			if (loading || !go.inScene) return;
			foreach (GameObject part in go.Tree())
			{
				foreach (Component c in part.components.ToArray())
				{
					if (c is MonoBehaviour m && !m.awoken && part.activeInHierarchy)
					{
						m.awoken = true;
						Send(m, "Awake");
					}
				}
			}
		}

		// Runs a coroutine to its next yield; false when it has ended.
		internal static bool Advance(MonoBehaviour.Routine r)
		{
			if (!r.steps.MoveNext()) return false;
			WaitForSeconds wait = r.steps.Current as WaitForSeconds;
			r.at = time + (wait == null ? 0f : wait.seconds);
			r.frame = frame;
			return true;
		}

		internal static MethodInfo Method(Type type, string name)
		{
			string key = type.FullName + "." + name;
			if (!methods.TryGetValue(key, out MethodInfo method))
			{
				methods[key] = method = type.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			}
			return method;
		}

		// Calls a message by name, as Unity does; an exception is logged and the frame goes on. False when there is no such method.
		internal static bool Send(MonoBehaviour m, string name, object arg = null)
		{
			MethodInfo method = Method(m.GetType(), name);
			if (method == null) return false;
			try
			{
				method.Invoke(m, method.GetParameters().Length == 0 ? null : new object[] { arg });
			}
			catch (TargetInvocationException e)
			{
				Debug.LogError(e.InnerException);
			}
			return true;
		}

		// Sends to every MonoBehaviour of go; false when none has the method.
		internal static bool SendAll(GameObject go, string name, object arg)
		{
			bool received = false;
			foreach (Component c in go.components.ToArray())
			{
				if (c is MonoBehaviour m) received |= Send(m, name, arg);
			}
			return received;
		}

		private static IEnumerable<MonoBehaviour> Behaviours(bool enabledOnly)
		{
			foreach (GameObject go in objects.ToArray())
			{
				foreach (Component c in go.components.ToArray())
				{
					if (c is MonoBehaviour m && go.inScene && go.activeInHierarchy && (m.enabled || !enabledOnly)) yield return m;
				}
			}
		}

		private static void Load()
		{
			SceneName = pending;
			pending = null;
			Clear();
			loading = true;
			BuildScene(SceneName);
			loading = false;
			foreach (GameObject go in objects.ToArray()) if (go.transform.parent == null) Wake(go);
		}

		private static void Clear()
		{
			foreach (GameObject go in objects) go.inScene = false;
			objects.Clear();
			destroying.Clear();
			Physics.touching.Clear();
		}

		private static void Remove(GameObject go)
		{
			if (!go.inScene) return;
			foreach (GameObject part in go.Tree())
			{
				SendAll(part, "OnDestroy", null);
				objects.Remove(part);
				part.inScene = false;
			}
			go.transform.SetParent(null);
		}
	}

	public static class Time
	{
		public static float deltaTime;
		public static float timeScale = 1f;
	}

	public enum KeyCode
	{
		Escape = 27,
		J = 106,
		K = 107
	}

	public static class Input
	{
		internal static readonly HashSet<KeyCode> down = new HashSet<KeyCode>(), up = new HashSet<KeyCode>();

		public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }
		public static bool GetKeyUp(KeyCode key) { return up.Contains(key); }
	}

	public static class PlayerPrefs
	{
		private static readonly Dictionary<string, int> ints = new Dictionary<string, int>();

		public static int GetInt(string key) { return ints.TryGetValue(key, out int value) ? value : 0; }
		public static void SetInt(string key, int value) { ints[key] = value; }
		public static void DeleteAll() { ints.Clear(); }
	}

	public static class Application
	{
		// What the game asked of the device, for the host to show.
		public static readonly List<string> openedURLs = new List<string>();
		public static bool quitRequested;

		public static void LoadLevel(int index) { Engine.pending = Engine.BuildList[index]; }
		public static void LoadLevel(string name) { Engine.pending = name; }
		public static void OpenURL(string url) { openedURLs.Add(url); }
		public static void Quit() { quitRequested = true; }
	}

	// The player log is standard error; standard output stays the host's.
	public static class Debug
	{
		public static void Log(object message) { Console.Error.WriteLine(message); }
		public static void LogError(object message) { Console.Error.WriteLine("Error: " + message); }
		public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
	}

	public static class Screen
	{
		public static int width { get { return 1280; } }
		public static int height { get { return 720; } }
	}

	// The editor's gizmo pass: the lines drawn in the last frame.
	public static class Gizmos
	{
		public static readonly List<KeyValuePair<Vector3, Vector3>> lines = new List<KeyValuePair<Vector3, Vector3>>();

		public static void DrawLine(Vector3 from, Vector3 to) { lines.Add(new KeyValuePair<Vector3, Vector3>(from, to)); }
	}
}
