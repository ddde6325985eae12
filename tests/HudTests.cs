/*
 * Tests for the Game_Play HUD. Each test sets PlayerPrefs, builds the scene with Scenes.GamePlay
 * or starts from the base class's Play, and runs frames with Engine.Run or presses keys with
 * Engine.Press. It then checks the HUD's objects, Time.timeScale, the clips played, MoPubAds.asked
 * and Application.requestedLevel.
 */
using UnityEngine;
using Xunit;

public class HudTests : SceneTest {

	[Fact]
	public void HudShowsSkyLevelControlsCashAndInstructions () {
		// With Controls set to 1, the HUD is expected to show the steering wheel and switch tilt
		// off.
		PlayerPrefs.SetInt ("Controls", 1);
		PlayerPrefs.SetInt ("TotalCash", 250);
		PlayerPrefs.SetInt ("LevelNo", 8);
		Level l = Scenes.GamePlay ();
		GamePlayUIController hud = l.hud;
		// Disabled first, so the later check proves that the HUD enabled it.
		hud.GetComponent<SteeringWheelCanvas> ().enabled = false;
		Engine.Run (0.9f);
		// Level 8 expects DaySky2 and the level image at index 7, one less than the level number.
		Assert.Same (hud.daySky2, RenderSettings.skybox);
		Assert.True (hud.lvlsImages.transform.GetChild (7).gameObject.activeSelf);
		Assert.Equal ("250", hud.cashText.text);
		// At 0.9 s no controls are shown. By 1.1 s the game controls are up, but the car controls
		// only appear by 2.6 s.
		Assert.False (hud.gameControls.activeSelf || hud.carControls.activeSelf);
		Engine.Run (0.2f);
		Assert.True (hud.gameControls.activeSelf && hud.steer.activeSelf);
		Assert.False (hud.arrowLeft.activeSelf || hud.arrowRight.activeSelf);
		Assert.True (hud.GetComponent<SteeringWheelCanvas> ().enabled);
		Assert.False (hud.GetComponent<accelerometerController> ().enabled);
		Assert.False (hud.carControls.activeSelf);
		Engine.Run (1.5f);
		Assert.True (hud.carControls.activeSelf);

		hud.ShowInsText ("Take the load");
		Assert.Equal ("Take the load", hud.insText.text);
		// The instruction text is still up 1.9 s after ShowInsText and gone by 2.1 s.
		Engine.Run (1.9f);
		Assert.True (hud.insText.gameObject.activeSelf);
		Engine.Run (0.2f);
		Assert.False (hud.insText.gameObject.activeSelf);

		// A PlayerBike with the path Body/Lamp/Light; each OnBtnLightPress flips that light.
		GameObject bike = Scenes.Obj ("Bike");
		bike.tag = "PlayerBike";
		GameObject light = Scenes.Obj ("Light", Scenes.Obj ("Lamp", Scenes.Obj ("Body", bike.transform).transform).transform, false);
		hud.OnBtnLightPress ();
		Assert.True (light.activeSelf);
		hud.OnBtnLightPress ();
		Assert.False (light.activeSelf);
	}

