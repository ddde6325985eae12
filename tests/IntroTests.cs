/*
 * Drives the intro, bunker-marker and settings screens through the test engine and checks what
 * they show and what they store. Each test sets PlayerPrefs keys such as LevelNo first, because
 * the controllers read them when they start. Simulated time is then advanced with Engine.Run so
 * that timed steps fire before the asserts read the results. The level-group test builds an intro
 * scene and then a Game_Play scene for every row, so both readings come from the same level
 * number. The Markers and Settings helpers fill in the public fields a component needs before any
 * time passes.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class IntroTests : SceneTest {

	[Fact]
	public void IntroTypesTheMissionThenOkAsksForGamePlay () {
		PlayerPrefs.SetInt ("LevelNo", 7);
		AnimSceneController asc = Scenes.Intro ();
		// After 2.7 s the sky, light and camera target are in place but the mission panel is still
		// hidden. The next 0.1 s shows it, so the panel appears between 2.7 and 2.8 s.
		Engine.Run (2.7f);
		Assert.Same (asc.daySky, RenderSettings.skybox);
		Assert.True (asc.directionalLight.activeSelf);
		Assert.Same (asc.camRef2, asc.mainCamera.GetComponent<SmoothFollow> ().target);
		Assert.False (asc.missionPanel.activeSelf);

		Engine.Run (0.1f);
		Assert.True (asc.missionPanel.activeSelf);
		Engine.Run (1f);
		// One second after the panel shows, only the first ten characters of the mission are
		// typed.
		Assert.Equal ("Drive the ", asc.missionText.text);
		Engine.Run (6.2f);
		string mission = "Drive the truck to the army base by following the highlighted arrow";
		Assert.Equal (mission, asc.missionText.text);
		// The mission is 67 characters, so the typing clip is expected 68 times: once per
		// character plus one more.
		Assert.Equal (mission.Length + 1, asc.GetComponent<AudioSource> ().played.FindAll (c => c == asc.clip).Count);

		asc.OnButtonOK ();
		// A single 0.1 s step after OK must clear the text, swap the mission panel for the fade
		// and loading panels, and request Game_Play.
		Engine.Run (0.1f);
		Assert.Equal ("", asc.missionText.text);
		Assert.False (asc.missionPanel.activeSelf);
		Assert.True (asc.fadePanel.activeSelf);
		Assert.True (asc.loadingPanel.activeSelf);
		Assert.Equal ("Game_Play", Application.requestedLevel);
	}

	// Each row: level, camera ref, HUD sky, VehicleNo, current bunker marker, finished bunkers.
	[Fact]
	public void LevelGroupsChangeAtTheirEdges () {
		// The first three number columns are 1-based indexes into the arrays built below, hence
		// the minus one. For example, row {16, 2, 3, 0, 4, 3} means camRef2, daySky3, VehicleNo 0,
		// marker lvl04 lit and lvl1 to lvl3 finished. The rows sit on both sides of each group
		// edge, such as 5 and 6, or 10 and 11.
		int[,] rows = { { 1, 1, 1, 0, 1, 0 }, { 5, 1, 1, 2, 1, 0 }, { 6, 2, 2, 0, 2, 1 }, { 7, 2, 2, 1, 2, 1 },
			{ 10, 2, 2, 2, 2, 1 }, { 11, 3, 3, 0, 3, 2 }, { 16, 2, 3, 0, 4, 3 }, { 21, 3, 3, 0, 5, 4 }, { 25, 3, 3, 2, 5, 4 } };
		for (int r = 0; r < rows.GetLength (0); r++) {
			int lvlNo = rows [r, 0];
			// Each row starts from an empty scene, so the previous row's objects are gone before
			// the intro is built.
			Engine.NewScene ();
			PlayerPrefs.SetInt ("LevelNo", lvlNo);
			AnimSceneController asc = Scenes.Intro ();
			Engine.Run (0.02f);
			Transform[] refs = { asc.camRef1, asc.camRef2, asc.camRef3 };
			Assert.Same (refs [rows [r, 1] - 1], asc.mainCamera.GetComponent<SmoothFollow> ().target);

			Engine.NewScene ();
			Level l = Play (lvlNo);
			Material[] skies = { l.hud.daySky1, l.hud.daySky2, l.hud.daySky3 };
			Assert.Same (skies [rows [r, 2] - 1], RenderSettings.skybox);
			Assert.Equal (rows [r, 3], PlayerPrefs.GetInt ("VehicleNo"));
			SetAllForLevels set = l.setAll;
			// VehicleNo 0 shows the city crane and the city truck, 1 shows only the player truck,
			// and any other value shows the desert pair. The loop checks that each of the five is
			// active exactly when it is in that set.
			GameObject[] shown = rows [r, 3] == 0 ? new [] { set.craneCity, set.fullTruckCity }
				: rows [r, 3] == 1 ? new [] { set.fullTruckPlayer } : new [] { set.craneDesert, set.fullTruckDesert };
			foreach (GameObject v in new [] { set.craneCity, set.craneDesert, set.fullTruckCity, set.fullTruckDesert, set.fullTruckPlayer })
				Assert.True (v.activeSelf == System.Array.IndexOf (shown, v) >= 0, "level " + lvlNo + ": " + v.name);

			// The markers are built inside the Game_Play scene, and the 0.02 s step lets their
			// start-up logic light them from LevelNo.
			BankerComplete markers = Markers ();
			Engine.Run (0.02f);
			for (int g = 1; g <= 5; g++) {
				// lvlN is lit for every group up to the finished count, and lvl0N only for the
				// current group. For level 11 that is lvl1, lvl2 and lvl03.
				Assert.True (Marker (markers, "lvl" + g).activeSelf == g <= rows [r, 5], "level " + lvlNo + ": lvl" + g);
				Assert.True (Marker (markers, "lvl0" + g).activeSelf == (g == rows [r, 4]), "level " + lvlNo + ": lvl0" + g);
			}
		}
	}

	[Fact]
	public void BunkerMarkersShowFinishedGroupsAndTheCurrentOne () {
		// Level 12 falls in the same group as level 11 in the table: two finished groups, with
		// marker 3 current.
		PlayerPrefs.SetInt ("LevelNo", 12);
		BankerComplete markers = Markers ();
		Engine.Run (0.1f);
		Assert.True (markers.lvl1.activeSelf && markers.lvl2.activeSelf && markers.lvl03.activeSelf);
		Assert.False (markers.lvl3.activeSelf || markers.lvl4.activeSelf || markers.lvl5.activeSelf);
		Assert.False (markers.lvl01.activeSelf || markers.lvl02.activeSelf || markers.lvl04.activeSelf || markers.lvl05.activeSelf);
	}

	/// <summary>
	/// The ten fields are set by name through reflection. GetField returns null for a name with no
	/// public field, so a renamed field makes SetValue throw here.
	/// </summary>
	static BankerComplete Markers () {
		BankerComplete markers = Scenes.Obj ("Bunkers").AddComponent<BankerComplete> ();
		foreach (string name in new [] { "lvl1", "lvl01", "lvl2", "lvl02", "lvl3", "lvl03", "lvl4", "lvl04", "lvl5", "lvl05" })
			typeof (BankerComplete).GetField (name).SetValue (markers, Scenes.Obj (name));
		return markers;
	}

	/// <summary>
	/// Reads a marker back by the same field name, so the level-group loop can build the names from
	/// group numbers.
	/// </summary>
	static GameObject Marker (BankerComplete markers, string name) {
		return (GameObject)typeof (BankerComplete).GetField (name).GetValue (markers);
	}

	[Fact]
	public void SettingsWriteModeAndControlsAndGoBackOrNext () {
		SettingsController sc = Settings ();
		sc.modeSlider.value = 1;
		// Slider changes only take effect on an engine step, so every value set is followed by a
		// Run.
		Engine.Run (0.02f);
		Assert.Equal (1, PlayerPrefs.GetInt ("Mode"));
		Assert.Equal ("Night Time Mode", sc.dayNightText.text);
		sc.modeSlider.value = 0;
		Engine.Run (0.02f);
		Assert.Equal (0, PlayerPrefs.GetInt ("Mode"));
		Assert.Equal ("Day Time Mode", sc.dayNightText.text);
		Assert.Equal (Color.white, sc.dayNightText.color);

		// Controls is written as 0 for arrow, 1 for steer and 2 for tilt, and only the chosen
		// button is disabled.
		sc.OnBtnSteer ();
		Assert.Equal (1, PlayerPrefs.GetInt ("Controls"));
		Assert.True (sc.arrowBtn.interactable && !sc.steerBtn.interactable && sc.tiltBtn.interactable);
		sc.OnBtnTilt ();
		Assert.Equal (2, PlayerPrefs.GetInt ("Controls"));
		Assert.True (sc.arrowBtn.interactable && sc.steerBtn.interactable && !sc.tiltBtn.interactable);
		sc.OnBtnArrow ();
		Assert.Equal (0, PlayerPrefs.GetInt ("Controls"));
		Assert.True (!sc.arrowBtn.interactable && sc.steerBtn.interactable && sc.tiltBtn.interactable);

		// Back and Next need no Run: the requested level is visible at once.
		sc.OnBtnBack ();
		Assert.Equal ("Main_Menu", Application.requestedLevel);
		sc.OnBtnNext ();
		Assert.Equal ("Level_Selection", Application.requestedLevel);
	}

	[Fact]
	public void SliderBetweenDayAndNightLeavesModeAlone () {
		SettingsController sc = Settings ();
		sc.modeSlider.value = 1;
		Engine.Run (0.02f);
		// 0.5 is neither end of the slider, so Mode and the label keep the night values set just
		// before.
		sc.modeSlider.value = 0.5f;
		Engine.Run (0.02f);
		Assert.Equal (1, PlayerPrefs.GetInt ("Mode"));
		Assert.Equal ("Night Time Mode", sc.dayNightText.text);
	}

	/// <summary>
	/// Every field is assigned before the first step, because the controller reads them when it
	/// starts.
	/// </summary>
	static SettingsController Settings () {
		SettingsController sc = Scenes.Obj ("Settings").AddComponent<SettingsController> ();
		sc.gameObject.AddComponent<AudioSource> ();
		sc.arrowBtn = Scenes.Obj ("Arrow").AddComponent<Button> ();
		sc.steerBtn = Scenes.Obj ("Steer").AddComponent<Button> ();
		sc.tiltBtn = Scenes.Obj ("Tilt").AddComponent<Button> ();
		sc.modeSlider = Scenes.Obj ("Mode").AddComponent<Slider> ();
		sc.dayNightText = Scenes.Obj ("DayNight").AddComponent<Text> ();
		// The screen opens before the player can touch the slider.
		Engine.Run (0.02f);
		return sc;
	}
}
