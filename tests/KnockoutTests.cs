// The knockout: riders a level, the place count, and the lap end's lost or cleared decision.
using System.Linq;
using UnityEngine;
using Xunit;
using static Game;

public class KnockoutTests {
	const string Light = "Fatguy-on-harley_animated-FBX 1";

	// At the start rivals 1 to 4 ride ahead of the player and rival 5 behind; level n drops n - 1 of them.
	[Theory]
	[InlineData(1, 5)]
	[InlineData(2, 5)]
	[InlineData(3, 4)]
	[InlineData(4, 3)]
	[InlineData(5, 2)]
	public void Level_Races7MinusLevelRiders_AndThePlaceCountsOnlyThem(int level, int place) {
		Race("heavyBikeEnvoirment", 2, mode: "KnockOutLevel", level: level);
		Assert.Equal(6 - level, Enumerable.Range(1, 5).Count(k => Obj("opponent" + k) != null));
		Assert.Equal(7 - level, Get<graphicsStyle>("graphics").totalOpp);
		Assert.Equal(place, Get<Common>("Player").position);
	}

	[Theory]
	[InlineData("heavyBikeEnvoirment", 2)]
	[InlineData("sceneNewEnv", 1)]
	public void ReachingTheLapEndLast_LosesTheLevel(string scene, int bike) {
		Race(scene, bike, cash: 3000, mode: "KnockOutLevel", level: 2);
		Assert.True(Until(() => Shows("overDialogue"), 8000));
		Assert.True(Shows("youloseTexture"));
		Assert.Equal(new[] { "3000", "5/5" }, Labels());
		// A touch off the retry button leaves it in the column of the other buttons.
		Tap(100, 100);
		Assert.Equal(512, Engine.Screen.First(d => d.Style == "retryStyle").Rect.x);
	}

	// Level 5 races one rival, who is knocked down at the start. The rider wears the chosen bike.
	[Theory]
	[InlineData("heavyBikeEnvoirment", 2, "Player")]
	[InlineData("sceneNewEnv", 3, Light)]
	public void ClearingLevel5_ShowsTheFinalScreen_WithThe1000Bonus(string scene, int bike, string rider) {
		Race(scene, bike, cash: 3000, mode: "KnockOutLevel", level: 5);
		Assert.Equal("biker_t0" + bike + " bike_t0" + bike, Skin(rider, "biker-v3") + " " + Skin(rider, "bike_crb"));
		for (int k = 0; k < 3; k++) {
			Frames(55);
			Tap(k == 1 ? 1190 : 90, 630);
			Hit("attackLimb", "rival1");
		}
		Assert.True(Until(() => Shows("levelclearDialog"), 12000));
		Frames(10);
		Assert.Equal(new[] { "4000", "1/2" }, Labels());
		Assert.False(Shows("nextStyle"));
		Tap(1000, 500, 2);
		Assert.Equal("mainMenu3", Scene);
		Assert.Equal(4000, PlayerPrefs.GetInt("cash"));
		Assert.Equal(1, PlayerPrefs.GetInt("KnockOutLevel"));
	}
}
