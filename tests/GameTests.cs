/*
 * Runs game's Start and then three frames through SendMessage, as the host program does, then
 * checks the built screen, the teeth, the loaded data and the two playing sounds.
 */
using UnityEngine;
using Xunit;

public class GameTests : Fixture {
	[Fact]
	public void StartBuildsTheAppAndPlaysMusicAndWelcome() {
		game start = new GameObject("game").AddComponent<game>();
		start.SendMessage("Start");
		for(int i=0;i<3;i++) {
			start.SendMessage("Update");
		}
		Assert.True(game.mainScreen.active);
		Assert.All(game.teeth, t => Assert.NotNull(t.enamelObject.model));
		Assert.All(ToothData.instance.info, i => Assert.Equal(1.0f, i.upDirection.y));
		Assert.Equal(9, ToothData.instance.toothInfoSheet.cells.Length);
		Assert.Equal("Meaning", ToothData.instance.dentalTermsSheet.cells[0][1]);
		AudioSource[] sources = SoundManager.instance.gameObject.GetComponentsInChildren<AudioSource>();
		Assert.True(sources[0].isPlaying && sources[0].clip.name == "Background");
		Assert.True(sources[1].isPlaying && sources[1].clip.name == "Welcome");
		// Failed loads go to Debug.LogError, which Fixture redirects into errors, so an empty log
		// means every resource the start-up asked for was found.
		Assert.Equal("", errors.ToString());
	}
}
