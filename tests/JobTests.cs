// One test for each part of the game, each run as a player would: taps, tilt, keys, contacts and frames.
using System.Linq;
using UnityEngine;
using Xunit;
using static Game;

public class JobTests {
	const string Light = "Fatguy-on-harley_animated-FBX 1";

	[Fact]
	public void BrowseTheBikes() {
		Start("bikeSelection");
		// Bike 1 is shown first, with no back button.
		Assert.False(Shows("backBtn"));
		var prices = new string[10];
		// Each right-arrow tap shows the next bike; the second label is its price.
		for (int k = 0; k < 10; k++) {
			if (k > 0) Tap(1150, 350, 2);
			prices[k] = Labels()[1];
		}
		Assert.Equal(new[] { "Free ", "Free ", "$ 5000", "$ 8000", "$ 13000", "$ 18000", "$ 23000", "$ 28000", "$ 33000", "$ 40000" }, prices);
		// Settled on bike 10: its texture shows, there is no next button, and the camera stands
		// between 95 and 100 in z.
		Frames(100);
		Assert.True(Shows("ac10"));
		Assert.False(Shows("nextBtn"));
		Assert.InRange(At("Main Camera").z, 95f, 100f);
		Tap(128, 350, 2);
		Assert.Equal("$ 33000", Labels()[1]);
		// Escape leaves for mainMenu3, and after a reload so does the bottom-left tap.
		Engine.Key(KeyCode.Escape);
		Frames(1);
		Assert.Equal("mainMenu3", Scene);
		Load("bikeSelection");
		Tap(100, 675);
		Assert.Equal("mainMenu3", Scene);
	}

	[Fact]
	public void BuyABike() {
		// 6000 cash buys bike 3 at 5000 but not bike 4 at 8000.
		Start("bikeSelection", cash: 6000);
		Tap(1150, 350, 2);
		Tap(1150, 350, 2);
		// Buy pressed while the camera still eases toward bike 3 (its ray meets bike 1) buys nothing.
		Tap(1150, 675, 2);
		Assert.Equal("", PlayerPrefs.GetString("bike3"));
		Assert.Equal(6000, PlayerPrefs.GetInt("cash"));
		Frames(100);
		Assert.True(Shows("buy"));
		// Once settled, buy stores bike3 and takes 5000: 6000 - 5000 = 1000.
		Tap(1150, 675, 2);
		Assert.Equal("true", PlayerPrefs.GetString("bike3"));
		Assert.Equal(1000, PlayerPrefs.GetInt("cash"));
		Assert.Equal("$ 1000", Labels()[0]);
		Assert.True(Shows("play"));
		Assert.False(Shows("buy"));
		// Bike 4 costs 8000: only the locked button, and a tap on it changes nothing.
		Tap(1150, 350, 100);
		Assert.True(Shows("buyLock"));
		Assert.False(Shows("buy"));
		Tap(1150, 675, 2);
		Assert.Equal("", PlayerPrefs.GetString("bike4"));
		Assert.Equal(1000, PlayerPrefs.GetInt("cash"));
	}

	/// <summary>
	/// Cases: the bike, the mode button's x, then the scene, preference and value expected.
	/// </summary>
	[Theory]
	[InlineData(1, 1000, "endlessMode", "levels", 0)]
	[InlineData(1, 250, "endlessMode", "levels", 1)]
	[InlineData(2, 630, "heavyBikeEnvoirment", "KnockOutLevel", 1)]
	public void PickAMode(int bike, float button, string scene, string pref, int value) {
		Start("bikeSelection");
		for (int k = 1; k < bike; k++) Tap(1150, 350);
		// Set to 9 first, so the asserted value can only come from the mode button.
		PlayerPrefs.SetInt(pref, 9);
		Tap(1150, 675, 2);
		Assert.True(Shows("endless") && Shows("knockout") && Shows("timeMode"));
		Tap(button, 360);
		// A loading bar shows, and within six frames the chosen scene is loaded.
		Assert.True(Shows("emptyProgressBar"));
		Frames(6);
		Assert.Equal(scene, Scene);
		Assert.Equal(value, PlayerPrefs.GetInt(pref));
		// The chosen bike's meshes are saved by name: bike 2 gives biker_t02 and bike_t02.
		Assert.Equal("biker_t0" + bike, PlayerPrefs.GetString("bikerMesh"));
		Assert.Equal("bike_t0" + bike, PlayerPrefs.GetString("bikeMesh"));
	}

