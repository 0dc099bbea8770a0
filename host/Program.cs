// Stands in for what the Unity engine and the phone do around the game's scripts: the engine's
// scene loading (Scenes builds each scene in code), the device's input (taps, tilt, keys, and the
// contacts of punches and kicks, typed one command a line on standard input) and the screen (what
// the last frame drew, printed on request). Lines the game prints appear as they happen.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;

static class Program {
	static object loaded;

	static void Main(string[] args) {
		CultureInfo.DefaultThreadCurrentCulture = CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		Scenes.Register();
		string first = args.Length > 0 ? args[0] : "bikeSelection";
		// On a device every race is reached through bikeSelection: pick a bike of the scene's class
		// there, and start the knockout at level 1.
		Scenes.ChooseBike(first, first == "heavybikeGame" || first == "heavyBikeEnvoirment" ? 2 : 1);
		if (first == "sceneNewEnv" || first == "heavyBikeEnvoirment") PlayerPrefs.SetInt("KnockOutLevel", 1);
		Run("load " + first);
		for (string line; (line = Console.ReadLine()) != null; ) {
			if (Console.IsInputRedirected && line.Trim() != "") Console.WriteLine("> " + line);
			if (!Run(line)) break;
		}
	}

	static bool Run(string line) {
		var words = Split(line);
		if (words.Count == 0 || words[0].StartsWith("#")) return true;
		try {
			switch (words[0]) {
				case "load": Application.LoadLevel(words[1]); Engine.Frame(); break;
				case "frames": Engine.Frames(words.Count > 1 ? int.Parse(words[1]) : 1); break;
				case "tap": Engine.Tap(float.Parse(words[1]), float.Parse(words[2])); break;
				case "tilt": Engine.Tilt(float.Parse(words[1])); break;
				case "key": Engine.Key((KeyCode)Enum.Parse(typeof(KeyCode), words[1], true)); break;
				case "hit": Engine.Contact(Find(words[1]), Find(words[2])); break;
				case "pref": Pref(words); break;
				case "seed": UnityEngine.Random.seed = int.Parse(words[1]); break;
				case "screen": Screen(); break;
				case "view": if (words.Count > 1) View(Find(words[1])); else View(); break;
				case "quit": return false;
				default: Console.WriteLine("unknown command: " + words[0]); break;
			}
		} catch (Exception e) when (e is ArgumentException || e is FormatException || e is OverflowException) {
			Console.WriteLine("? " + e.Message);
		}
		// A load replaces the engine's list of scene objects: say which scene is now on screen.
		if (Engine.Objects != loaded) { loaded = Engine.Objects; Console.WriteLine("scene " + Application.loadedLevelName); }
		return true;
	}

	// Words split at spaces; double quotes keep a name with spaces together.
	static List<string> Split(string line) {
		var words = new List<string>();
		var word = new StringBuilder();
		bool quoted = false, any = false;
		foreach (char ch in line) {
			if (ch == '"') { quoted = !quoted; any = true; }
			else if (char.IsWhiteSpace(ch) && !quoted) {
				if (any) words.Add(word.ToString());
				word.Clear(); any = false;
			}
			else { word.Append(ch); any = true; }
		}
		if (any) words.Add(word.ToString());
		return words;
	}

	static GameObject Find(string name) {
		GameObject inactive = null;
		foreach (var g in Engine.Objects)
			if (g.name == name) {
				if (g.activeInHierarchy) return g;
				if (inactive == null) inactive = g;
			}
		if (inactive == null) throw new ArgumentException("no object named " + name);
		return inactive;
	}

	static void Pref(List<string> words) {
		string key = words[1];
		if (words.Count > 2) {
			if (int.TryParse(words[2], out int n)) PlayerPrefs.SetInt(key, n);
			else PlayerPrefs.SetString(key, words[2]);
		}
		string s = PlayerPrefs.GetString(key);
		int i = PlayerPrefs.GetInt(key);
		// 0 / "" is an int 0, an empty string or no entry: the game reads them alike.
		Console.WriteLine("pref " + key + " = " + (s != "" ? "\"" + s + "\"" : i != 0 ? i.ToString() : "0 / \"\""));
	}

