/// <summary>
/// Navigation and detail panels that slide off the screen, over a bottom bar of one of two types.
/// </summary>
public class HUD {
	public const int BOTTOM_HUD_NAV = 0;
	public const int BOTTOM_HUD_WIDE = 1;
	private const float SLIDE_TIME = 0.5f;

	public bool shown = false;
	public int bottomHUDType = BOTTOM_HUD_NAV;
	public bool navOff = false;
	public bool detOff = false;
	// Time each panel has spent sliding off; -1 while it is not sliding.
	float navSlideTime = -1.0f;
	float detSlideTime = -1.0f;

	public void AddControls() {
		shown = true;
		navOff = false;
		detOff = false;
		navSlideTime = -1.0f;
		detSlideTime = -1.0f;
	}
	public void RemoveControls() {
		shown = false;
	}
	public void SlideOffNav() {
		if(navSlideTime < 0.0f) {
			navSlideTime = 0.0f;
		}
	}
	public void SlideOffDet() {
		if(detSlideTime < 0.0f) {
			detSlideTime = 0.0f;
		}
	}
	public void ChangeBottomHUDType(int type) {
		bottomHUDType = type;
	}
	public void Update(float elapsed) {
		if(navSlideTime >= 0.0f) {
			navSlideTime += elapsed;
			navOff = navSlideTime >= SLIDE_TIME;
		}
		if(detSlideTime >= 0.0f) {
			detSlideTime += elapsed;
			detOff = detSlideTime >= SLIDE_TIME;
		}
	}
}
