// The endless and time-attack races: checkpoint time and the game-over screen's ad.
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;
using static Game;

public class EndlessTests {
	const string Light = "Fatguy-on-harley_animated-FBX 1";

	[Fact]
	public void TimeAttack_CheckpointBonus_Shrinks15Then8_AndStartsAgainAt20() {
		Race("endlessMode", mode: "levels", level: 1);
		var track = Get<trackEndless>(Light);
		// Seven timer rises are collected; each rise is one checkpoint's bonus, rounded to whole
		// seconds.
		var bonus = new System.Collections.Generic.List<int>();
		float last = track.timer;
		for (int f = 0; f < 8000 && bonus.Count < 7; f++) {
			Frames(1);
			if (track.timer > last) bonus.Add((int)Math.Round(track.timer - last));
			last = track.timer;
		}
		// Each bonus is 8 seconds less than the last, from 35 down to 3; then it starts again at
		// 20 and goes on to 12.
		Assert.Equal(new[] { 35, 27, 19, 11, 3, 20, 12 }, bonus);
		Assert.Equal(7, trackEndless.checkPoints);
	}

	[Fact]
	public void GameOver_AsksForAnAd_OnThe1stAnd4thGameOver() {
		// These statics are set before the race so the game-over count starts at zero.
		endlessmodeGraphics.counterGameOver = 0;
		endlessmodeGraphics.gameoverbool = true;
		var ads = new bool[4];
		var console = Console.Out;
		var log = new StringWriter();
		// The ad request shows only as console output, so stdout is captured here and restored in
		// finally.
		Console.SetOut(log);
		try {
			Race("endlessMode", mode: "levels", level: 0);
			for (int k = 0; k < 4; k++) {
				// Into the left lanes, where the traffic comes.
				Engine.Tilt(-1);
				Frames(9);
				Engine.Tilt(0);
				Assert.True(Until(() => Shows("gameovertexture"), 5000));
				ads[k] = log.ToString().Contains("Unity interstitial");
				// Cleared so that each game over is judged by its own output.
				log.GetStringBuilder().Clear();
				Tap(640, 500, 2);
				Assert.True(Shows("arrow"));
				Tap(640, 300);
			}
		} finally { Console.SetOut(console); }
		Assert.Equal(new[] { true, false, false, true }, ads);
	}
}
