// The four race scenes: endlessMode / heavybikeGame (endless and time attack) and sceneNewEnv /
// heavyBikeEnvoirment (knockout), each twin pair from one builder. The road runs along +z with x
// from 0.3 to 5.5; the player starts in its middle.
using UnityEngine;
using static Scenes;

public static class Race {
	static readonly Vector3 Start = new Vector3(2.9f, 0, 0);
	const string LightRider = "Fatguy-on-harley_animated-FBX 1";

	// --- 3. endlessMode (light) and 4. heavybikeGame (heavy) ---
	public static void Endless(bool heavy) {
		var graphics = Hud();
		var gfx = Art(graphics.AddComponent<endlessmodeGraphics>());
		gfx.staminaBar = Tex("stamina (14)");
		graphics.AddComponent<gamePlayAds>();

		var rider = Player(heavy, heavy ? "Player" : LightRider, 2);
		var left = Target("leftTarget", new Vector3(-1.5f, 0, 0.25f), rider);
		var right = Target("rightTarget", new Vector3(7f, 0, 0.25f), rider);
		var popup = Prefab(Obj("scorePopup"));
		popup.AddComponent<TextMesh>();

		endlessTallguyControl ctl = heavy ? rider.AddComponent<endlessTallguyControl>() : rider.AddComponent<endlessmodeControl>();
		for (int i = 1; i <= 16; i++) Set(ctl, "stamina" + i, Tex("stamina (" + i + ")"));
		ctl.player = rider.transform;
		ctl.nitroLeft = rider.transform.FindChild("leftNitroParticle");
		ctl.nitroRight = rider.transform.FindChild("rightNitroParticle");
		ctl.leftTarget = left; ctl.rightTarget = right;
		ctl.shadow = rider.transform.FindChild("playerShadow");
		ctl.scorePopup = popup.transform;
		ctl.raycastpunch = ctl.raycastkick = rider.transform.FindChild("attackLimb");
		var ragdoll = Obj("ragdoll", null, Start);
		Skin(ragdoll.transform, "biker-v3", "biker_t01");
		var pelvis = Obj("Bip01 Pelvis", ragdoll.transform, Start + Vector3.up);
		pelvis.AddComponent<Rigidbody>();
		ragdoll.SetActive(false);
		ctl.ragdoll = ragdoll.transform;
		ctl.ragdoll_rigid = pelvis.transform;
		var engine = Obj("raceSound").AddComponent<AudioSource>();
		engine.clip = Sound("engine"); engine.loop = true;
		ctl.raceSound = engine.gameObject;
		Art(ctl);

		var track = rider.AddComponent<trackEndless>();
		track.player = rider.transform;
		track.scorePopup = popup.transform;
		// Track[4] is the first piece; trackEndless moves the pieces ahead as the finish line is passed.
		for (int i = 0; i < 4; i++) track.Track[i] = Obj("track" + i, null, new Vector3(3.2f, 0, -3000 - 1100 * i));
		track.Track[4] = track.FirstTrack = Obj("firstTrack", null, new Vector3(3.2f, 0, 35.25512f));
		// A thin trigger across the road: the rider leaves it before trackEndless's own -1.5 check.
		var finish = Prefab(Obj("TimeFinishLine"));
		finish.AddComponent<Renderer>().material = new Material { name = "finishLine", mainTexture = Tex("finishLine") };
		Box(finish, Vector3.zero, new Vector3(8, 10, 0.6f)).isTrigger = true;
		track.TimeFinishLine = finish;
		Art(track);

		Drive(heavy, rider);

		// Six rivals: Fatguy riders on the left (x below -1), Tallguys riders right of the road.
		var rivals = rider.AddComponent<opponentMovement>();
		rivals.player = rider.transform;
		rivals.leftTarget = left; rivals.rightTarget = right;
		rivals.firstleftTarget = Obj("firstleftTarget", left, left.position + new Vector3(0, 0, 40)).transform;
		rivals.firstrightTarget = Obj("firstrightTarget", right, right.position + new Vector3(0, 0, 40)).transform;
		rivals.playerTarget = Obj("playerTarget", left, Start + new Vector3(0, 0, 3)).transform;
		float[] z = { -160, -6, -80 };
		for (int i = 0; i < 3; i++) {
			rivals.leftBike[i] = EndlessRival(true, i + 1, new Vector3(-1.5f, 0, z[i]), rider, left, right, popup);
			rivals.rightBike[i] = EndlessRival(false, i + 1, new Vector3(7f, 0, z[i]), rider, left, right, popup);
		}
		Art(rivals);

		Surroundings(rider);
		Obj("scenery", null, new Vector3(12, 0, 300)).AddComponent<tracktranslate>();
	}

