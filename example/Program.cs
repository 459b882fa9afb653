// The example host: does Unity's part for the scenes in Scenes.cs, then plays the Menu and a level
// as a player's touches would, printing what each screen shows.
using System;
using System.Linq;
using StartApp;
using UnityEngine;

// Scenes.Build runs on every LoadScene, including the ones that Application.LoadLevel queues and
// that Engine.Frame carries out at the end of a frame.
Engine.sceneBuilder = Scenes.Build;
Engine.LoadScene ("Menu");
Frames (1);
Show ("Menu, first run");
Find<helpPanelControl> ("HelpPanel").nextClick ();
Frames (1);
Show ("help panel's next");
Find<gameLevelControl> ("Levels").levelSelect (0);
Show ("level 1 picked");
// The first frame ends with the queued level load, and the second runs Start and a first Update on
// the new scene's scripts.
Frames (2);
Show ("level loaded");

CNJoystick stick = Find<CNJoystick> ("Joystick");
// Both axes are pushed fully, and after the frames they go back to 0 so the camera stops turning
// for the later steps.
stick.horizontal = stick.vertical = 1;
Frames (20);
stick.horizontal = stick.vertical = 0;
Console.WriteLine ("   camera after 20 frames of the stick up and right: " + GameObject.Find ("Player/CameraPivot").transform.eulerAngles);

gameControl game = Find<gameControl> ("GameControl");
game.openPausePanel (true);
Show ("paused");
Console.WriteLine ("   mobileControl stopped: " + Find<mobileControl> ("MobileControl").isStop);
game.openPausePanel (false);
Show ("resumed");

game.gameFinish (true);
// Thirty frames of 1/30 s make one second of frame time, which Engine.Frame scales by
// Time.timeScale into game time.
Frames (30);
Show ("level won");
GameFinishPanel finish = Find<GameFinishPanel> ("Canvas");
Console.WriteLine ($"   finish panel: level {finish.levelCountTxt.text}, \"{finish.finishOpenLevel.text}\", \"{finish.headShotTxt.text}\"");

game.menuPanel ();
Show ("menu asked for");
Frames (2);
Show ("back in the Menu");

static T Find<T> (string name) => GameObject.Find (name).GetComponent<T> ();

static void Frames (int count)
{
	// Each frame stands for 1/30 s, so a paused game with a tiny timeScale barely moves Time.time.
	for (int i = 0; i < count; i++)
		Engine.Frame (1 / 30f);
}

static void Show (string step)
{
	// Only names ending in one of these are listed, and only objects active in the hierarchy, so
	// children of hidden panels drop out too.
	string[] kinds = { "Level", "Panel", "Button" };
	Console.WriteLine ($"== {step}: scene {Application.loadedLevelName}, timeScale {Time.timeScale}");
	Console.WriteLine ("   showing: " + string.Join (" ", Engine.objects.Where (g => g.activeInHierarchy && kinds.Any (g.name.EndsWith)).Select (g => g.name)));
	if (StartAppWrapper.calls.Count > 0)
		Console.WriteLine ("   ad calls: " + string.Join (", ", StartAppWrapper.calls));
	// Clearing here makes each printout list only the ad calls made since the step before.
	StartAppWrapper.calls.Clear ();
}
