// The engine's part: builds the objects of the two scenes that a level plays in, wired as their
// scene files would wire them, and plays the level as a player would. Plain objects stand for
// the art; there are no meshes or images.
using UnityEngine;
using UnityEngine.UI;

// What a player of Game_Play touches, and what the example looks at.
public class Level {
	public GamePlayUIController hud;
	public GamePlayController gpc;
	public SetAllForLevels setAll;
	public GameObject hookBtn, pile, truckBed;
	public ParkingInsideCrane[] zones;
	public ParkingTruck truckZone;
}

public static class Scenes {

	public static GameObject Obj (string name, Transform parent = null, bool active = true) {
		GameObject o = new GameObject (name);
		o.transform.SetParent (parent);
		o.SetActive (active);
		return o;
	}

	static T Add<T> (string name, Transform parent = null) where T : Component, new () {
		return Obj (name, parent).AddComponent<T> ();
	}

	static GameObject Children (GameObject parent, int count, bool active) {
		for (int i = 0; i < count; i++)
			Obj (parent.name + i, parent.transform, active);
		return parent;
	}

	/// <summary>
	/// Objective_Scene: the intro that types the level's mission.
	/// </summary>
	public static AnimSceneController Intro () {
		AnimSceneController asc = Add<AnimSceneController> ("AnimSceneController");
		asc.gameObject.AddComponent<AudioSource> ();
		asc.clip = new AudioClip { name = "Type" };
		asc.btnPress = new AudioClip { name = "Click" };
		asc.directionalLight = Obj ("Directional Light", null, false);
		asc.daySky = new Material { name = "DaySky" };
		asc.nightSky = new Material { name = "NightSky" };
		asc.mainCamera = Obj ("Main Camera");
		asc.mainCamera.AddComponent<SmoothFollow> ();
		asc.camRef1 = Obj ("CamRef1").transform;
		asc.camRef2 = Obj ("CamRef2").transform;
		asc.camRef3 = Obj ("CamRef3").transform;
		asc.missionPanel = Obj ("MissionPanel", null, false);
		asc.missionText = Add<Text> ("MissionText", asc.missionPanel.transform);
		asc.fadePanel = Obj ("FadePanel", null, false);
		asc.fadePanel.AddComponent<Image> ().color = new Color (0, 0, 0, 0);
		asc.loadingPanel = Obj ("LoadingPanel", null, false);
		return asc;
	}

	/// <summary>
	/// Game_Play: the HUD, the vehicles that SetAllForLevels chooses from, and the level's work: on
	/// the second level of a group the truck's zone at the base, on the others the crane's pile,
	/// truck bed and zones, a pick and a drop zone for each load.
	/// </summary>
	public static Level GamePlay () {
		int lvlNo = PlayerPrefs.GetInt ("LevelNo");
		Level l = new Level ();
		GamePlayUIController hud = l.hud = Add<GamePlayUIController> ("HUD");
		hud.gameObject.AddComponent<AudioSource> ();
		hud.gameObject.AddComponent<accelerometerController> ();
		hud.gameObject.AddComponent<SteeringWheelCanvas> ();
		hud.btnPress = new AudioClip { name = "Click" };
		hud.directionalLight = Obj ("Directional Light");
		hud.envLights = Obj ("EnvLights");
		hud.daySky1 = new Material { name = "DaySky1" };
		hud.daySky2 = new Material { name = "DaySky2" };
		hud.daySky3 = new Material { name = "DaySky3" };
		hud.nightSky = new Material { name = "NightSky" };
		hud.carControls = Obj ("CarControls");
		hud.gameControls = Obj ("GameControls");
		hud.arrowLeft = Obj ("ArrowLeft", hud.gameControls.transform);
		hud.arrowRight = Obj ("ArrowRight", hud.gameControls.transform);
		hud.steer = Obj ("SteeringWheel", hud.gameControls.transform);
		hud.miniMapObjs = Obj ("MiniMap");
		hud.rewindBtn = new [] { Obj ("Rewind"), Obj ("RewindBack") };
		hud.missionText = Add<Text> ("MissionText");
		hud.insText = Add<Text> ("InsText");
		hud.cashText = Add<Text> ("CashText");
		hud.KOText = Add<Text> ("KOText");
		hud.allPanels = Obj ("AllPanels");
		foreach (string panel in new [] { "Pause", "LevelComplete", "LevelFailed", "Settings", "Loading", "Map" })
			Obj (panel, hud.allPanels.transform, false);
		hud.lvlsImages = Children (Obj ("LevelImage"), 25, false);
		l.hookBtn = hud.hukBtn = Obj ("HookBtn");
		l.hookBtn.tag = "HookBtn";
		l.hookBtn.AddComponent<Button> ();
		l.hookBtn.AddComponent<TweenScale> ().enabled = false;
		GameObject plus = Obj ("Plus", null, false);
		plus.AddComponent<Animation> ().enabled = false;

		GamePlayController gpc = l.gpc = Add<GamePlayController> ("GamePlayController");
		gpc.gameObject.tag = "GameController2";
		gpc.gpuic = hud;
		gpc.levelCompletePanel = hud.allPanels.transform.GetChild (1).gameObject;
		gpc.levelFailedPanel = hud.allPanels.transform.GetChild (2).gameObject;
		GameObject mainCamera = Obj ("Main Camera");
		mainCamera.tag = "MainCamera";
		mainCamera.AddComponent<VehicleCamera> ();

		SetAllForLevels set = l.setAll = Add<SetAllForLevels> ("SetAllForLevels");
		set.gpuicScript = hud;
		set.craneCity = Crane ("CraneCity", l.hookBtn);
		set.craneDesert = Crane ("CraneDesert", l.hookBtn);
		set.fullTruckCity = Truck ("TruckCity");
		set.fullTruckDesert = Truck ("TruckDesert");
		set.fullTruckPlayer = Truck ("TruckPlayer");
		set.fullTruckPlayer.tag = "PlayerTruck";
		set.frontTruckCity = set.fullTruckCity.transform.GetChild (0).gameObject;
		set.backTruckCity = set.fullTruckCity.transform.GetChild (1).gameObject;
		set.frontTruckPlayer = set.fullTruckPlayer.transform.GetChild (0).gameObject;
		set.backTruckPlayer = set.fullTruckPlayer.transform.GetChild (1).gameObject;

		if (lvlNo % 5 == 2) {
			ParkingTruck zone = l.truckZone = Marked (Obj ("ArmyBaseZone")).AddComponent<ParkingTruck> ();
			zone.resetPosFront = Obj ("ResetPosFront");
			zone.resetPosFront.transform.position = new Vector3 (100, 0, 204);
			zone.resetPosBack = Obj ("ResetPosBack");
			zone.resetPosBack.transform.position = new Vector3 (100, 0, 196);
			zone.truckFront = set.frontTruckPlayer;
			zone.truckBack = set.backTruckPlayer;
			zone.gpc = gpc;
			zone.plus = plus;
			return l;
		}
		l.pile = Pile ("MaterialPile", hud);
		l.truckBed = Pile ("TruckBed", hud);
		Transform pick = Obj ("PickPose").transform, drop = Obj ("DropPose").transform;
		pick.position = new Vector3 (0, 0, 10);
		drop.position = new Vector3 (20, 0, 10);
		drop.Rotate (0, 90, 0);
		l.zones = new ParkingInsideCrane [lvlNo % 5 == 1 ? 12 : 4];
		GameObject[] tpark = new GameObject [l.zones.Length];
		for (int i = 0; i < l.zones.Length; i++) {
			tpark [i] = Marked (Obj ("Zone" + (i + 1), null, i == 0));
			tpark [i].AddComponent<BoxCollider> ();
			ParkingInsideCrane zone = l.zones [i] = tpark [i].AddComponent<ParkingInsideCrane> ();
			zone.tpark = tpark;
			zone.parkRefPick = pick;
			zone.parkRefDrop = drop;
			zone.carControl = hud.carControls;
			zone.hookBtn = l.hookBtn;
			zone.plus = plus;
		}
		return l;
	}