	static Transform EndlessRival(bool fat, int n, Vector3 at, GameObject player, Transform left, Transform right, GameObject popup) {
		var root = Obj(fat ? "opponentFatguy" : "opponentTallguys", null, at);
		// endlessTranslate moves its root along local left: turned so that is world +z.
		if (!fat) root.transform.eulerAngles = new Vector3(0, 90, 0);
		root.AddComponent<Rigidbody>();
		var bike = Skin(root.transform, "bike", "bike_t01").transform;
		var r = RivalRider((fat ? "Fatguy" : "Tallguys") + n, root.transform);
		Opponentendless o = fat ? r.AddComponent<controls>() : r.AddComponent<Opponentendless>();
		o.player = player.transform;
		o.opponent = o.raycastpunch = r.transform;
		o.wheelFL = o.wheelRL = bike;
		Art(o);
		var hit = r.AddComponent<attackedByOthers>();
		hit.new13 = Tex("New-13"); hit.new9 = Tex("New-9"); hit.new1 = Tex("New-1"); hit.new0 = Tex("0");
		hit.healthBar = r.transform.FindChild("healthBar");
		hit.shadow = r.transform.FindChild("shadow");
		hit.leftTarget = left; hit.rightTarget = right;
		hit.itself = r.transform; hit.Player = player.transform;
		Art(hit);
		if (fat) {
			var move = root.AddComponent<fatguytranslate>();
			move.childplayer = r.transform; move.itself = root.transform; move.player = player.transform;
		} else {
			var move = root.AddComponent<endlessTranslate>();
			move.childplayer = r.transform; move.itself = root.transform; move.player = player.transform;
		}
		var score = r.AddComponent<scoreOnAttack>();
		score.scorePopup = popup.transform; score.player = player.transform;
		return root.transform;
	}

