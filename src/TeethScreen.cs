/*
 * Screen that holds the HUD, map overlay and help menu, adds and removes their controls as it is
 * activated and deactivated, and updates each of them every frame before the base screen.
 */
using UnityEngine;

public class TeethScreen : GameScreen {
	public HelpMenu theHelp;
	public HUD theHUD = new HUD();
	public MapOverlay theMap = new MapOverlay();
	public TeethScreen() {

	}
	public void AddControls() {
		theHUD.AddControls();
	}
	public void RemoveControls() {
		theHUD.RemoveControls();
		theMap.RemoveControls();
	}
	/// <summary>
	/// Closing first removes the old help menu's controls before a new one replaces it.
	/// </summary>
	public void OpenHelp() {
		CloseHelp();
		theHelp = new HelpMenu();
	}
	public void CloseHelp() {
		if(theHelp != null) {
			theHelp.RemoveControls();
			theHelp = null;
		}
	}
	public void OpenMap() {
		theMap.AddControls();
		theHUD.SlideOffNav();
		theHUD.SlideOffDet();
		game.mainScreen.CloseHelp();
		theHUD.ChangeBottomHUDType(HUD.BOTTOM_HUD_WIDE);
	}
	public void CloseMap() {
		theMap.RemoveControls();
		theHUD.ChangeBottomHUDType(HUD.BOTTOM_HUD_NAV);
	}
	public override void OnActivate() {
		AddControls();
		OpenHelp();
		base.OnActivate();
	}
	public override void OnDeactivate() {
		RemoveControls();
		base.OnDeactivate();
	}
	public override bool Update(float elapsed) {
		theHUD.Update(elapsed);
		theMap.Update(elapsed);
		if(theHelp != null) {
			theHelp.Update(elapsed);
		}

		// Escape first slides the navigation and detail panels off; it quits only when both are
		// already off.
		if(Input.GetKeyDown(KeyCode.Escape)) {
			if(theHUD.navOff && theHUD.detOff) {
				Application.Quit();
			}
			else {
				theHUD.SlideOffDet();
				theHUD.SlideOffNav();
			}
		}

		return base.Update(elapsed);
	}
}
