/*
 * Plays the game's audio through one GameObject that The() builds lazily, with separate
 * AudioSources for background music, voice, noise and six effect channels, and with the voice and
 * effect clips loaded from Resources. PlayBackground and ChangeVolume only record the requested
 * track, volume and fade times. UpdateSoundManager must then run every frame so
 * CheckBackgroundFade can fade the old track out, start the new one through ForcePlay and fade it
 * in.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour {
	private const int NUM_SFX_CHANNELS = 6;
	public const int PART_WELCOME = 0;
	public const int PART_SHOP = 1;
	public const int PART_INTRO = 2;
	public const int PART_JUMP_INTRO = 3;
	public const int NUM_PARTS = 4;

	public const int SFX_SMALLCOLLECT = 0;
	public const int SFX_MEDCOLLECT = 1;
	public const int SFX_LARGECOLLECT = 2;
	public const int SFX_POSITIVE0 = 3;
	public const int SFX_POSITIVE1 = 4;
	public const int SFX_POSITIVE2 = 5;

	public const int NUM_SFX = 6;

	// Singleton
	public static SoundManager instance;

	// Background sounds
	string[] backgroundNames;
	AudioSource playingBackground;
	AudioSource playingVoice;
	bool backGroundPlaying;
	public int playingBackIdx = 0;
	int requestedBackIdx = 0;
	/// <summary>
	/// Fade times and changeVolume use -1 to mean nothing is pending; CheckBackgroundFade tests
	/// them against zero.
	/// </summary>
	float currFadetime = -1.0f;
	float totalFadeTime = -1.0f;
	float requestedVolume = 0.6f;
	float playingVolume = 0.6f;
	float changeVolume = -1.0f;
	float fadeSpeed = 0.2f;

	// Sfx sound
	AudioSource[] playingSfx = new AudioSource[NUM_SFX_CHANNELS];
	int forceIdx = 0;
	public AudioSource playingNoise;
	AudioClip[] voiceParts = new AudioClip[NUM_PARTS];
	AudioClip[] sfxs = new AudioClip[NUM_SFX];

	public string[] BackgroundNames {
		get { return backgroundNames; }
		set { backgroundNames = value; }
	}
	public AudioSource PlayingBackground {
		get { return playingBackground; }
	}
	public static AudioSource PlayingNoise {
		get { return instance.playingNoise; }
	}
	public void LoadVoiceClips() {
		voiceParts[PART_WELCOME] = Resources.Load("Sounds/Welcome") as AudioClip;
		voiceParts[PART_SHOP] = Resources.Load("Sounds/ShopVoice") as AudioClip;
		voiceParts[PART_INTRO] = Resources.Load("Sounds/TrainingHelp") as AudioClip;
		voiceParts[PART_JUMP_INTRO] = Resources.Load("Sounds/JumpHelp") as AudioClip;
	}
	private void LoadSoundEffects() {
		sfxs[SFX_SMALLCOLLECT] = Resources.Load("Sounds/SmallCollect") as AudioClip;
		sfxs[SFX_MEDCOLLECT] = Resources.Load("Sounds/Collect") as AudioClip;
		sfxs[SFX_LARGECOLLECT] = Resources.Load("Sounds/Collect") as AudioClip;
		sfxs[SFX_POSITIVE0] = Resources.Load("Sounds/Effects/positive0") as AudioClip;
		sfxs[SFX_POSITIVE1] = Resources.Load("Sounds/Effects/positive1") as AudioClip;
		sfxs[SFX_POSITIVE2] = Resources.Load("Sounds/Effects/positive2") as AudioClip;
	}
	public void PlaySFX(int effect, float volume, bool forceStart = false) {
		if(game.SOUND_OFF) { return; }
		// The loop keeps the last idle channel it finds, so higher channels are reused first; if
		// none is idle, source stays on channel 0, which is still playing.
		AudioSource source = playingSfx[0];
		for(int i = 0; i < NUM_SFX_CHANNELS; i++) {
			if(playingSfx[i].isPlaying == false) {
				source = playingSfx[i];
			}
		}
		if(source.isPlaying) {
			// A forced effect takes the channel at forceIdx in rotation, but gives up rather than
			// cut off a looping sound on that channel.
			if(forceStart) {
				source = playingSfx[forceIdx++];
				if(forceIdx >= NUM_SFX_CHANNELS) { forceIdx = 0; }
				if(source.loop) { return; }
				source.Stop();
			}
			else
				return;	// Don't play stacking effects
		}
		source.clip = sfxs[effect];
		source.loop = false;
    	source.Play();
    	source.volume = volume;
	}
	public void ChangeVolume(float vol, float spd) {
		fadeSpeed = spd;
		// Only a volume that differs from the current one is recorded; the last branch of
		// CheckBackgroundFade then moves playingVolume toward it at spd per unit of elapsed time.
		if(playingVolume != vol) {
			changeVolume = vol;
		}
	}
	public void PlayBackground(int idx, float fadetime, float vol, bool loop) {
		if(game.SOUND_OFF || game.MUSIC_OFF) { return; }
		// A different track is not started here: its index, volume and fade time are stored, and
		// CheckBackgroundFade fades the current track out first; with nothing playing, the track
		// starts at once.
		if(playingBackground.isPlaying) {
			if(idx == playingBackIdx) {
				if(playingVolume != vol) {
					changeVolume = vol;
					// Requesting the track that is already playing at another volume cancels any
					// pending fade-in so the volume change path in CheckBackgroundFade takes over.
					totalFadeTime = -1.0f;
				}
			}
			else {
				totalFadeTime = fadetime;
				currFadetime = fadetime;
				requestedVolume = vol;
				requestedBackIdx = idx;
			}
		}
		else {
			ForcePlay(idx, fadetime, vol, loop);
		}
	}
	public void PlayIntro(int idx) {

	}
	bool ForcePlay(int idx, float fadetime, float vol, bool loop) {
		if(playingBackground == null) {
			Debug.LogError("Audio source does not exist");
			return false;
		}
		string fName = backgroundNames[idx];
		AudioClip newClip = Resources.Load(fName) as AudioClip;
		if(newClip == null) {
			Debug.LogError("Error loading music " + fName);
			return false;
		}
		if(playingBackground.isPlaying) {
			playingBackground.Stop();
		}
		playingBackground.clip = newClip;
		playingBackground.loop = loop;
		playingBackground.Play();
		requestedBackIdx = idx;
		playingBackIdx = idx;
		playingVolume = vol;
		totalFadeTime = fadetime;
		currFadetime = fadetime;
		// With a fade time the track starts silent and the fade-in branch of CheckBackgroundFade
		// raises it to vol; otherwise it plays at vol at once.
		if(fadetime > 0.0f) {
			playingBackground.volume = 0.0f;
		}
		else {
			playingBackground.volume = vol;
		}
		return true;
	}
	public void PlayVoice(int part) {
		if(game.COMENTRY_OFF) { return; }
		if(playingVoice.isPlaying) {
			playingVoice.Stop();
		}
		playingVoice.clip = voiceParts[part];
		playingVoice.loop = false;
		playingVoice.volume = 2.0f;
		playingVoice.Play();
	}
	public void CheckBackgroundFade(float elapsed) {
		if(game.SOUND_OFF) { return; }
		// Fade out and back in
		if(requestedBackIdx != playingBackIdx) {
			currFadetime -= elapsed;
			if(currFadetime < 0.0f) {
				float fade = 0.0f;
				// The new track is always looped, fading in over 2 when index 1 is requested and
				// over 0.5 otherwise; if ForcePlay fails, matching the indices ends the fade-out
				// instead of retrying every frame.
				if(requestedBackIdx == 1) {
					fade = 2.0f;
				}
				else {
					fade = 0.5f;
				}
				if(!ForcePlay(requestedBackIdx, fade, requestedVolume, true)) {
					requestedBackIdx = playingBackIdx;
				}
			}
			else {
				playingBackground.volume = (playingVolume * currFadetime) / totalFadeTime;
			}
		}
		// Fade volume in
		else if(totalFadeTime > 0.0f) {
			currFadetime -= elapsed;
			if(currFadetime < 0.0f) {
				playingBackground.volume = playingVolume;
				totalFadeTime = -1.0f;
			}
			else {
				playingBackground.volume = (playingVolume * (totalFadeTime - currFadetime)) / totalFadeTime;
			}
		}
		// Change volume fade
		else if(changeVolume >= 0.0f) {
			// Moves at most fadeSpeed*elapsed per call and snaps once the gap is smaller than that
			// step: going from 0.6 toward 0.2 with fadeSpeed 0.2 and elapsed 0.5, the step is 0.1,
			// which gives 0.5.
			float deltaVol = changeVolume - playingVolume;
			float fadeVec = fadeSpeed * elapsed;
			if(deltaVol < fadeVec && deltaVol > -fadeVec) {	// Close enough to snap
				playingVolume = changeVolume;
				changeVolume = -1.0f;
			}
			else {
				if(deltaVol < 0.0f) {
					deltaVol = -fadeVec;
				}
				else {
					deltaVol = fadeVec;
				}
				playingVolume = playingVolume + deltaVol;
			}
			playingBackground.volume = playingVolume;
		}
	}
	public void ClearBackGround() {
		if(playingBackground.isPlaying) {
			playingBackground.Stop();
		}
	}
	public void ClearTimers() {

	}
	public void UpdateSoundManager(float elapsed) {
		CheckBackgroundFade(elapsed);
	}
	public static SoundManager The() {
		if(instance == null) {
			GameObject mm = new GameObject("SoundManager");
			instance = mm.AddComponent<SoundManager>();
			instance.playingBackground = mm.AddComponent<AudioSource>();
			instance.playingVoice = mm.AddComponent<AudioSource>();
			instance.playingNoise = mm.AddComponent<AudioSource>();
			for(int i = 0; i < NUM_SFX_CHANNELS; i++) {
				instance.playingSfx[i] = mm.AddComponent<AudioSource>();
			}
			instance.LoadVoiceClips();
			instance.LoadSoundEffects();
		}
		if(instance == null || instance.playingBackground == null) {
			Debug.LogError("SoundManager creation failed");
			return null;
		}
		return instance;
	}
}
