/// <summary>
/// Map shown over the main screen.
/// </summary>
public class MapOverlay {
	public bool shown = false;
	public void AddControls() {
		shown = true;
	}
	public void RemoveControls() {
		shown = false;
	}
	public void Update(float elapsed) {

	}
}