	[Theory]
	[InlineData("endlessMode", 1, Light)]
	[InlineData("heavybikeGame", 2, "Player")]
	public void EndlessRide(string scene, int bike, string rider) {
		Start(scene, bike, mode: "levels", level: 0);
		Assert.True(Shows("arrow"));
		Tap(640, 300, 60);
		Assert.False(Shows("arrow"));
		// The first label follows the rider's z plus 1016, up to 3 behind: at z 70 it reads 1083
		// to 1086.
		Assert.InRange(1016 + At(rider).z - int.Parse(Labels()[0]), 0f, 3f);
		Assert.InRange(At(rider).z, 60f, 80f);
		Assert.InRange(At("Fatguy2").z - At(rider).z, -2f, 2f);
		Assert.InRange(At("Tallguys2").z - At(rider).z, -2f, 2f);
		// Tilt steers to the right edge, which holds the bike; then back to the middle.
		Engine.Tilt(1);
		Frames(25);
		// 25 frames of full right tilt end at the right edge, x 5.5 to 5.8.
		Assert.InRange(At(rider).x, 5.5f, 5.8f);
		Engine.Tilt(-1);
		Frames(14);
		Engine.Tilt(0);
		Assert.InRange(At(rider).x, 2.8f, 3f);
		// Hurdles come ahead in the lanes; the finish line passed, the next piece moves ahead.
		Frames(1000);
		var hurdles = Engine.Objects.Where(g => g.tag == "hurdle").Select(g => g.transform.position).ToList();
		// Every hurdle stands at one of four lane positions across the road.
		Assert.All(hurdles, h => Assert.Contains(h.x, new[] { 0.8f, 1.4f, 4.4f, 5f }));
		Assert.Contains(hurdles, h => h.z > At(rider).z + 100);
		Assert.True(At("firstTrack").z > 2000);
		Assert.True(int.Parse(Labels()[0]) > 2200);
		Assert.InRange(At(rider).z - At("Main Camera").z, 2f, 10f);
	}

	[Fact]
	public void TimeAttack() {
		Race("endlessMode", mode: "levels", level: 1);
		Frames(10);
		// Bike 1 starts with 50 seconds; ten frames in, the clock reads 49.
		Assert.Equal("00 : 49", Labels()[0]);
		// After 100 more frames the first checkpoint has added 35 seconds, so the clock has passed
		// one minute.
		Frames(100);
		Assert.Equal(1, trackEndless.checkPoints);
		Assert.StartsWith("01 : 2", Labels()[0]);
		// Runs until the clock runs out, at most 20000 frames.
		Assert.True(Until(() => endlessmodeGraphics.gameMode == "GameOver", 20000));
		Frames(1);
		Assert.Equal("brake", Get<Animation>(Light).playing);
		Assert.True(Shows("timeovertexture"));
		Assert.True(trackEndless.checkPoints > 10);
		Assert.Equal(trackEndless.checkPoints.ToString(), Labels().Last());
	}