	// --- 5. sceneNewEnv (light) and 6. heavyBikeEnvoirment (heavy): knockout, level from "KnockOutLevel" ---
	public static void Knockout(bool heavy) {
		var graphics = Hud();
		if (heavy) Art(graphics.AddComponent<graphicsStyle>());
		else Art(graphics.AddComponent<styleGui>());

		var rider = Player(heavy, heavy ? "Player" : LightRider, 6);
		if (heavy) Art(rider.AddComponent<tallguyControls>());
		else Art(rider.AddComponent<PlayerControl>());
		Drive(heavy, rider);
		// Five rivals on a grid: 1 and 2 beside the player and a little ahead, 3 and 4 ahead, 5 behind.
		// Each level from 2 on drops the highest numbered one (ObjectController): level 5 races opponent1.
		// Common counts places before the rivals move in a frame, so the ones beside start more than a
		// frame's ride (up to 2) ahead, within reach of their 2-unit rays on the player's deep box.
		Vector3[] grid = { new Vector3(4.6f, 0, 2.45f), new Vector3(1.2f, 0, 2.2f), new Vector3(1.2f, 0, 10), new Vector3(4.6f, 0, 20), new Vector3(1.2f, 0, -10) };
		var roots = new GameObject[5];
		var riders = new GameObject[5];
		for (int i = 0; i < 5; i++) {
			roots[i] = Obj("opponent" + (i + 1), null, grid[i]);
			if (heavy) roots[i].transform.eulerAngles = new Vector3(0, 90, 0);
			roots[i].AddComponent<Rigidbody>();
			Skin(roots[i].transform, "bike", "bike_t01");
			riders[i] = RivalRider("rival" + (i + 1), roots[i].transform);
			Obj("label", riders[i].transform, grid[i] + new Vector3(0, 3, 0)).AddComponent<TextMesh>();
		}

		var left = Target("leftTarget", new Vector3(-1.5f, 0, 0.25f), rider);
		var right = Target("rightTarget", new Vector3(7f, 0, 0.25f), rider);

		// The lap markers and the track pieces that tracks / trackInstantiation lay for the level.
		var finalLap = Obj("finalLap").transform;
		var lapComplete = Obj("lapComplete").transform;
		var snow = Obj("snowEnterance").transform;
		var pieces = new GameObject[5];
		for (int i = 0; i < 5; i++) pieces[i] = Prefab(Obj("trackPiece" + i));
		var layout = Obj("trackLayout");
		if (heavy) {
			var t = layout.AddComponent<trackInstantiation>();
			for (int i = 0; i < 4; i++) t.Track[i] = pieces[i];
			t.finalLap = finalLap; t.lapComplete = lapComplete; t.snowEnterance = snow;
		} else {
			var t = layout.AddComponent<tracks>();
			t.Track = pieces;
			t.finalLap = finalLap; t.lapComplete = lapComplete; t.snowEnterance = snow;
		}

		var common = rider.AddComponent<Common>();
		common.playerBike = rider;
		var objects = Obj("ObjectController").AddComponent<ObjectController>();
		for (int i = 0; i < 5; i++) {
			Set(common, "bike" + (i + 1), roots[i]);
			Set(objects, "bike" + (i + 1), roots[i].transform);
			var r = riders[i].transform;
			opponentControl o = heavy ? riders[i].AddComponent<opponentControl>() : riders[i].AddComponent<opponentControls>();
			o.player = rider.transform;
			Art(o);
			Component hit = heavy ? riders[i].AddComponent<attacked>() : riders[i].AddComponent<attackedScript>();
			Set(hit, "healthBar", r.FindChild("healthBar"));
			Set(hit, "shadow", r.FindChild("shadow"));
			Set(hit, "leftTarget", left); Set(hit, "rightTarget", right);
			Set(hit, "itself", r); Set(hit, "Player", rider.transform);
			Art(hit);
			// positioningText / positionss: this rider's place among the other four and the player.
			Component place = heavy ? riders[i].AddComponent<positioningText>() : riders[i].AddComponent<positionss>();
			Set(place, "positionNo", r.FindChild("label").GetComponent<TextMesh>());
			Set(place, "itself", r);
			Set(place, "playerBike", rider.transform);
			for (int j = 0, k = 1; j < 5; j++) if (j != i) Set(place, "bike" + k++, riders[j].transform);
			if (heavy) {
				var move = roots[i].AddComponent<opponentTranslate>();
				move.childplayer = r; move.player = rider.transform;
			}
		}

		Surroundings(rider);
	}

	// --- shared parts ---
	static GameObject Hud() {
		var graphics = Obj("graphics");
		var music = graphics.AddComponent<AudioSource>();
		music.clip = Sound("music"); music.loop = true;
		return graphics;
	}

	// The player: a root and, as its first child, the rider. A heavy root (moved by translate along its
	// local left) is turned so that local left is world +z and local y runs along world x; the rider
	// faces back along z, as turn's edge checks on the light bike expect.
	static GameObject Player(bool heavy, string name, float depth) {
		var root = Obj("playerBike", null, Start);
		if (heavy) root.transform.eulerAngles = new Vector3(270, 90, 0);
		var r = Obj(name, root.transform, Start);
		r.transform.rotation = Quaternion.Euler(0, 180, 0);
		r.tag = "Player";
		r.layer = 9;
		// Deep: 2 in the endless scenes, where the rider must leave the finish trigger before trackEndless's
		// own check fires; 6 in the knockout, where the rivals beside ride a little ahead.
		Box(r, new Vector3(0, 1, 0), new Vector3(1, 2, depth));
		r.AddComponent<Rigidbody>();
		r.AddComponent<AudioSource>().playOnAwake = false;
		r.AddComponent<Animation>().AddClip(Clip("idle"), "idle");
		Skin(r.transform, "biker-v3", "biker_t01");
		Skin(r.transform, "bike_crb", "bike_t01");
		Obj("leftNitroParticle", r.transform, Start + new Vector3(-0.3f, 0.5f, -1)).SetActive(false);
		Obj("rightNitroParticle", r.transform, Start + new Vector3(0.3f, 0.5f, -1)).SetActive(false);
		Obj("wheelFL", r.transform, Start + new Vector3(0, 0.4f, 0.8f));
		Obj("wheelRL", r.transform, Start + new Vector3(0, 0.4f, -0.8f));
		Obj("playerShadow", r.transform).SetActive(false);
		// Where the player's punch or kick lands, beside the rider; the host's hit command sends its contact.
		var limb = Obj("attackLimb", r.transform, Start + new Vector3(-0.8f, 1, 0));
		limb.tag = "PlayerAttack";
		Box(limb, Vector3.zero, new Vector3(0.3f, 0.3f, 0.3f));
		return r;
	}

