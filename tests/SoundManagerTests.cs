/*
 * Checks SoundManager's effect channels, music fades and voice parts against the stub AudioSources
 * on its GameObject; the list of sources is taken in order, the first as music and the second as
 * voice. In the stub a clip never ends, so a channel stays busy until the test calls Stop.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class SoundManagerTests : Fixture {
	SoundManager sound;
	AudioSource[] sources;
	public SoundManagerTests() {
		sound = SoundManager.The();
		sources = sound.gameObject.GetComponentsInChildren<AudioSource>();
		// Index 3 names a sound that has no file, for the error check in the music test.
		sound.BackgroundNames = new string[] { "Sounds/Background", "Sounds/Welcome", "Sounds/Collect", "Sounds/Missing" };
	}
	[Fact]
	public void EffectsTakeTheLastIdleChannelAndForcedOnesTakeTheChannelsInTurn() {
		// The sources from the fourth on are the effect channels; the first effect landing in
		// sfx[5] shows that the search for an idle channel starts from the last.
		AudioSource[] sfx = sources.Skip(3).ToArray();
		sound.PlaySFX(SoundManager.SFX_POSITIVE0, 0.5f);
		Assert.True(sfx[5].isPlaying && sfx[5].clip.name == "positive0" && sfx[5].volume == 0.5f);
		// These five fill the remaining channels, so all six are busy and the unforced positive1
		// is dropped.
		for(int i=0;i<5;i++) {
			sound.PlaySFX(SoundManager.SFX_SMALLCOLLECT, 1.0f);
		}
		sound.PlaySFX(SoundManager.SFX_POSITIVE1, 1.0f);
		Assert.DoesNotContain(sfx, s => s.clip.name == "positive1");

		// A looping channel is left alone by forced effects: after two forced calls sfx[0] holds
		// positive1 while sfx[1] still holds SmallCollect.
		sfx[1].loop = true;
		sound.PlaySFX(SoundManager.SFX_POSITIVE1, 1.0f, true);
		sound.PlaySFX(SoundManager.SFX_POSITIVE2, 1.0f, true);
		Assert.Equal(new[] { "positive1", "SmallCollect" }, sfx.Take(2).Select(s => s.clip.name));
		sound.PlaySFX(SoundManager.SFX_POSITIVE2, 1.0f, true);
		Assert.Equal("positive2", sfx[2].clip.name);

		game.SOUND_OFF = true;
		// Stopping one channel frees it, so if nothing plays it is the SOUND_OFF flag that blocks
		// the effect and not a lack of channels.
		sfx[0].Stop();
		sound.PlaySFX(SoundManager.SFX_POSITIVE0, 1.0f);
		Assert.False(sfx[0].isPlaying);
	}
	[Fact]
	public void MusicFadesInCrossFadesAndStepsItsVolume() {
		AudioSource music = sources[0];
		sound.PlayBackground(3, 2.0f, 0.6f, true);
		Assert.Contains("Sounds/Missing", errors.ToString());
		game.MUSIC_OFF = true;
		sound.PlayBackground(0, 2.0f, 0.6f, true);
		Assert.False(music.isPlaying);
		game.MUSIC_OFF = false;

		// The music fades in from 0 to 0.6 over 2 s; playing the same track again mid-fade keeps
		// the fade going, so after 1.5 s in total the volume is 0.6 × 1.5 / 2 = 0.45, and after
		// 2.5 s it stays at 0.6.
		sound.PlayBackground(0, 2.0f, 0.6f, true);
		Assert.Equal(0.0f, music.volume);
		sound.UpdateSoundManager(1.0f);
		sound.PlayBackground(0, 2.0f, 0.6f, true);
		sound.UpdateSoundManager(0.5f);
		Assert.Equal(0.45f, music.volume, 4);
		sound.UpdateSoundManager(1.0f);
		Assert.Equal(0.6f, music.volume, 4);

		// A new track first fades the old one out: 1.5 s into the 2 s fade, 0.6 × (1 − 0.75) =
		// 0.15, with the Background clip still loaded.
		sound.PlayBackground(1, 2.0f, 0.8f, true);
		sound.UpdateSoundManager(1.5f);
		Assert.Equal(0.15f, music.volume, 4);
		Assert.Equal("Background", music.clip.name);
		sound.UpdateSoundManager(1.0f);
		Assert.Equal("Welcome", music.clip.name);
		sound.UpdateSoundManager(1.5f);
		Assert.Equal(0.6f, music.volume, 4);
		sound.UpdateSoundManager(1.0f);

		sound.PlayBackground(2, 1.0f, 0.6f, true);
		sound.UpdateSoundManager(1.5f);
		sound.UpdateSoundManager(0.25f);
		Assert.Equal(0.3f, music.volume, 4);
		sound.UpdateSoundManager(1.0f);

		// Asking again for the playing track at a new volume moves the volume toward it; the test
		// expects 0.65, between the old 0.6 and the new 0.7.
		sound.PlayBackground(2, 1.0f, 0.7f, true);
		sound.UpdateSoundManager(0.25f);
		Assert.Equal(0.65f, music.volume, 4);
	}
	[Fact]
	public void VoicePlaysItsPartAndStopsTheOneBefore() {
		AudioSource voice = sources[1];
		sound.PlayVoice(SoundManager.PART_SHOP);
		// Asking for the intro part while the shop part plays swaps the clip on the one voice
		// source.
		sound.PlayVoice(SoundManager.PART_INTRO);
		Assert.True(voice.isPlaying && voice.clip.name == "TrainingHelp");
		voice.Stop();
		game.COMENTRY_OFF = true;
		sound.PlayVoice(SoundManager.PART_WELCOME);
		Assert.False(voice.isPlaying);
	}
}
