/*
 * Checks the truck's damage handling and the small scene props: barrier and gate animations,
 * objects that turn toward or move to targets, and the screenshot key. Collisions and triggers are
 * delivered with SendMessage and hand-made Collision or Collider objects, and Engine.Run then
 * advances time so that delayed effects land. Damage is read from the static
 * HurdleDetection.health and from the health bar's fill. The screenshot test switches the working
 * directory and restores it in a finally block, so later tests run in the usual place.
 */
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class PropTests : SceneTest {

	// A vehicle with the damage check, on the HUD of level 3.
	static HurdleDetection Damageable (out Level l) {
		// The health bar, spark, audio source and crash clip are attached before the first step,
		// so the component sees them at start-up.
		l = Play (3);
		HurdleDetection hd = Vehicle ("PlayerTruck").gameObject.AddComponent<HurdleDetection> ();
		hd.gameObject.AddComponent<AudioSource> ();
		hd.healthBar = Scenes.Obj ("HealthBar").AddComponent<Image> ();
		hd.spark = Scenes.Obj ("Spark");
		hd.crashS = new AudioClip { name = "Crash" };
		Engine.Run (0.02f);
		return hd;
	}

	static void Touch (HurdleDetection hd, string tag) {
		// The object's name and tag are the same, and the collision is sent straight to the
		// truck's own handlers.
		GameObject other = Scenes.Obj (tag);
		other.tag = tag;
		hd.gameObject.SendMessage ("OnCollisionEnter", new Collision (other, new Vector3 (1, 0, 0)));
	}

	[Fact]
	public void TenHitsFailTheLevelWhileTheStreetCostsNothing () {
		HurdleDetection hd = Damageable (out Level l);
		// A Street contact costs no health and plays no sound.
		Touch (hd, "Street");
		Assert.Equal (100, HurdleDetection.health);
		Assert.Empty (hd.GetComponent<AudioSource> ().played);

		// Each Wall hit takes 10 from 100 health, so after hit n the fill is 1 - n/10; for
		// example, 0.7 after the third hit. The 1.1 s wait between hits outlasts the one-second
		// window checked in the next test, so every hit counts.
		for (int hit = 1; hit <= 10; hit++) {
			Assert.False (l.gpc.levelFailedPanel.activeSelf);
			Touch (hd, "Wall");
			Engine.Run (1.1f);
			Assert.Equal (1f - hit / 10f, hd.healthBar.fillAmount, 3);
		}
		// One crash sound is expected for each counted hit.
		Assert.Equal (10, hd.GetComponent<AudioSource> ().played.Count);
		Assert.True (l.gpc.levelFailedPanel.activeSelf);
		// At zero health the level-failed panel and this KO text are shown, and the driving
		// controls are hidden.
		Assert.Equal ("Bike critically damaged!\n Start over by pressing the RESTART button", l.hud.KOText.text);
		Assert.False (l.hud.carControls.activeSelf);
	}

	[Fact]
	public void HitsWithinASecondCostOnceAndAPedestrianFailsAtOnce () {
		HurdleDetection hd = Damageable (out Level l);
		Touch (hd, "Wall");
		Engine.Run (0.5f);
		// This second Wall hit comes 0.5 s after the first and costs nothing, so health is 90, not
		// 80.
		Touch (hd, "Wall");
		Assert.Equal (90, HurdleDetection.health);

		hd.transform.position = new Vector3 (4, 1, 2);
		// Refresh lifts the truck by 3 on y and keeps x and z: (4, 1, 2) becomes (4, 4, 2).
		hd.OnRefreshBtn ();
		Assert.Equal (new Vector3 (4, 4, 2), hd.transform.position);

		// A Passenger contact fails the level straight away, even with health still at 90.
		Touch (hd, "Passenger");
		Assert.Equal ("Collision with Pedestrian!!", l.hud.KOText.text);
		Assert.True (l.gpc.levelFailedPanel.activeSelf);
	}

	[Fact]
	public void BarrierAndGateOpenForTheirVehiclesAndCloseBehindThem () {
		BarrierOpen barrier = Scenes.Obj ("Barrier").AddComponent<BarrierOpen> ();
		barrier.barrierAnim = barrier.gameObject.AddComponent<Animation> ();
		// The clip lengths are set so the close step's start time can be checked against them.
		barrier.barrierAnim ["BarrierOpenClose"].length = 2.5f;
		PoliceStationGate gate = Scenes.Obj ("GateZone").AddComponent<PoliceStationGate> ();
		gate.gate = Scenes.Obj ("Gate");
		gate.gate.AddComponent<Animation> () ["StationGateOpen"].length = 3f;
		Engine.Run (0.02f);

		Collider truck = Vehicle ("PlayerTruck");
		// Entering plays the clip forward at speed 1. Exiting plays it again at speed -1, starting
		// from time 2.5, the clip's end, so it runs back to the start.
		barrier.gameObject.SendMessage ("OnTriggerEnter", truck);
		Assert.Equal (new [] { "BarrierOpenClose" }, barrier.barrierAnim.played);
		Assert.Equal (1f, barrier.barrierAnim ["BarrierOpenClose"].speed);
		barrier.gameObject.SendMessage ("OnTriggerExit", truck);
		Assert.Equal (2, barrier.barrierAnim.played.Count);
		Assert.Equal (-1f, barrier.barrierAnim ["BarrierOpenClose"].speed);
		Assert.Equal (2.5f, barrier.barrierAnim ["BarrierOpenClose"].time);

		Collider car = Vehicle ("PCar");
		// The gate behaves the same way for a PCar, with its own 3 s clip recorded in anim1.
		gate.gameObject.SendMessage ("OnTriggerEnter", car);
		Assert.Equal (1f, gate.anim1 ["StationGateOpen"].speed);
		gate.gameObject.SendMessage ("OnTriggerExit", car);
		Assert.Equal (new [] { "StationGateOpen", "StationGateOpen" }, gate.anim1.played);
		Assert.Equal (-1f, gate.anim1 ["StationGateOpen"].speed);
		Assert.Equal (3f, gate.anim1 ["StationGateOpen"].time);
	}

	[Fact]
	public void BarrierIgnoresAnUntaggedVehicle () {
		BarrierOpen barrier = Scenes.Obj ("Barrier").AddComponent<BarrierOpen> ();
		barrier.barrierAnim = barrier.gameObject.AddComponent<Animation> ();
		// Neither an Untagged vehicle entering nor a PCar leaving starts the barrier's animation.
		barrier.gameObject.SendMessage ("OnTriggerEnter", Vehicle ("Untagged"));
		barrier.gameObject.SendMessage ("OnTriggerExit", Vehicle ("PCar"));
		Assert.Empty (barrier.barrierAnim.played);
	}

	[Fact]
	public void ArrowsLookersAndMoversFollowTheirTargets () {
		// Spot1 is active at (10, 0, 0), Spot2 is inactive at (0, 0, 10), and the player is at (0,
		// 0, -5).
		GameObject spot = Scenes.Obj ("Spot1");
		spot.tag = "ParkSpot";
		spot.transform.position = new Vector3 (10, 0, 0);
		GameObject next = Scenes.Obj ("Spot2", null, false);
		next.tag = "ParkSpot";
		next.transform.position = new Vector3 (0, 0, 10);
		GameObject player = Scenes.Obj ("Player");
		player.tag = "Player";
		player.transform.position = new Vector3 (0, 0, -5);
		Transform arrow = Scenes.Obj ("Arrow").AddComponent<LookAtParkingArrow> ().transform;
		Transform looker = Scenes.Obj ("Looker").AddComponent<LookAtPlayer> ().transform;
		MoveToTarget mover = Scenes.Obj ("Mover").AddComponent<MoveToTarget> ();
		mover.targetToMove = player.transform;
		mover.speed = 2f;
		Transform bus = Scenes.Obj ("Bus").AddComponent<BusRotator> ().transform;

		Engine.Run (1f);
		Near (new Vector3 (0, 0, -1), arrow.right);
		Near (new Vector3 (-1, 0, 0), looker.right);
		// One second at speed 2 puts the mover at (0, 0, -2).
		Near (new Vector3 (0, 0, -2), mover.transform.position);
		// Switching spots moves the arrow's target to Spot2, so its right vector turns to (1, 0,
		// 0).
		spot.SetActive (false);
		next.SetActive (true);
		Engine.Run (2.6f);
		Near (new Vector3 (1, 0, 0), arrow.right);
		// After 2.6 more seconds at speed 2 the mover could travel 5.2 units, but it ends exactly
		// on the player, 3 units away, without passing it.
		Assert.Equal (player.transform.position, mover.transform.position);
		Near (new Vector3 (0, 0, -1), bus.right);
	}

	[Fact]
	public void ReturnSavesANumberedScreenshot () {
		// Screenshots go to the working directory, so it is pointed at a fresh temporary folder.
		string here = Directory.GetCurrentDirectory (), shots = Directory.CreateTempSubdirectory ().FullName;
		Directory.SetCurrentDirectory (shots);
		try {
			Scenes.Obj ("ScreenCap").AddComponent<ScreenCap> ();
			Engine.Press (KeyCode.Return);
			Engine.Run (0.04f);
			Engine.Press (KeyCode.Return);
			Engine.Run (0.02f);
			Assert.True (File.Exists ("Screen0.png") && File.Exists ("Screen1.png"));
			// Two presses give Screen0.png and Screen1.png, and the Screen counter ends at 2, the
			// next number to use.
			Assert.Equal (2, PlayerPrefs.GetInt ("Screen"));
		} finally {
			// Runs even if an assert fails, so later tests get their directory back and the folder
			// is removed.
			Directory.SetCurrentDirectory (here);
			Directory.Delete (shots, true);
		}
	}
}