	// A crane (tag Crane) and its hook (tag Hook), whose children are five groups of six load slots.
	static GameObject Crane (string name, GameObject hookBtn) {
		GameObject crane = Obj (name);
		crane.tag = "Crane";
		crane.AddComponent<Rigidbody> ();
		crane.AddComponent<BoxCollider> ();
		crane.AddComponent<VehicleControl> ().CarAccelForward (1);
		crane.AddComponent<Animation> ();
		crane.AddComponent<CraneControls> ().hookBtn = hookBtn;
		GameObject hook = Obj ("Hook", crane.transform);
		hook.tag = "Hook";
		hook.AddComponent<BoxCollider> ();
		for (int g = 0; g < 5; g++)
			Children (Obj ("Group" + g, hook.transform), 6, false);
		return crane;
	}

	// A truck in two parts, front and back.
	static GameObject Truck (string name) {
		GameObject truck = Obj (name);
		truck.AddComponent<Rigidbody> ();
		truck.AddComponent<BoxCollider> ();
		Obj (name + "Front", truck.transform);
		Obj (name + "Back", truck.transform);
		return truck;
	}

	// Six loads that the hook takes from.
	static GameObject Pile (string name, GamePlayUIController hud) {
		GameObject pile = Children (Obj (name), 6, true);
		pile.AddComponent<PickUpThings> ().carControls = hud.carControls;
		return pile;
	}

	// A zone's marker and its two arrows, which the zone hides once entered.
	static GameObject Marked (GameObject zone) {
		zone.AddComponent<MeshRenderer> ();
		Obj (zone.name + "Arrow", zone.transform).AddComponent<MeshRenderer> ();
		Obj (zone.name + "Ring", zone.transform).AddComponent<MeshRenderer> ();
		return zone;
	}

	/// <summary>
	/// Drives into each zone in turn while it is shown, presses the hook button when it is on, lets the hook
	/// touch the pile after a pick or the truck bed after a drop, and waits as long as the scripts
	/// wait; a truck just drives into the base.
	/// </summary>
	public static void Play (Level l) {
		if (l.truckZone) {
			l.truckZone.gameObject.SendMessage ("OnTriggerEnter", GameObject.FindWithTag ("PlayerTruck").GetComponent<Collider> ());
			Engine.Run (2.6f);
			return;
		}
		GameObject crane = GameObject.FindWithTag ("Crane"), hook = GameObject.FindWithTag ("Hook");
		for (int i = 0; i < l.zones.Length; i++) {
			if (!l.zones [i].gameObject.activeSelf)
				continue;
			l.zones [i].gameObject.SendMessage ("OnTriggerEnter", crane.GetComponent<Collider> ());
			Engine.Run (1.1f);
			if (l.hookBtn.GetComponent<Button> ().interactable)
				crane.GetComponent<CraneControls> ().OnCraneHuk ();
			(i % 2 == 0 ? l.pile : l.truckBed).SendMessage ("OnTriggerEnter", hook.GetComponent<Collider> ());
			Engine.Run (3.1f);
		}
		Engine.Run (7f);
	}
}
