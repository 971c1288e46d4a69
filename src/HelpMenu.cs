/// <summary>
/// Help menu; it shows from the moment it is made until its controls are removed.
/// </summary>
public class HelpMenu {
	public bool shown = false;
	public HelpMenu() {
		shown = true;
	}
	public void RemoveControls() {
		shown = false;
	}
	public void Update(float elapsed) {

	}
}