	// Heavy: translate moves and steers the turned root. Light: playerTranslate moves the root, turn steers the rider.
	static void Drive(bool heavy, GameObject rider) {
		var root = rider.transform.parent;
		if (heavy) {
			var t = root.gameObject.AddComponent<translate>();
			t.player = root;
			t.childplayer = rider.transform;
			t.wheelFL = rider.transform.FindChild("wheelFL");
			t.wheelRL = rider.transform.FindChild("wheelRL");
		} else {
			var move = root.gameObject.AddComponent<playerTranslate>();
			move.player = root;
			move.childplayer = rider.transform;
			rider.AddComponent<turn>().player = rider.transform;
		}
	}

	static Transform Target(string name, Vector3 at, GameObject player) {
		var go = Obj(name, null, at);
		var t = go.AddComponent<targetMove>();
		t.player = player.transform;
		t.itself = go.transform;
		return go.transform;
	}

	// A rival rider: tagged "Opponent", on the root as its second child (the bike is the first).
	static GameObject RivalRider(string name, Transform root) {
		var r = Obj(name, root);
		r.tag = "Opponent";
		Box(r, new Vector3(0, 1, 0), new Vector3(1, 2, 2));
		r.AddComponent<Rigidbody>();
		r.AddComponent<AudioSource>().playOnAwake = false;
		var anim = r.AddComponent<Animation>();
		foreach (var clip in new[] { "idle", "race", "punch", "attack", "survive", "unstable" }) anim.AddClip(Clip(clip), clip);
		Skin(r.transform, "healthBar", "New-13");
		Obj("shadow", r.transform).SetActive(false);
		return r;
	}

	// Camera, race-start arrow, health bar, traffic.
	static void Surroundings(GameObject rider) {
		var camera = Obj("Main Camera", null, Start + new Vector3(0, 3, -5));
		var cam = camera.AddComponent<Camera>();
		var follow = camera.AddComponent<MotorCamera>();
		follow.target = follow.player = rider.transform;

		Art(Obj("handleArrow").AddComponent<handleArrow>());

		var bar = Obj("playerHealthBar");
		bar.AddComponent<GUITexture>();
		var health = bar.AddComponent<playerHealthBar>();
		health.target = rider.transform;
		for (int i = 0; i < 4; i++) health.healthbar[i] = Tex("healthbar" + i);

		// Hurdles come 400 ahead in the lanes; the middle of the road (x 2.4 .. 3.4) stays clear.
		var traffic = Obj("TrafficManager").AddComponent<TrafficManager>();
		traffic.mainCamera = cam;
		traffic.Player = rider.transform;
		traffic.xAxisLanes = new[] { 0.8f, 1.4f, 4.4f, 5.0f };
		string[] names = { "Car_red", "barrel_a", "roadblock_a", "Car_blue", "roadblock_b", "Car_taxi", "barrel_b", "roadblock_c", "Car_van" };
		traffic.bike = new GameObject[names.Length];
		for (int i = 0; i < names.Length; i++) {
			var h = Obj(names[i]);
			h.tag = "hurdle";
			Box(h, Vector3.zero, new Vector3(1.6f, 2, 3));
			traffic.bike[i] = Prefab(h);
		}
	}
}
