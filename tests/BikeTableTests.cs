// Each bike's own numbers: time-attack time, stamina, and the speed of the bike and of the
// knockout rivals, in the races of its class (light: endlessMode, sceneNewEnv; heavy:
// heavybikeGame, heavyBikeEnvoirment).
using UnityEngine;
using Xunit;
using static Game;

public class BikeTableTests {
	[Theory]
	[InlineData(1, 50, 15, 1.2f)]
	[InlineData(2, 50, 18, 1.2f)]
	[InlineData(3, 48, 21, 1.4f)]
	[InlineData(4, 48, 21, 1.4f)]
	[InlineData(5, 45, 20, 1.6f)]
	[InlineData(6, 45, 18, 1.6f)]
	[InlineData(7, 48, 18, 1.4f)]
	[InlineData(8, 45, 27, 1.6f)]
	[InlineData(9, 43, 24, 1.8f)]
	[InlineData(10, 40, 30, 2f)]
	public void EachBike_HasItsTimeStaminaAndSpeed(int bike, int seconds, int stamina, float speed) {
		bool heavy = bike == 2 || bike == 4 || bike >= 9;
		Race(heavy ? "heavybikeGame" : "endlessMode", bike, mode: "levels", level: 1);
		Frames(2);
		Assert.Equal(stamina, endlessmodeControl.staminaBarCounter);
		Assert.Equal("00 : " + (seconds - 1), Labels()[0]);
		Assert.Equal(speed * 10, Travel("playerBike"), 1);

		// Knockout level 2, where every rival rides at the player's speed.
		Race(heavy ? "heavyBikeEnvoirment" : "sceneNewEnv", bike, mode: "KnockOutLevel", level: 2);
		Assert.Equal(stamina, heavy ? tallguyControls.staminaBarCounter : PlayerControl.staminaBarCounter);
		Assert.Equal(speed * 10, Travel("playerBike"), 1);
		Assert.Equal(speed * 10, Travel("opponent2"), 1);
	}

	static float Travel(string obj) {
		float z = At(obj).z;
		Frames(10);
		return At(obj).z - z;
	}
}