	[Fact]
	public void PauseResumeMainMenuAndRestart () {
		GamePlayUIController hud = Play (3).hud;
		// The key counts only in the next frame, so a single frame is enough to pause: timeScale
		// drops to 0, the Pause panel (child 0) shows and the banner is asked for.
		Engine.Press (KeyCode.Escape);
		Engine.Run (0.02f);
		Assert.Equal (0f, Time.timeScale);
		Assert.True (hud.allPanels.transform.GetChild (0).gameObject.activeSelf);
		Assert.Equal ("showBanner", MoPubAds.asked [MoPubAds.asked.Count - 1]);
		Assert.False (hud.carControls.activeSelf || hud.gameControls.activeSelf || hud.hukBtn.activeSelf);

		hud.OnButtonResumeLevel ();
		Assert.Equal (1f, Time.timeScale);
		Assert.False (hud.allPanels.transform.GetChild (0).gameObject.activeSelf);
		Assert.True (hud.hukBtn.activeSelf);
		Assert.Equal ("hideBanner", MoPubAds.asked [MoPubAds.asked.Count - 1]);
		// Resuming brings the hook button back at once, but the car and game controls only after
		// these frames.
		Engine.Run (2.6f);
		Assert.True (hud.carControls.activeSelf && hud.gameControls.activeSelf);

		hud.OnButtonPause ();
		hud.OnButtonMainMenu ();
		Assert.Equal (1f, Time.timeScale);
		Assert.Equal ("Main_Menu", Application.requestedLevel);

		// These statics outlive scenes. They are set nonzero here so that the restart's reset to
		// zero, and health back to 100, can be seen.
		ParkingInsideCrane.x = 2;
		ParkingInsideCrane.y = 3;
		ParkingWarCrane.x = ParkingWarCrane.y = 1;
		ParkingInside.x = ParkingInside.y = 1;
		HurdleDetection.health = 40;
		hud.OnButtonPause ();
		hud.OnButtonRestartLevel ();
		Assert.Equal (1f, Time.timeScale);
		Assert.Contains ("showAd " + MoPubAds._interstitialOnGpEndId, MoPubAds.asked);
		Assert.Equal (0, ParkingInsideCrane.x + ParkingInsideCrane.y + ParkingWarCrane.x + ParkingWarCrane.y + ParkingInside.x + ParkingInside.y);
		Assert.Equal (100, HurdleDetection.health);
		Assert.Equal ("Objective_Scene", Application.requestedLevel);
	}

	[Fact]
	public void EscapeWhilePausedDoesNothing () {
		GamePlayUIController hud = Play (3).hud;
		Engine.Press (KeyCode.Escape);
		Engine.Run (0.02f);
		// A second Escape while paused plays no click and leaves the game paused.
		int clicks = hud.GetComponent<AudioSource> ().played.Count;
		Engine.Press (KeyCode.Escape);
		Engine.Run (0.02f);
		Assert.Equal (clicks, hud.GetComponent<AudioSource> ().played.Count);
		Assert.True (hud.isPaused);
	}

	[Fact]
	public void NextLevelUnlocksTheNextAndAsksForItsIntro () {
		Level l = Play (4);
		// Winning level 4 and going on sets LevelNo and LevelOpen to 5 and hides the complete
		// panel.
		l.gpc.Win ();
		l.hud.OnButtonNextLevel ();
		Assert.Equal (5, PlayerPrefs.GetInt ("LevelNo"));
		Assert.Equal (5, PlayerPrefs.GetInt ("LevelOpen"));
		Assert.Equal ("Objective_Scene", Application.requestedLevel);
		Assert.False (l.gpc.levelCompletePanel.activeSelf);
	}

	[Fact]
	public void NextLevelOnAReplayUnlocksNothingAndOnTheLastGoesToSelection () {
		// On a replay, LevelNo moves to 5 but LevelOpen stays at 9.
		PlayerPrefs.SetInt ("LevelOpen", 9);
		PlayerPrefs.SetInt ("LevelNo", 4);
		Level l = Scenes.GamePlay ();
		Engine.Run (0.1f);
		l.hud.OnButtonNextLevel ();
		Assert.Equal (5, PlayerPrefs.GetInt ("LevelNo"));
		Assert.Equal (9, PlayerPrefs.GetInt ("LevelOpen"));

		Engine.NewScene ();
		// Level 25 is the last, so both values stay at 25 and the selection scene is asked for.
		l = Play (25);
		l.hud.OnButtonNextLevel ();
		Assert.Equal (25, PlayerPrefs.GetInt ("LevelNo"));
		Assert.Equal (25, PlayerPrefs.GetInt ("LevelOpen"));
		Assert.Equal ("Level_Selection", Application.requestedLevel);
	}
}
