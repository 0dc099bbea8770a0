// The game's six scenes, built in code as the engine would load them from the scene files, which are
// not part of the source. Art and sound are blank placeholders named as the code expects.
using System.Reflection;
using UnityEngine;

public static class Scenes {
	// Build order: Application.loadedLevel is the index.
	public static void Register() {
		Engine.AddScene("mainMenu3", MainMenu);
		Engine.AddScene("bikeSelection", BikeSelection);
		Engine.AddScene("endlessMode", () => Race.Endless(false));
		Engine.AddScene("heavybikeGame", () => Race.Endless(true));
		Engine.AddScene("sceneNewEnv", () => Race.Knockout(false));
		Engine.AddScene("heavyBikeEnvoirment", () => Race.Knockout(true));
	}

	// What bikeSelection leaves behind when the player picks a bike: the bike and, before a race,
	// "show" = 1 (no tutorial) and the bike's two skins.
	public static void ChooseBike(string scene, int bike) {
		bikeSelection.bikeCount = bike;
		if (scene == "bikeSelection" || scene == "mainMenu3") return;
		PlayerPrefs.SetInt("show", 1);
		PlayerPrefs.SetString("bikerMesh", "biker_t" + bike.ToString("00"));
		PlayerPrefs.SetString("bikeMesh", "bike_t" + bike.ToString("00"));
	}

	// --- placeholders ---
	public static Texture2D Tex(string name) { return new Texture2D(64, 64) { name = name }; }
	public static AudioClip Sound(string name) { return new AudioClip { name = name }; }
	public static GUIStyle Style(string name) { return new GUIStyle { name = name }; }
	public static AnimationClip Clip(string name, float length) { return new AnimationClip { name = name, length = length }; }
	// Clip lengths in seconds; the ones the game waits on get lengths a run can see.
	public static AnimationClip Clip(string name) {
		float length = 1f;
		switch (name) {
			case "survive": length = 3f; break;
			case "death": case "race": case "stunt": case "stunt2": case "stunt3": length = 2f; break;
			case "waveHand": length = 1.5f; break;
		}
		return Clip(name, length);
	}

	// Sets every public art field still empty (textures, sounds, clips, GUI styles) to a placeholder
	// named after the field, and puts the component's clips into its object's Animation.
	public static T Art<T>(T c) where T : Component {
		var fields = c.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance);
		foreach (var f in fields) {
			object v = f.GetValue(c);
			if (f.FieldType == typeof(GUIStyle)) {
				if (v == null) f.SetValue(c, Style(f.Name));
				else if (((GUIStyle)v).name == "") ((GUIStyle)v).name = f.Name;
			}
			else if (v != null) continue;
			else if (typeof(Texture).IsAssignableFrom(f.FieldType)) f.SetValue(c, Tex(f.Name));
			else if (f.FieldType == typeof(AudioClip)) f.SetValue(c, Sound(f.Name));
			else if (f.FieldType == typeof(AnimationClip)) f.SetValue(c, Clip(f.Name));
		}
		var anim = c.GetComponent<Animation>();
		if (anim != null)
			foreach (var f in fields)
				if (f.GetValue(c) is AnimationClip clip && anim[clip.name] == null) anim.AddClip(clip, clip.name);
		return c;
	}

	// Sets a public field by name, for the numbered ones (bike1..bike10, stamina1..stamina16).
	public static void Set(Component c, string field, object value) { c.GetType().GetField(field).SetValue(c, value); }

	// --- objects ---
	// A new object at a world position, under a parent if given.
	public static GameObject Obj(string name, Transform parent, Vector3 at) {
		var go = new GameObject(name);
		go.transform.position = at;
		if (parent != null) go.transform.parent = parent;
		return go;
	}
	public static GameObject Obj(string name, Transform parent) { return Obj(name, parent, parent == null ? Vector3.zero : parent.position); }
	public static GameObject Obj(string name) { return Obj(name, null, Vector3.zero); }

	public static BoxCollider Box(GameObject go, Vector3 center, Vector3 size) {
		var b = go.AddComponent<BoxCollider>();
		b.center = center; b.size = size;
		return b;
	}

	// A child with a Renderer whose material shows the named skin.
	public static GameObject Skin(Transform parent, string name, string texture) {
		var go = Obj(name, parent);
		go.AddComponent<Renderer>().material = new Material { name = texture, mainTexture = Tex(texture) };
		return go;
	}

	// An object that Instantiate copies into the scene, out of the scene itself.
	public static GameObject Prefab(GameObject go) { return Engine.Prefab(go); }

	// --- 1. mainMenu3: the menu bikes (the menu's own script is not part of the source) ---
	static void MainMenu() {
		Obj("Main Camera", null, new Vector3(0, 2, -8)).AddComponent<Camera>();

		var skinned = Obj("menuBikeSkins", null, new Vector3(-3, 0, 0));
		skinned.AddComponent<Animation>();
		Skin(skinned.transform, "biker-v3", "biker_t02");
		Skin(skinned.transform, "bike_crb", "bike_t02");
		Art(skinned.AddComponent<bike2>()).bike2Appear = skinned.transform;

		var counting = Obj("menuBikeStunts", null, new Vector3(3, 0, 0));
		counting.AddComponent<Animation>();
		Art(counting.AddComponent<menuBike2>());

		MenuRider<run>("menuBikeRun", new Vector3(-6, 0, 4));
		MenuRider<runing>("menuBikeRuning", new Vector3(6, 0, 4));
	}

	static void MenuRider<T>(string name, Vector3 at) where T : MonoBehaviour, new() {
		var go = Obj(name, null, at);
		go.AddComponent<Animation>();
		var fl = Obj("wheelFL", go.transform, at + new Vector3(0, 0.4f, 0.8f)).transform;
		var rl = Obj("wheelRL", go.transform, at + new Vector3(0, 0.4f, -0.8f)).transform;
		var c = Art(go.AddComponent<T>());
		Set(c, "player", go.transform);
		Set(c, "wheelFL", fl);
		Set(c, "wheelRL", rl);
	}

	// --- 2. bikeSelection: ten bikes in a row along z, the camera eases to the one in view ---
	static void BikeSelection() {
		var cam = Obj("Main Camera", null, new Vector3(5.5f, 3.5f, 10));
		cam.AddComponent<Camera>();
		var music = Obj("bgMusic");
		var bg = music.AddComponent<AudioSource>();
		bg.clip = Sound("bgMusic"); bg.loop = true; bg.playOnAwake = false;

		var go = Obj("bikeSelection");
		go.AddComponent<AudioSource>().playOnAwake = false;
		var sel = go.AddComponent<bikeSelection>();
		sel.myself = cam.transform;
		sel.bgMusic = music.transform;
		for (int k = 1; k <= 10; k++) {
			// The buy ray runs from 5.5 right of and 3.5 above the bike in view toward -x.
			var bike = Obj("bike" + k, null, new Vector3(0, 0, 10 * k));
			Box(bike, new Vector3(0, 2, 0), new Vector3(2, 4, 4));
			bool light = k == 1 || k == 3 || k == 5 || k == 6 || k == 7 || k == 8;
			Skin(bike.transform, light ? "biker_fat-01" : "biker-v3", "biker_t" + k.ToString("00"));
			Skin(bike.transform, light ? "bike_body" : "bike_crb", "bike_t" + k.ToString("00"));
			Set(sel, "bike" + k, bike.transform);
		}
		Art(sel);
	}
}