	// The rivals on either side of the road go down at the third hit.
	[Theory]
	[InlineData("Fatguy2")]
	[InlineData("Tallguys2")]
	public void FightInTheEndlessMode(string target) {
		Race("endlessMode", cash: 5000, mode: "levels", level: 0);
		Frames(60);
		float full = Drawn("clockFG").Rect.height;
		var bars = new string[3];
		for (int k = 0; k < 3; k++) {
			// Left, right, left strikes, 55 frames apart so that each lands in its own wobble.
			Tap(k == 1 ? 1190 : 90, 630);
			Hit("attackLimb", target);
			Frames(1);
			bars[k] = Skin(target, "healthBar");
			Frames(55);
		}
		Assert.Equal(new[] { "New-9", "New-1", "0" }, bars);
		// Three strikes use 3 of bike 1's 15 stamina, so 12 remain and the bar is 12/15 of its
		// full height.
		Assert.Equal(12, endlessmodeControl.staminaBarCounter);
		Assert.Equal(full * 12 / 15, Drawn("clockFG").Rect.height, 2);
		Assert.True(Get<Opponentendless>(target).crashed);
		// 5000 cash plus 50 for the knockdown.
		Assert.Equal("5050", Labels()[1]);
		// The next rival comes up beside the player, who steers to its edge, and it strikes back.
		Engine.Tilt(-1);
		Frames(14);
		Engine.Tilt(0);
		var rival = Striker();
		Assert.NotEqual(target, rival.name);
		Engine.Contact(rival, Obj(Light));
		Frames(2);
		Assert.Equal("unstable", Get<Animation>(Light).playing);
		Assert.Equal("healthbar1", Get<GUITexture>("playerHealthBar").texture.name);
	}

	[Fact]
	public void CrashIntoTraffic() {
		Race("endlessMode", cash: 2000, mode: "levels", level: 0);
		// Weaving right and back, the leaning rider stays on the road.
		for (int f = 0; f < 700; f++) {
			// A 16-frame cycle: 4 frames right, 4 level, 4 left, 4 level, so the right and left
			// turns balance out.
			Engine.Tilt(f % 16 < 4 ? 1 : f % 16 >= 8 && f % 16 < 12 ? -1 : 0);
			Frames(1);
		}
		Assert.Equal(0f, At(Light).y);
		Engine.Tilt(-1);
		Frames(9);
		Engine.Tilt(0);
		// Steered left into traffic, the rider dies; time runs at half speed and the camera
		// follows the pelvis bone.
		Assert.True(Until(() => endlessmodeControl.isdead, 3000));
		Frames(1);
		Assert.Equal(0.5f, Time.timeScale);
		Assert.Equal("death", Get<Animation>(Light).playing);
		Assert.Equal("Bip01 Pelvis", Get<MotorCamera>("Main Camera").target.name);
		Assert.True(Until(() => Shows("gameovertexture"), 400));
		// The game-over labels give the cash, then the distance, at most 3 below the controller's
		// own.
		Assert.Equal("2000", Labels()[0]);
		Assert.InRange(endlessmodeControl.distance - int.Parse(Labels()[1]), 0f, 3f);
		// Cash is zeroed before leaving, so the 2000 read back must be saved by the game-over
		// screen.
		PlayerPrefs.SetInt("cash", 0);
		Tap(640, 430);
		Assert.Equal("mainMenu3", Scene);
		Assert.Equal(2000, PlayerPrefs.GetInt("cash"));
	}

