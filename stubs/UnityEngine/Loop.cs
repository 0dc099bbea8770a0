// The plain stand-in for the Unity engine: the frame loop and scene loading (Engine, Application), Time, Input, Screen, Debug.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {
	public static class Engine {
		internal static List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Object> destroyQueue = new List<Object>();
		internal static readonly List<PendingInvoke> invokes = new List<PendingInvoke>();
		static readonly List<KeyValuePair<string, Action>> scenes = new List<KeyValuePair<string, Action>>();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		static int pendingLoad = -1;
		static AsyncOperation pendingAsync;
		static long invokeCounter;
		static List<Drawn> screen = new List<Drawn>();

		internal class PendingInvoke { public MonoBehaviour target; public string method; public double due; public long order; }

		public static void AddScene(string name, Action build) { scenes.Add(new KeyValuePair<string, Action>(name, build)); }

		public static void Reset() {
			DropScene();
			scenes.Clear(); destroyQueue.Clear();
			pendingLoad = -1; pendingAsync = null;
			screen = new List<Drawn>();
			Input.Clear(); PlayerPrefs.DeleteAll(); Resources.Clear();
			Time.timeScale = 1f; Time.time = 0; Time.levelStart = 0; Time.realtime = 0;
			Random.seed = 0;
			AudioListener.volume = 1f;
			Application.loadedLevel = -1; Application.loadedLevelName = "";
		}

		public static void Frames(int n) { for (int i = 0; i < n; i++) Frame(); }

		public static void Frame() {
			Input.NextFrame();
			var snapshot = objects.ToArray();
			// Start for everything not started yet, before any Update.
			foreach (var g in snapshot) {
				if (g.destroyed || !g.activeInHierarchy) continue;
				foreach (var c in g.components.ToArray()) {
					if (c.started || c.destroyed || c is Behaviour b && !b.enabled || !g.activeInHierarchy) continue;
					c.started = true;
					if (c is MonoBehaviour m) Send(m, "Start"); else c.EngineStart();
				}
			}
			// Each frame runs FixedUpdate and one physics step exactly once, and skips both while
			// timeScale is 0. Unity instead runs FixedUpdate zero or more times a frame, depending
			// on how much time has passed.
			if (Time.timeScale > 0f) {
				Broadcast(snapshot, "FixedUpdate");
				Physics.Step();
			}
			Broadcast(snapshot, "Update");
			RunInvokes();
			GUI.Begin();
			foreach (var m in Behaviours(objects.ToArray())) {
				if (Method(m.GetType(), "OnGUI") == null) continue;
				GUI.ResetState();
				Send(m, "OnGUI");
			}
			screen = GUI.End();
			EndOfFrame();
		}

		public static void Tap(float x, float y) { Input.taps.Add(new Vector2(x, y)); }
		public static void Tilt(float x) { Input.tilt = x; }
		public static void Key(KeyCode key) { Input.pendingKeys.Add(key); }
		public static void Contact(GameObject a, GameObject b) { Physics.contacts.Add((a, b)); }

		public static GameObject Prefab(GameObject go) {
			go.prefab = true;
			objects.Remove(go);
			foreach (var c in go.transform.children) Prefab(c.gameObject);
			return go;
		}

		public static List<Drawn> Screen { get { return screen; } }
		public static List<GameObject> Objects { get { return objects; } }

		// --- messages ---
		static IEnumerable<MonoBehaviour> Behaviours(GameObject[] snapshot) {
			foreach (var g in snapshot) {
				if (g.destroyed || !g.activeInHierarchy) continue;
				foreach (var c in g.components.ToArray())
					if (c is MonoBehaviour m && m.enabled && m.started && !m.destroyed && g.activeInHierarchy) yield return m;
			}
		}
		static void Broadcast(GameObject[] snapshot, string message) {
			foreach (var m in Behaviours(snapshot)) Send(m, message);
		}

		internal static MethodInfo Method(Type t, string name) {
			if (methods.TryGetValue((t, name), out var mi)) return mi;
			for (var x = t; mi == null && x != null && x != typeof(MonoBehaviour); x = x.BaseType)
				foreach (var m in x.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (m.Name == name && m.GetParameters().Length <= 1 && (mi == null || m.GetParameters().Length == 0)) mi = m;
			return methods[(t, name)] = mi;
		}

		// Calls a message by name, as Unity does; an exception is logged and the frame goes on.
		internal static void Send(MonoBehaviour m, string message, object arg = null) {
			var mi = Method(m.GetType(), message);
			if (mi == null) return;
			try { mi.Invoke(m, mi.GetParameters().Length == 0 ? null : new[] { arg }); }
			catch (TargetInvocationException e) {
				// Logged as Unity does, with the game's own stack frames.
				var x = e.InnerException;
				var trace = (x.StackTrace ?? "").Split('\n');
				int n = Array.FindIndex(trace, l => l.Contains("System.Reflection") || l.Contains("InvokeStub_"));
				Console.Error.WriteLine(x.GetType().Name + ": " + x.Message + " (in " + m.GetType().Name + "." + message + ")\n"
					+ string.Join("\n", trace, 0, n < 0 ? trace.Length : n).TrimEnd());
			}
		}
		internal static void SendToObject(GameObject g, string message, object arg) {
			if (g.destroyed || !g.activeInHierarchy) return;
			foreach (var c in g.components.ToArray())
				if (c is MonoBehaviour m && m.enabled && !m.destroyed) Send(m, message, arg);
		}

		// --- Invoke ---
		internal static void AddInvoke(MonoBehaviour m, string name, float delay) {
			invokes.Add(new PendingInvoke { target = m, method = name, due = Time.time + delay, order = invokeCounter++ });
		}
		static void RunInvokes() {
			var due = invokes.FindAll(i => i.due <= Time.time + 1e-6);
			due.Sort((a, b) => a.due != b.due ? a.due.CompareTo(b.due) : a.order.CompareTo(b.order));
			foreach (var i in due) {
				if (!invokes.Remove(i)) continue;
				var m = i.target;
				if (!m.destroyed && m.enabled && m.gameObject.activeInHierarchy) Send(m, i.method);
			}
		}

		// --- end of frame: Destroy, time, scene loading ---
		static void EndOfFrame() {
			foreach (var o in destroyQueue.ToArray()) Kill(o);
			destroyQueue.Clear();
			Time.time += Time.deltaTime;
			Time.realtime += 0.02;
			if (pendingAsync != null && pendingLoad < 0) {
				if (pendingAsync.progress >= 0.9f) { pendingAsync.progress = 1f; pendingAsync.isDone = true; pendingLoad = pendingAsync.level; }
				else pendingAsync.progress = Math.Min(0.9f, pendingAsync.progress + 0.3f);
			}
			if (pendingLoad >= 0) {
				int level = pendingLoad;
				pendingLoad = -1; pendingAsync = null;
				DropScene();
				Application.loadedLevel = level;
				Application.loadedLevelName = scenes[level].Key;
				Time.levelStart = Time.time;
				scenes[level].Value();
			}
		}
		// Every object of the loaded scene goes (static fields keep theirs, which then compare == null).
		static void DropScene() {
			foreach (var g in objects) { g.destroyed = true; foreach (var c in g.components) c.destroyed = true; }
			objects = new List<GameObject>();
			invokes.Clear();
			Physics.Clear();
		}
		static void Kill(Object o) {
			if (o.destroyed) return;
			if (o is GameObject g) {
				foreach (var c in g.transform.children.ToArray()) Kill(c.gameObject);
				foreach (var c in g.components) c.destroyed = true;
				g.destroyed = true;
				objects.Remove(g);
				var p = g.transform.parentField;
				if (!(p is null)) p.children.Remove(g.transform);
				invokes.RemoveAll(i => ReferenceEquals(i.target.gameObject, g));
			} else if (o is Component c) {
				c.destroyed = true;
				c.gameObject.components.Remove(c);
				invokes.RemoveAll(i => ReferenceEquals(i.target, c));
			} else o.destroyed = true;
		}

		internal static int SceneIndex(string name) { return scenes.FindIndex(s => s.Key == name); }
		internal static void RequestLoad(int level) { if (Known(level)) pendingLoad = level; }
		internal static AsyncOperation RequestAsync(int level) {
			var op = new AsyncOperation { level = level };
			if (Known(level)) pendingAsync = op;
			return op;
		}
		static bool Known(int level) {
			if (level >= 0 && level < scenes.Count) return true;
			Console.Error.WriteLine("Level " + level + " couldn't be loaded because it has not been added to the scenes.");
			return false;
		}
	}

	public class AsyncOperation {
		internal int level;
		public float progress { get; internal set; }
		public bool isDone { get; internal set; }
	}

	public static class Application {
		public static int loadedLevel { get; internal set; } = -1;
		public static string loadedLevelName { get; internal set; } = "";
		/// <summary>
		/// This is always false here. Unity returns true when the game runs inside the editor.
		/// </summary>
		public static bool isEditor { get { return false; } }
		public static void LoadLevel(string name) { LoadLevel(Engine.SceneIndex(name)); }
		public static void LoadLevel(int index) { Engine.RequestLoad(index); }
		public static AsyncOperation LoadLevelAsync(string name) { return Engine.RequestAsync(Engine.SceneIndex(name)); }
	}

	public static class Time {
		internal static double time, levelStart, realtime;
		public static float timeScale = 1f;
		/// <summary>
		/// Every frame lasts a fixed 0.02 s scaled by timeScale, so timing is the same from run to
		/// run. Unity's deltaTime is the measured length of the last frame.
		/// </summary>
		public static float deltaTime { get { return 0.02f * timeScale; } }
		public static float smoothDeltaTime { get { return deltaTime; } }
		public static float timeSinceLevelLoad { get { return (float)(time - levelStart); } }
		public static float realtimeSinceStartup { get { return (float)realtime; } }
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }
	public enum KeyCode { None = 0, Escape = 27 }

	public struct Touch {
		public Vector2 position;
		public TouchPhase phase;
	}

	public static class Input {
		internal static readonly List<Vector2> taps = new List<Vector2>();
		internal static readonly List<KeyCode> pendingKeys = new List<KeyCode>();
		static readonly List<KeyCode> keysDown = new List<KeyCode>();
		static readonly List<Touch> current = new List<Touch>();
		internal static float tilt;

		// Touches go Began, then Ended the frame after, then away; a new tap is also this frame's GUI click.
		internal static void NextFrame() {
			current.RemoveAll(t => t.phase == TouchPhase.Ended);
			for (int i = 0; i < current.Count; i++) current[i] = new Touch { position = current[i].position, phase = TouchPhase.Ended };
			GUI.click = null;
			foreach (var p in taps) {
				current.Add(new Touch { position = new Vector2(p.x, Screen.height - p.y), phase = TouchPhase.Began });
				if (GUI.click == null) GUI.click = p;
			}
			taps.Clear();
			keysDown.Clear(); keysDown.AddRange(pendingKeys); pendingKeys.Clear();
		}
		internal static void Clear() { taps.Clear(); pendingKeys.Clear(); keysDown.Clear(); current.Clear(); tilt = 0; GUI.click = null; }

		public static Touch[] touches { get { return current.ToArray(); } }
		public static int touchCount { get { return current.Count; } }
		public static Touch GetTouch(int index) { return current[index]; }
		public static Vector3 acceleration { get { return new Vector3(tilt, 0, 0); } }
		public static float GetAxis(string axisName) { return axisName == "Horizontal" ? tilt : 0f; }
		public static bool GetKeyDown(KeyCode key) { return keysDown.Contains(key); }
	}

	public static class Screen {
		/// <summary>
		/// The screen here is a fixed, writable 1280 by 720. Unity reports the real display size
		/// and does not let scripts set it.
		/// </summary>
		public static int width = 1280, height = 720;
		public static int sleepTimeout;
	}

	public static class SleepTimeout {
		public const int NeverSleep = -1;
	}

	public static class Handheld {
		/// <summary>
		/// This does nothing here. On a phone, Unity hides the platform's loading spinner.
		/// </summary>
		public static void StopActivityIndicator() { }
	}

	public static class Debug {
		public static void Log(object message) { Console.Out.WriteLine(message == null ? "Null" : message.ToString()); }
		/// <summary>
		/// Nothing is drawn here. Unity draws the ray as a line in the Scene view.
		/// </summary>
		public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
	}
}
