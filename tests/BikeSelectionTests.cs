// The bike selection screen: the mode panel and buying.
using UnityEngine;
using Xunit;
using static Game;

public class BikeSelectionTests {
	[Fact]
	public void ModePanel_ClosesOnItsBackButtonOrEscape_WithoutLeavingTheScreen() {
		Start("bikeSelection");
		// The bottom-right tap opens the mode panel; the bottom-left one closes it again.
		Tap(1150, 675, 2);
		Tap(100, 675, 2);
		Assert.True(Shows("play"));
		Assert.False(Shows("endless"));
		Tap(1150, 675, 2);
		// Escape must close the panel the same way, not leave the scene.
		Engine.Key(KeyCode.Escape);
		Frames(2);
		Assert.True(Shows("play"));
		Assert.False(Shows("endless"));
		Assert.Equal("bikeSelection", Scene);
	}
}