	/// <summary>
	/// Each case gives the scene and the y of its resume, new game and exit buttons.
	/// </summary>
	[Theory]
	[InlineData("endlessMode", 1, "levels", 500, 360, 430)]
	[InlineData("heavybikeGame", 2, "levels", 500, 360, 430)]
	[InlineData("heavyBikeEnvoirment", 2, "KnockOutLevel", 350, 500, 430)]
	[InlineData("sceneNewEnv", 1, "KnockOutLevel", 350, 430, 500)]
	public void Pause(string scene, int bike, string mode, float resume, float newGame, float exit) {
		Race(scene, bike, cash: 1500, mode: mode, level: mode == "levels" ? 0 : 1);
		Frames(50);
		// The top-right button pauses; the bike then stays put for 50 frames.
		Tap(1222, 60, 2);
		Assert.True(Shows("pauseDialogue"));
		float z = At("playerBike").z;
		Frames(50);
		Assert.Equal(z, At("playerBike").z);
		Tap(640, resume, 10);
		Assert.True(At("playerBike").z > z);
		Engine.Key(KeyCode.Escape);
		Frames(2);
		Assert.True(Shows("pauseDialogue"));
		Engine.Key(KeyCode.Escape);
		Frames(2);
		Assert.False(Shows("pauseDialogue"));
		// New game reloads the scene, exit leaves for the menu; both save the cash.
		var objects = Engine.Objects;
		Tap(1222, 60, 2);
		// Zeroed so the 1500 read back must be the cash the button saved.
		PlayerPrefs.SetInt("cash", 0);
		Tap(640, newGame, 2);
		Assert.Equal(scene, Scene);
		Assert.NotSame(objects, Engine.Objects);
		Assert.Equal(1500, PlayerPrefs.GetInt("cash"));
		Tap(640, 300, 30);
		Tap(1222, 60, 2);
		PlayerPrefs.SetInt("cash", 0);
		Tap(640, exit, 2);
		Assert.Equal("mainMenu3", Scene);
		Assert.Equal(1500, PlayerPrefs.GetInt("cash"));
	}

	[Fact]
	public void Knockout() {
		Race("heavyBikeEnvoirment", bike: 2, cash: 3000, mode: "KnockOutLevel", level: 1);
		Frames(5);
		// Level 1 has six riders; rival2 starts 4th.
		Assert.Equal("4", Place("rival2"));
		// Three strikes 55 frames apart knock rival2 down.
		for (int k = 0; k < 3; k++) {
			Frames(55);
			Tap(k == 1 ? 1190 : 90, 630);
			Hit("attackLimb", "rival2");
		}
		Frames(100);
		// Left behind after the knockdown, rival2 falls to 6th, the last place.
		Assert.Equal("6", Place("rival2"));
		Assert.True(Until(() => graphicsStyle.gameMode != "Idle", 5000));
		Frames(1);
		Assert.True(Shows("lapclearDialog"));
		// The player started 5th; with rival2 passed it ends 4th of 6.
		Assert.Equal(new[] { "3000", "4/6" }, Labels());
		Tap(640, 350, 2);
		Assert.Equal("heavyBikeEnvoirment", Scene);
		// Continuing reloads the scene at level 2, which drops one rival: opponent5 is gone.
		Assert.Equal(2, PlayerPrefs.GetInt("KnockOutLevel"));
		Assert.Null(Obj("opponent5"));
		Assert.NotNull(Obj("opponent4"));
	}

	[Fact]
	public void MainMenuBikes() {
		// Reached from the endless game over, whose menu button leaves time stopped.
		Race("endlessMode", mode: "levels", level: 0);
		Engine.Tilt(-1);
		Frames(9);
		Engine.Tilt(0);
		Assert.True(Until(() => Shows("gameovertexture"), 5000));
		Tap(640, 430, 2);
		Assert.Equal("mainMenu3", Scene);
		Assert.Equal("race1", Get<Animation>("menuBikeRun").playing);
		Assert.Equal("race1", Get<Animation>("menuBikeRuning").playing);
		var wheel = Obj("menuBikeRun").transform.FindChild("wheelFL").eulerAngles.z;
		var skins = new System.Collections.Generic.List<string> { Skin("menuBikeSkins", "biker-v3") };
		for (int f = 0; f < 650; f++) {
			Frames(1);
			if (Skin("menuBikeSkins", "biker-v3") != skins.Last()) skins.Add(Skin("menuBikeSkins", "biker-v3"));
		}
		Assert.NotEqual(wheel, Obj("menuBikeRun").transform.FindChild("wheelFL").eulerAngles.z);
		Assert.Equal("stunt", Get<Animation>("menuBikeStunts").playing);
		// The menu rider's skin changes five times, ending back at biker_t01.
		Assert.Equal(new[] { "biker_t02", "biker_t01", "biker_t06", "biker_t04", "biker_t09", "biker_t01" }, skins);
	}
}
