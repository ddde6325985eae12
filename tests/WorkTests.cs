/*
 * Plays levels and follows each work loop through to the win: crane loading and unloading,
 * war-crane drops, truck parking, and parking-spot rewards. Triggers are fired with SendMessage
 * and Engine.Run waits out each delay, so paired runs such as 2.4 s then 0.2 s bound when an
 * effect lands. Each win is checked through TotalCash reaching 100 and the level-complete panel.
 * Static counters on ParkingWarCrane and ParkingInside outlive a test, so one test sets them by
 * hand and another checks where they end.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class WorkTests : SceneTest {

	[Fact]
	public void LevelSetUpChoosesTheVehiclesAndResetsLevelCash () {
		// LevelCash from an earlier session must be reset to 0 when the level is set up.
		PlayerPrefs.SetInt ("LevelCash", 70);
		SetAllForLevels set = Play (3).setAll;
		// Level 3 is VehicleNo 2, so only the desert crane and the desert truck stay active.
		Assert.Equal (2, PlayerPrefs.GetInt ("VehicleNo"));
		Assert.Equal (0, PlayerPrefs.GetInt ("LevelCash"));
		Assert.True (set.craneDesert.activeSelf && set.fullTruckDesert.activeSelf);
		Assert.False (set.craneCity.activeSelf || set.fullTruckCity.activeSelf || set.fullTruckPlayer.activeSelf);
	}

	[Fact]
	public void CraneLoadsAndUnloadsZoneByZoneThenWins () {
		Level l = Play (9);
		GameObject crane = GameObject.FindWithTag ("Crane"), hook = GameObject.FindWithTag ("Hook");
		Button hookBtn = l.hookBtn.GetComponent<Button> ();
		// Before any loading, the hook button is disabled and the first two pile items are hidden.
		Assert.False (hookBtn.interactable);
		Assert.False (l.pile.transform.GetChild (0).gameObject.activeSelf || l.pile.transform.GetChild (1).gameObject.activeSelf);

		// Entering zone 0 snaps the crane to parkRefPick, freezes it, zeroes its acceleration, and
		// hides the zone's collider and mesh. It also hides the controls and switches the camera
		// to view 1.
		l.zones [0].gameObject.SendMessage ("OnTriggerEnter", crane.GetComponent<Collider> ());
		Assert.Equal (l.zones [0].parkRefPick.position, crane.transform.position);
		Assert.True (crane.GetComponent<Rigidbody> ().isKinematic);
		Assert.Equal (0f, crane.GetComponent<VehicleControl> ().accelForward);
		Assert.False (l.zones [0].GetComponent<BoxCollider> ().enabled || l.zones [0].GetComponent<MeshRenderer> ().enabled);
		Assert.False (l.hud.carControls.activeSelf);
		Assert.Equal (1, GameObject.FindWithTag ("MainCamera").GetComponent<VehicleCamera> ().view);
		// About one second later the hook button is enabled and the next zone takes over from zone
		// 0.
		Engine.Run (1.1f);
		Assert.True (hookBtn.interactable);
		Assert.True (l.zones [1].gameObject.activeSelf);
		Assert.False (l.zones [0].gameObject.activeSelf);

		crane.GetComponent<CraneControls> ().OnCraneHuk ();
		// When the hook touches the pile, pile item 2 is hidden and matching item 2 under the
		// hook's second child is shown.
		l.pile.SendMessage ("OnTriggerEnter", hook.GetComponent<Collider> ());
		Assert.False (l.pile.transform.GetChild (2).gameObject.activeSelf);
		Assert.True (hook.transform.GetChild (1).GetChild (2).gameObject.activeSelf);
		// The controls come back between 2.9 and 3.1 s after the pickup, with the crane free and
		// the camera back on view 0.
		Engine.Run (2.9f);
		Assert.False (l.hud.carControls.activeSelf);
		Engine.Run (0.2f);
		Assert.True (l.hud.carControls.activeSelf);
		Assert.False (crane.GetComponent<Rigidbody> ().isKinematic);
		Assert.Equal (0, GameObject.FindWithTag ("MainCamera").GetComponent<VehicleCamera> ().view);

		// At zone 1 the crane is turned to parkRefDrop's rotation, and the second hook press plays
		// Drop after Pick.
		l.zones [1].gameObject.SendMessage ("OnTriggerEnter", crane.GetComponent<Collider> ());
		Assert.Equal (l.zones [1].parkRefDrop.rotation, crane.transform.rotation);
		Engine.Run (1.1f);
		crane.GetComponent<CraneControls> ().OnCraneHuk ();
		Assert.Equal (new [] { "Pick", "Drop" }, crane.GetComponent<Animation> ().played);

		Scenes.Play (l);
		// After Scenes.Play, item 3 under the hook is shown, 100 is paid and the complete panel is
		// up.
		Assert.True (hook.transform.GetChild (1).GetChild (3).gameObject.activeSelf);
		Assert.Equal (100, PlayerPrefs.GetInt ("TotalCash"));
		Assert.True (l.gpc.levelCompletePanel.activeSelf);
	}

	[Fact]
	public void WarCraneDropsAtEachSpotThenWins () {
		Level l = Play (3);
		GameObject crane = GameObject.FindWithTag ("Crane");
		Transform pose = Scenes.Obj ("CraneWar").transform;
		pose.position = new Vector3 (5, 1, 7);
		// The two spots share one tpark list and one pose, and the second starts inactive.
		GameObject[] spots = { Scenes.Obj ("Spot1"), Scenes.Obj ("Spot2", null, false) };
		foreach (GameObject spot in spots) {
			spot.AddComponent<BoxCollider> ();
			ParkingWarCrane war = spot.AddComponent<ParkingWarCrane> ();
			war.tpark = spots;
			war.craneWar = pose;
		}
		Engine.Run (0.02f);

		// The first spot snaps the crane to the pose at (5, 1, 7) and freezes it.
		spots [0].SendMessage ("OnTriggerEnter", crane.GetComponent<Collider> ());
		Assert.Equal (pose.position, crane.transform.position);
		Assert.True (crane.GetComponent<Rigidbody> ().isKinematic);
		Engine.Run (1.1f);
		// After about a second the hook is enabled and tweening, and the turn passes to the second
		// spot without a win yet.
		Assert.True (l.hookBtn.GetComponent<Button> ().interactable && l.hookBtn.GetComponent<TweenScale> ().enabled);
		Assert.False (spots [0].activeSelf);
		Assert.True (spots [1].activeSelf);
		Assert.False (l.gpc.levelCompletePanel.activeSelf);

		spots [1].SendMessage ("OnTriggerEnter", crane.GetComponent<Collider> ());
		Engine.Run (1.1f);
		Assert.True (l.gpc.levelCompletePanel.activeSelf);
		// After the win, the two static counters sum to 0.
		Assert.Equal (0, ParkingWarCrane.x + ParkingWarCrane.y);
	}

	[Fact]
	public void TruckReachingTheBaseSnapsBothPartsThenWins () {
		Level l = Play (2);
		ParkingTruck zone = l.truckZone;
		// The base snaps the front and back parts to their own reset positions and freezes the
		// full truck.
		zone.gameObject.SendMessage ("OnTriggerEnter", GameObject.FindWithTag ("PlayerTruck").GetComponent<Collider> ());
		Assert.Equal (zone.resetPosFront.transform.position, zone.truckFront.transform.position);
		Assert.Equal (zone.resetPosBack.transform.position, zone.truckBack.transform.position);
		Assert.True (l.setAll.fullTruckPlayer.GetComponent<Rigidbody> ().isKinematic);
		// The payment lands between 2.4 and 2.6 s after reaching the base.
		Engine.Run (2.4f);
		Assert.Equal (0, PlayerPrefs.GetInt ("TotalCash"));
		Engine.Run (0.2f);
		Assert.Equal (100, PlayerPrefs.GetInt ("TotalCash"));
		Assert.True (l.gpc.levelCompletePanel.activeSelf);
		Assert.False (l.hud.carControls.activeSelf);
	}

	[Fact]
	public void StayingInASpotRewardsItAndShowsTheNext () {
		ParkingInside zone = Scenes.Obj ("ParkZone").AddComponent<ParkingInside> ();
		zone.tpark = new [] { Scenes.Obj ("Spot1"), Scenes.Obj ("Spot2", null, false), Scenes.Obj ("Spot3", null, false) };
		zone.Foreground = Scenes.Obj ("Foreground");
		zone.Foreground.AddComponent<Image> ();
		zone.background = Scenes.Obj ("Background");
		zone.plus = Scenes.Obj ("Plus", null, false);
		zone.plus.AddComponent<Animation> ();
		zone.wayPointsText = Scenes.Obj ("WayPoints").AddComponent<Text> ();
		GameObject marker = Scenes.Obj ("REF");
		marker.AddComponent<SpriteRenderer> ();
		marker.AddComponent<Animation> ();
		marker.AddComponent<OnPerfectParkColor> ();
		// These counters are static and would keep their values from an earlier test in the same
		// run.
		ParkingInside.x = ParkingInside.y = 0;
		Engine.Run (0.1f);

		Collider player = Vehicle ("Player");
		zone.gameObject.SendMessage ("OnTriggerEnter", player);
		// Within 0.5 s of entering, the REF marker turns green, but nothing is paid yet.
		Engine.Run (0.5f);
		Assert.Equal (Color.green, marker.GetComponent<SpriteRenderer> ().color);
		Assert.Equal (0, PlayerPrefs.GetInt ("TotalCash"));
		// The reward of 100 arrives between 0.5 and 1.1 s after entering.
		Engine.Run (0.6f);
		Assert.Equal (100, PlayerPrefs.GetInt ("TotalCash"));
		// Staying 2.1 s longer pays nothing more, and Spot1 gives way to Spot2.
		Engine.Run (2.1f);
		Assert.Equal (100, PlayerPrefs.GetInt ("TotalCash"));
		Assert.False (zone.tpark [0].activeSelf);
		Assert.True (zone.tpark [1].activeSelf);

		// Leaving the zone turns the marker yellow.
		zone.gameObject.SendMessage ("OnTriggerExit", player);
		Engine.Run (0.1f);
		Assert.Equal (Color.yellow, marker.GetComponent<SpriteRenderer> ().color);
	}
}