	static void Screen() {
		foreach (var d in Engine.Screen) {
			var r = d.Rect;
			Console.WriteLine(d.Kind + " (" + r.x.ToString("0") + ", " + r.y.ToString("0") + ", " + r.width.ToString("0") + ", " + r.height.ToString("0") + ") \""
				+ d.Text + "\"" + (d.Style != "" ? " " + d.Style : "") + (d.Enabled ? "" : " disabled"));
		}
	}

	// Every active object of the scene, children under their parents, with its world position.
	static void View() {
		Console.WriteLine("scene " + Application.loadedLevelName + ", " + Time.timeSinceLevelLoad.ToString("0.00") + " s since load, time scale " + Time.timeScale);
		foreach (var g in Engine.Objects.ToArray())
			if (g.transform.parent == null) View(g.transform, "");
	}
	static void View(Transform t, string indent) {
		if (!t.gameObject.activeSelf) return;
		Console.WriteLine(indent + t.name + " " + V(t.position));
		for (int i = 0; i < t.childCount; i++) View(t.GetChild(i), indent + "  ");
	}

	static readonly Assembly Game = typeof(bikeSelection).Assembly;
	static readonly Type[] Kinds = typeof(Component).Assembly.GetTypes().Concat(Game.GetTypes())
		.Where(t => typeof(Component).IsAssignableFrom(t) && !t.IsAbstract && t != typeof(Transform)).ToArray();

	// One object: where it is, what it plays, and the fields of its components (statics too).
	static void View(GameObject g) {
		var t = g.transform;
		Console.WriteLine(g.name + (g.activeInHierarchy ? "" : " (inactive)") + "  tag " + g.tag + "  layer " + g.layer
			+ (t.parent == null ? "" : "  parent " + t.parent.name));
		Console.WriteLine("  position " + V(t.position) + "  rotation " + V(t.eulerAngles) + "  scale " + V(t.localScale));
		for (int i = 0; i < t.childCount; i++) {
			var c = t.GetChild(i);
			var skin = c.GetComponent<Renderer>();
			var text = c.GetComponent<TextMesh>();
			Console.WriteLine("  child " + c.name + (c.gameObject.activeSelf ? "" : " (inactive)") + " " + V(c.position) + "  rotation " + V(c.eulerAngles)
				+ (skin != null ? "  " + Show(skin.material) : "") + (text != null ? "  text " + Show(text.text) : ""));
		}
		if (g.GetComponent<Animation>() != null) Console.WriteLine("  playing clip: " + g.GetComponent<Animation>().playing);
		if (g.GetComponent<AudioSource>() != null) Console.WriteLine("  sounds played: " + string.Join(", ", g.GetComponent<AudioSource>().played));
		foreach (var kind in Kinds) {
			var c = g.GetComponent(kind);
			if (c == null || c.GetType() != kind) continue;
			Console.WriteLine("  [" + kind.Name + "]");
			if (kind.Assembly != Game) {
				foreach (var f in kind.GetFields(BindingFlags.Public | BindingFlags.Instance))
					Console.WriteLine("    " + f.Name + " = " + Show(f.GetValue(c)));
				continue;
			}
			for (var k = kind; k != null && k.Assembly == Game; k = k.BaseType)
				foreach (var f in k.GetFields(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static | BindingFlags.DeclaredOnly))
					if (!f.Name.Contains("<") && !f.IsLiteral)
						Console.WriteLine("    " + (f.IsStatic ? "static " : "") + f.Name + " = " + Show(f.GetValue(f.IsStatic ? null : c)));
		}
	}

	static string V(Vector3 v) { return "(" + N(v.x) + ", " + N(v.y) + ", " + N(v.z) + ")"; }
	static string N(float f) { return (Math.Abs(f) < 0.005f ? 0f : f).ToString("0.00"); }

	static string Show(object v) {
		switch (v) {
			case null: return "null";
			case string s: return "\"" + s + "\"";
			case Material m: return m.mainTexture ? "material showing " + m.mainTexture.name : "material";
			case UnityEngine.Object o: return o ? o.name : "null";
			case GUIStyle st: return "style " + st.name;
			case float f: return f.ToString("0.###");
			case Vector3 p: return V(p);
			case Quaternion q: return V(q.eulerAngles);
			case IList list: return "[" + string.Join(", ", list.Cast<object>().Select(Show)) + "]";
			default: return Convert.ToString(v, CultureInfo.InvariantCulture);
		}
	}
}
