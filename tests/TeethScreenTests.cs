/*
 * Drives TeethScreen frame by frame with the stub's Input and Application to check that Escape
 * first slides the HUD panels off and then quits, that opening the map or help swaps what is
 * shown, and that deactivation removes the controls.
 */
using UnityEngine;
using Xunit;

public class TeethScreenTests : Fixture {
	TeethScreen screen = new TeethScreen();
	public TeethScreenTests() {
		// The tests set this static because the screen's code may reach itself through
		// game.mainScreen.
		game.mainScreen = screen;
	}

	[Fact]
	public void FirstEscapeSlidesThePanelsOffAndALaterOneQuits() {
		screen.OnActivate();
		Input.keyDown = KeyCode.Escape;
		Assert.True(screen.Update(1.0f / 30.0f));
		Assert.False(Application.quitRequested);
		Input.keyDown = KeyCode.None;
		// HUD's SLIDE_TIME is 0.5 s, so about 0.43 s of frames leaves both panels on and another
		// 0.1 s takes them off.
		screen.Update(0.4f);
		Assert.False(screen.theHUD.navOff || screen.theHUD.detOff);
		screen.Update(0.1f);
		Assert.True(screen.theHUD.navOff && screen.theHUD.detOff);
		Input.keyDown = KeyCode.Escape;
		screen.Update(1.0f / 30.0f);
		Assert.True(Application.quitRequested);
	}
	[Fact]
	public void MapAndHelpOpenAndClose() {
		screen.OnActivate();
		HelpMenu firstHelp = screen.theHelp;
		screen.OpenHelp();
		Assert.False(firstHelp.shown);
		Assert.True(screen.theHelp.shown);
		HelpMenu help = screen.theHelp;
		screen.OpenMap();
		Assert.True(screen.theMap.shown);
		Assert.False(help.shown);
		Assert.Null(screen.theHelp);
		Assert.Equal(HUD.BOTTOM_HUD_WIDE, screen.theHUD.bottomHUDType);
		// Opening the map starts both panels sliding, and 0.5 s reaches SLIDE_TIME.
		screen.Update(0.5f);
		Assert.True(screen.theHUD.navOff && screen.theHUD.detOff);
		screen.CloseMap();
		Assert.False(screen.theMap.shown);
		Assert.Equal(HUD.BOTTOM_HUD_NAV, screen.theHUD.bottomHUDType);
	}
	[Fact]
	public void DeactivateRemovesTheControls() {
		screen.OnActivate();
		screen.OpenMap();
		screen.OnDeactivate();
		Assert.False(screen.theHUD.shown || screen.theMap.shown || screen.active);
	}
}
