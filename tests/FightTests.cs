// Strikes, hits taken, stamina refills and crash skips, in the endless and knockout races.
using System.Linq;
using UnityEngine;
using Xunit;
using static Game;

public class FightTests {
	const string Light = "Fatguy-on-harley_animated-FBX 1";

	static void RaceIn(string scene, int bike, int cash = 0) {
		bool knockout = scene == "sceneNewEnv" || scene == "heavyBikeEnvoirment";
		Race(scene, bike, cash, knockout ? "KnockOutLevel" : "levels", knockout ? 1 : 0);
	}

	// Waits, then waits for a rival's strike. In the endless race the rivals ride left of the
	// road, so the player rides at its left edge, swerving to the middle while a hurdle comes.
	static GameObject StrikerAfter(int wait, string rider) {
		if (Scene != "endlessMode") { Frames(wait); return Striker(); }
		for (int i = 0; i < 2000; i++) {
			var p = At(rider);
			bool hurdle = Engine.Objects.Any(g => g.tag == "hurdle" && g.transform.position.x < 2 && g.transform.position.z - p.z > -4 && g.transform.position.z - p.z < 40);
			Engine.Tilt(hurdle ? (p.x < 2.8f ? 1 : 0) : (p.x > 0.3f ? -1 : 0));
			var rival = Engine.Objects.FirstOrDefault(g => g.activeInHierarchy && g.GetComponent<Opponentendless>()?.isAttacking == true);
			if (i >= wait && rival != null && !hurdle) { Engine.Tilt(0); return rival; }
			Engine.Frame();
		}
		return null;
	}

	// After a crash the knockout rivals ride on out of reach, so there only three hits are taken.
	[Theory]
	[InlineData("endlessMode", 1, Light, 9)]
	[InlineData("heavyBikeEnvoirment", 2, "Player", 3)]
	[InlineData("sceneNewEnv", 1, Light, 3)]
	public void RivalHits_CountOncePerWobble_CrashAt3And6_KillAt9(string scene, int bike, string rider, int hits) {
		RaceIn(scene, bike);
		var seen = new string[hits];
		for (int k = 0; k < hits; k++) {
			var rival = StrikerAfter(k == 3 || k == 6 ? 160 : 55, rider);
			// Two contacts of one strike: the second lands in the wobble of the first.
			Engine.Contact(rival, Obj(rider));
			Frames(1);
			Engine.Contact(rival, Obj(rider));
			Frames(1);
			seen[k] = Get<Animation>(rider).playing + " " + Get<GUITexture>("playerHealthBar").texture.name;
		}
		var all = new[] { "unstable healthbar1", "unstable healthbar2", "survive healthbar3", "unstable healthbar1", "unstable healthbar2",
			"survive healthbar3", "unstable healthbar1", "unstable healthbar2", "death healthbar3" };
		Assert.Equal(all.Take(hits), seen);
		if (hits == 9) Assert.True(Until(() => Shows("gameovertexture"), 200));
	}

	[Theory]
	[InlineData(99, false)]
	[InlineData(100, true)]
	public void CrashSkip_OfferedFrom100Score_AndCosts100(int cash, bool offered) {
		RaceIn("endlessMode", 1, cash);
		for (int k = 0; k < 3; k++) {
			Engine.Contact(StrikerAfter(55, Light), Obj(Light));
			Frames(2);
		}
		Assert.Equal(offered, Shows("skipstyle"));
		Tap(986, 360, 2);
		Assert.Equal(offered ? "0" : "99", Labels()[1]);
		Assert.Equal(!offered, Get<endlessmodeControl>(Light).crash);
	}

	// A strike with the bar empty does nothing; the endless HUD then takes a tap on the bar, the
	// knockout one the strike itself, as a call for a refill, paid with 1000 score.
	[Theory]
	[InlineData("endlessMode", 1, 15, 999, false)]
	[InlineData("endlessMode", 1, 15, 1000, true)]
	[InlineData("heavybikeGame", 2, 18, 1000, true)]
	[InlineData("heavyBikeEnvoirment", 2, 18, 999, false)]
	[InlineData("heavyBikeEnvoirment", 2, 18, 1000, true)]
	[InlineData("sceneNewEnv", 1, 15, 999, false)]
	[InlineData("sceneNewEnv", 1, 15, 1000, true)]
	public void EmptyBar_RefillsFor1000Score_AndNotBelow(string scene, int bike, int stamina, int cash, bool refilled) {
		RaceIn(scene, bike, cash);
		for (int k = 0; k < stamina; k++) Tap(k % 2 == 0 ? 90 : 1190, 630, 52);
		Assert.False(Shows("clockFG"));
		Tap(90, 630, 2);
		Tap(50, 300, 2);
		Assert.Equal(refilled, Shows("clockFG"));
		Assert.Equal((refilled ? cash - 1000 : cash).ToString(), Labels()[1]);
		Frames(50);
		Tap(90, 630, 2);
		Assert.Equal(refilled ? "punch" : "race", Get<Animation>(bike == 2 ? "Player" : Light).playing);
	}

	[Theory]
	[InlineData("endlessMode", 1, "Fatguy2")]
	[InlineData("heavyBikeEnvoirment", 2, "rival2")]
	[InlineData("sceneNewEnv", 1, "rival2")]
	public void PlayerStrike_LandsOncePerWobble(string scene, int bike, string rival) {
		RaceIn(scene, bike);
		Frames(60);
		Tap(90, 630);
		Hit("attackLimb", rival);
		Frames(1);
		Hit("attackLimb", rival);
		Frames(1);
		Assert.Equal("New-9", Skin(rival, "healthBar"));
		Frames(55);
		Tap(1190, 630);
		Hit("attackLimb", rival);
		Frames(1);
		Assert.Equal("New-1", Skin(rival, "healthBar"));
	}
}
