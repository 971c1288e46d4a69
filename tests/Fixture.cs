using System;
using System.IO;
using UnityEngine;
using Xunit;

// The scripts keep their singletons in statics.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Clears the scripts' statics and the host's input before each test, and collects what is logged.
/// </summary>
public class Fixture {
	protected StringWriter errors = new StringWriter();
	public Fixture() {
		SoundManager.instance = null;
		ToothData.instance = null;
		game.SOUND_OFF = game.MUSIC_OFF = game.COMENTRY_OFF = false;
		game.mainScreen = null;
		Application.quitRequested = false;
		Input.keyDown = KeyCode.None;
		Time.deltaTime = 0.1f;
		Console.SetError(errors);
	}
}
