using UnityEngine;

/// <summary>
/// The app's start: loads the tooth data and sounds, builds the teeth and the main screen, and runs
/// them each frame.
/// </summary>
public class game : MonoBehaviour {
	public static bool SOUND_OFF = false;
	public static bool MUSIC_OFF = false;
	public static bool COMENTRY_OFF = false;

	public static TeethScreen mainScreen;
	public static Tooth[] teeth = new Tooth[ToothData.NUM_TEETH];

	/// <summary>
	/// The trial gives only the first molars their inner layers.
	/// </summary>
	public static bool ToothInTrial(Tooth tooth) {
		return tooth.toothNumber == 6;
	}
	void Start() {
		ToothData.The();
		SoundManager.The().BackgroundNames = new string[] { "Sounds/Background" };
		for(int i=0;i<ToothData.NUM_TEETH;i++) {
			teeth[i] = new Tooth();
			teeth[i].upper = (i / ToothData.NUM_PER_SIDE) % 2 == 1;
			teeth[i].right = i >= ToothData.NUM_INFOS;
			teeth[i].toothNumber = i % ToothData.NUM_PER_SIDE + 1;
			teeth[i].StartRendering();
		}
		mainScreen = new TeethScreen();
		mainScreen.OnActivate();
		SoundManager.The().PlayBackground(0, 2.0f, 0.6f, true);
		SoundManager.The().PlayVoice(SoundManager.PART_WELCOME);
	}
	void Update() {
		float elapsed = Time.deltaTime;
		SoundManager.The().UpdateSoundManager(elapsed);
		ToothData.The().Update(elapsed);
		mainScreen.Update(elapsed);
		for(int i=0;i<ToothData.NUM_TEETH;i++) {
			teeth[i].Update(elapsed);
		}
	}
}
