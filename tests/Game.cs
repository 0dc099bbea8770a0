// Drives the host's scenes through the engine stand-in as a player would, and reads what the
// screen shows. The engine is static, so the tests run one at a time.
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class Game {
	// A fresh game on a scene, with the bike chosen on bikeSelection (a static that outlives scenes).
	public static void Start(string scene, int bike = 1, int cash = 0, string mode = null, int level = 0) {
		Engine.Reset();
		Scenes.Register();
		Scenes.ChooseBike(scene, bike);
		bikeSelection.backToMode = false;
		PlayerPrefs.SetInt("cash", cash);
		if (mode != null) PlayerPrefs.SetInt(mode, level);
		Load(scene);
	}

	// The load takes effect at the end of a frame; the next frame is the scene's first.
	public static void Load(string scene) { Application.LoadLevel(scene); Engine.Frames(2); }
	public static void Frames(int n) { Engine.Frames(n); }
	public static void Tap(float x, float y, int frames = 1) { Engine.Tap(x, y); Engine.Frames(frames); }

	// A race scene: the first touch starts the race.
	public static void Race(string scene, int bike = 1, int cash = 0, string mode = null, int level = 0) {
		Start(scene, bike, cash, mode, level);
		Tap(640, 300);
	}

	public static string Scene { get { return Application.loadedLevelName; } }

	// What the last frame drew: texture names, label texts, button styles.
	public static bool Shows(string textOrStyle) {
		return Engine.Screen.Any(d => d.Kind != "group" && (d.Kind == "button" ? d.Style : d.Text) == textOrStyle);
	}
	public static string[] Labels() { return Engine.Screen.Where(d => d.Kind == "label").Select(d => d.Text).ToArray(); }
	public static Drawn Drawn(string texture) { return Engine.Screen.First(d => d.Kind == "texture" && d.Text == texture); }

	public static GameObject Obj(string name) { return GameObject.Find(name); }
	public static T Get<T>(string name) where T : Component { return Obj(name).GetComponent<T>(); }
	public static Vector3 At(string name) { return Obj(name).transform.position; }
	public static string Skin(string obj, string child) { return Obj(obj).transform.FindChild(child).renderer.material.mainTexture.name; }
	// The place label over a knockout rival.
	public static string Place(string rival) { return Obj(rival).transform.FindChild("label").GetComponent<TextMesh>().text; }
	public static void Hit(string a, string b) { Engine.Contact(Obj(a), Obj(b)); }

	// The rival rider striking at the player (one strikes when the player rides beside it), waited for.
	public static GameObject Striker() {
		GameObject rival = null;
		Until(() => (rival = Engine.Objects.FirstOrDefault(g => g.activeInHierarchy
			&& (g.GetComponent<Opponentendless>()?.isAttacking == true || g.GetComponent<opponentControl>()?.isAttacking == true))) != null, 600);
		return rival;
	}

	// Runs frames until the condition holds (at most max); true if it did.
	public static bool Until(System.Func<bool> done, int max) {
		for (int i = 0; i < max && !done(); i++) Engine.Frame();
		return done();
	}
}
