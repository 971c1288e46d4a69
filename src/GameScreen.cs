/// <summary>
/// Base of a screen: active from OnActivate until OnDeactivate.
/// </summary>
public class GameScreen {
	public bool active = false;
	public virtual void OnActivate() {
		active = true;
	}
	public virtual void OnDeactivate() {
		active = false;
	}
	public virtual bool Update(float elapsed) {
		return active;
	}
}
