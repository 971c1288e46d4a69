// Plays the Unity player's part: starts the game component, then runs a second of frames at 1/30 s
// for each line of standard input; a line that names a KeyCode holds that key down on its first
// frame.
using System;
using UnityEngine;

const int FRAMES_PER_LINE = 30;
GameObject host = new GameObject("game");
game start = host.AddComponent<game>();
start.SendMessage("Start");
Time.deltaTime = 1.0f / FRAMES_PER_LINE;
string line;
while((line = Console.ReadLine()) != null) {
	Enum.TryParse(line.Trim(), out KeyCode key);
	for(int frame=0;frame<FRAMES_PER_LINE;frame++) {
		Input.keyDown = frame == 0 ? key : KeyCode.None;
		start.SendMessage("Update");
		if(Application.quitRequested) {
			Console.WriteLine("quit");
			return;
		}
	}
}
