// The start: plays level N from its intro to its win, doing the engine's part with Scenes.
using System;
using System.Linq;
using UnityEngine;

public static class Program {

	public static int Main (string[] args) {
		int level = 0;
		// Anything but one whole number from 1 to 25 prints the usage line and exits with 2;
		// otherwise the exit code is 0 for a won level and 1 for a lost one.
		if (args.Length != 1 || !int.TryParse (args [0], out level) || level < 1 || level > 25) {
			Console.Error.WriteLine ("usage: dotnet run --project example -- N   (N: the level to play, 1 to 25)");
			return 2;
		}
		PlayerPrefs.SetInt ("LevelNo", level);
		// LevelOpen is only ever raised, so playing an earlier level keeps later ones unlocked.
		if (PlayerPrefs.GetInt ("LevelOpen") < level)
			PlayerPrefs.SetInt ("LevelOpen", level);

		AnimSceneController intro = Scenes.Intro ();
		// Each pass runs five 0.02 s frames, until the intro starts typing and missionText can be
		// read.
		while (!intro.isMissionTyping)
			Engine.Run (0.1f);
		Console.WriteLine ("Level " + level + ", mission: " + intro.missionText.text);
		intro.OnButtonOK ();
		Console.WriteLine ("OK, scene asked for: " + Application.requestedLevel);

		// Clears the intro's objects, waits and keys; PlayerPrefs stay, so the cash read next is
		// the total before this level.
		Engine.NewScene ();
		int cash = PlayerPrefs.GetInt ("TotalCash");
		Level l = Scenes.GamePlay ();
		// Lets the Game_Play scripts awake, start and run their first timed steps before the
		// vehicles and controls are read.
		Engine.Run (3f);
		SetAllForLevels set = l.setAll;
		GameObject[] vehicles = { set.craneCity, set.craneDesert, set.fullTruckCity, set.fullTruckDesert, set.fullTruckPlayer };
		Console.WriteLine ("Active vehicles: " + string.Join (", ", vehicles.Where (v => v.activeSelf).Select (v => v.name)));
		GameObject[] controls = { l.hud.arrowLeft, l.hud.arrowRight, l.hud.steer, l.hud.carControls };
		Console.WriteLine ("Controls shown: " + string.Join (", ", controls.Where (c => c.activeSelf).Select (c => c.name))
			+ (l.hud.GetComponent<accelerometerController> ().enabled ? ", Tilt" : ""));

		Scenes.Play (l);
		// Win activates this panel, so its state tells whether the level was won.
		bool won = l.gpc.levelCompletePanel.activeSelf;
		Console.WriteLine ("TotalCash: " + cash + " -> " + PlayerPrefs.GetInt ("TotalCash"));
		Console.WriteLine ("Level complete panel: " + (won ? "shown" : "not shown"));
		l.hud.OnButtonNextLevel ();
		Console.WriteLine ("Next level: LevelNo " + PlayerPrefs.GetInt ("LevelNo") + ", LevelOpen " + PlayerPrefs.GetInt ("LevelOpen")
			+ ", scene asked for: " + Application.requestedLevel);
		return won ? 0 : 1;
	}
}
