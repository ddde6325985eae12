/*
 * Moves an object from this holder onto the crane hook when the hook touches it. The slot used
 * depends on the saved level and on the static ParkingInsideCrane.y. Start caches the level and
 * finds the crane. Update keeps hidden the slots that earlier levels in the same group of five
 * use. OnTriggerEnter hides one of this object's six children and shows the child with the same
 * index under the hook. Three seconds after any hook contact, doWait hands control back to the
 * car.
 */
using UnityEngine;

public class PickUpThings : MonoBehaviour {

	/// <summary>
	/// carControls is switched on by doWait when the pickup delay ends.
	/// </summary>
	public GameObject hook, carControls;

	/// <summary>
	/// Read once in Start, so changes to the LevelNo preference later in the scene are not seen
	/// here.
	/// </summary>
	int lvlNo;
	/// <summary>
	/// FindWithTag returns null when nothing carries the tag, and the .transform calls in Start
	/// then throw. The scene therefore needs active objects tagged Hook and Crane, and doWait also
	/// needs a Rigidbody on the Crane object.
	/// </summary>
	Transform craneHook, craneWorking;

	// Use this for initialization
	void Start () {
		lvlNo = PlayerPrefs.GetInt ("LevelNo");
		craneHook = GameObject.FindWithTag ("Hook").transform;
		craneWorking = GameObject.FindWithTag ("Crane").transform;
	}
	
	// Update is called once per frame
	void Update () {
		// Levels ending in 4 or 9 use slots 2 and 3 in OnTriggerEnter, so slots 0 and 1 stay
		// hidden. This runs every frame, so anything that turns these children back on is undone
		// on the next frame.
		if (lvlNo == 4 || lvlNo == 9 || lvlNo == 14 || lvlNo == 19 || lvlNo == 24) {
			transform.GetChild(0).gameObject.SetActive(false);
			transform.GetChild(1).gameObject.SetActive(false);
		}

		// Levels ending in 5 or 0 use slots 4 and 5, so slots 0 through 3 stay hidden.
		if (lvlNo == 5 || lvlNo == 10 || lvlNo == 15 || lvlNo == 20 || lvlNo == 25) {
			transform.GetChild(0).gameObject.SetActive(false);
			transform.GetChild(1).gameObject.SetActive(false);
			transform.GetChild(2).gameObject.SetActive(false);
			transform.GetChild(3).gameObject.SetActive(false);
		}
	}

	void OnTriggerEnter(Collider col){
		print ("ontriggerEnter");
		// Colliders with other tags only reach the print above.
		if (col.gameObject.tag == "Hook") {
			// At most one branch below can match, because each pairs one y value with one level.
			// The group of five levels picks the hook's child: 1–5 use child 0, 6–10 use 1, 11–15
			// use 2, 16–20 use 3 and 21–25 use 4. The slot index is the same on this object and
			// under that hook child. For the first level of a group, the slot is (y-1)/2, so y = 7
			// gives slot 3. Levels 2, 7, 12, 17 and 22 have no branch and only schedule doWait.
			if (ParkingInsideCrane.y == 1 && lvlNo == 1) {
				transform.GetChild (0).gameObject.SetActive (false);
				col.gameObject.transform.GetChild(0).transform.GetChild(0).gameObject.SetActive (true);
			}
			if (ParkingInsideCrane.y == 3 && lvlNo == 1) {
				transform.GetChild (1).gameObject.SetActive (false);
				col.gameObject.transform.GetChild(0).transform.GetChild(1).gameObject.SetActive (true);
			}
			if (ParkingInsideCrane.y == 5 && lvlNo == 1) {
				transform.GetChild (2).gameObject.SetActive (false);
				col.gameObject.transform.GetChild(0).transform.GetChild(2).gameObject.SetActive (true);
			}
			if (ParkingInsideCrane.y == 7 && lvlNo == 1) {
				transform.GetChild (3).gameObject.SetActive (false);
				col.gameObject.transform.GetChild(0).transform.GetChild(3).gameObject.SetActive (true);
			}
			if (ParkingInsideCrane.y == 9 && lvlNo == 1) {
				transform.GetChild (4).gameObject.SetActive (false);
				col.gameObject.transform.GetChild(0).transform.GetChild(4).gameObject.SetActive (true);
			}
			if (ParkingInsideCrane.y == 11 && lvlNo == 1) {
				transform.GetChild (5).gameObject.SetActive (false);
				col.gameObject.transform.GetChild(0).transform.GetChild(5).gameObject.SetActive (true);
			}

			// Level 3
			if (ParkingInsideCrane.y == 1 && lvlNo == 3) {
				transform.GetChild (0).gameObject.SetActive (false);
				col.gameObject.transform.GetChild(0).transform.GetChild(0).gameObject.SetActive (true);
			}
			if (ParkingInsideCrane.y == 3 && lvlNo == 3) {
				transform.GetChild (1).gameObject.SetActive (false);
				col.gameObject.transform.GetChild(0).transform.GetChild(1).gameObject.SetActive (true);
			}

			// Level 4
			if( ParkingInsideCrane.y == 1 && lvlNo == 4){
				transform.GetChild (2).gameObject.SetActive (false);
				col.gameObject.transform.GetChild (0).transform.GetChild (2).gameObject.SetActive (true);
			}
			
			if( ParkingInsideCrane.y == 3 && lvlNo == 4){
				transform.GetChild (3).gameObject.SetActive (false);
				col.gameObject.transform.GetChild (0).transform.GetChild (3).gameObject.SetActive (true);
			}

			// Level 5
			if( ParkingInsideCrane.y == 1 && lvlNo == 5){
				transform.GetChild (4).gameObject.SetActive (false);
				col.gameObject.transform.GetChild (0).transform.GetChild (4).gameObject.SetActive (true);
			}
			
			if( ParkingInsideCrane.y == 3 && lvlNo == 5){
				transform.GetChild (5).gameObject.SetActive (false);
				col.gameObject.transform.GetChild (0).transform.GetChild (5).gameObject.SetActive (true);
			}
			//lvl6
			if( ParkingInsideCrane.y == 1 && lvlNo == 6){
				transform.GetChild (0).gameObject.SetActive (false);
				col.gameObject.transform.GetChild (1).transform.GetChild (0).gameObject.SetActive (true);
			}
			
			if( ParkingInsideCrane.y == 3 && lvlNo == 6){
				transform.GetChild (1).gameObject.SetActive (false);
				col.gameObject.transform.GetChild (1).transform.GetChild (1).gameObject.SetActive (true);
			}

			if( ParkingInsideCrane.y == 5 && lvlNo == 6){
				transform.GetChild (2).gameObject.SetActive (false);
				col.gameObject.transform.GetChild (1).transform.GetChild (2).gameObject.SetActive (true);
			}
			
			if( ParkingInsideCrane.y == 7 && lvlNo == 6){
				transform.GetChild (3).gameObject.SetActive (false);
				col.gameObject.transform.GetChild (1).transform.GetChild (3).gameObject.SetActive (true);
			}
			
			if( ParkingInsideCrane.y == 9 && lvlNo == 6){
				transform.GetChild (4).gameObject.SetActive (false);
				col.gameObject.transform.GetChild (1).transform.GetChild (4).gameObject.SetActive (true);
			}

			if( ParkingInsideCrane.y == 11 && lvlNo == 6){
				transform.GetChild (5).gameObject.SetActive (false);
				col.gameObject.transform.GetChild (1).transform.GetChild (5).gameObject.SetActive (true);
			}

			//lvl8
			if( ParkingInsideCrane.y == 1 && lvlNo == 8){
				transform.GetChild (0).gameObject.SetActive (false);
				col.gameObject.transform.GetChild (1).transform.GetChild (0).gameObject.SetActive (true);
			}
			
			if( ParkingInsideCrane.y == 3 && lvlNo == 8){
				transform.GetChild (1).gameObject.SetActive (false);
				col.gameObject.transform.GetChild (1).transform.GetChild (1).gameObject.SetActive (true);
			}

			//lvl9
			if( ParkingInsideCrane.y == 1 && lvlNo == 9){
				// For example, at level 9 with y = 3, child 3 here is hidden and hook child 1's
				// child 3 is shown.
				transform.GetChild (2).gameObject.SetActive (false);
				col.gameObject.transform.GetChild (1).transform.GetChild (2).gameObject.SetActive (true);
			}
			
			if( ParkingInsideCrane.y == 3 && lvlNo == 9){
				transform.GetChild (3).gameObject.SetActive (false);
				col.gameObject.transform.GetChild (1).transform.GetChild (3).gameObject.SetActive (true);
			}

			//lvl10
			if( ParkingInsideCrane.y == 1 && lvlNo == 10){
				transform.GetChild (4).gameObject.SetActive (false);
				col.gameObject.transform.GetChild (1).transform.GetChild (4).gameObject.SetActive (true);
			}
			
			if( ParkingInsideCrane.y == 3 && lvlNo == 10){
				transform.GetChild (5).gameObject.SetActive (false);
				col.gameObject.transform.GetChild (1).transform.GetChild (5).gameObject.SetActive (true);
			}
			//lvl 11
			if( ParkingInsideCrane.y == 1 && lvlNo == 11){
				transform.GetChild (0).gameObject.SetActive (false);
				col.gameObject.transform.GetChild (2).transform.GetChild (0).gameObject.SetActive (true);
			}
			
			if( ParkingInsideCrane.y == 3 && lvlNo == 11){
				transform.GetChild (1).gameObject.SetActive (false);
				col.gameObject.transform.GetChild (2).transform.GetChild (1).gameObject.SetActive (true);
			}

			if( ParkingInsideCrane.y == 5 && lvlNo == 11){
				transform.GetChild (2).gameObject.SetActive (false);
				col.gameObject.transform.GetChild (2).transform.GetChild (2).gameObject.SetActive (true);
			}
			
			if( ParkingInsideCrane.y == 7 && lvlNo == 11){
				transform.GetChild (3).gameObject.SetActive (false);
				col.gameObject.transform.GetChild (2).transform.GetChild (3).gameObject.SetActive (true);
			}
			
			if( ParkingInsideCrane.y == 9 && lvlNo == 11){
				transform.GetChild (4).gameObject.SetActive (false);
				col.gameObject.transform.GetChild (2).transform.GetChild (4).gameObject.SetActive (true);
			}

			if( ParkingInsideCrane.y == 11 && lvlNo == 11){
				transform.GetChild (5).gameObject.SetActive (false);
				col.gameObject.transform.GetChild (2).transform.GetChild (5).gameObject.SetActive (true);
			}
			
			//lvl13
			if( ParkingInsideCrane.y == 1 && lvlNo == 13){
				transform.GetChild (0).gameObject.SetActive (false);
				col.gameObject.transform.GetChild (2).transform.GetChild (0).gameObject.SetActive (true);
			}
			
			if( ParkingInsideCrane.y == 3 && lvlNo == 13){
				transform.GetChild (1).gameObject.SetActive (false);
				col.gameObject.transform.GetChild (2).transform.GetChild (1).gameObject.SetActive (true);
			}

			//lvl14
			if( ParkingInsideCrane.y == 1 && lvlNo == 14){
				transform.GetChild (2).gameObject.SetActive (false);
				col.gameObject.transform.GetChild (2).transform.GetChild (2).gameObject.SetActive (true);
			}
			
			if( ParkingInsideCrane.y == 3 && lvlNo == 14){
				transform.GetChild (3).gameObject.SetActive (false);
				col.gameObject.transform.GetChild (2).transform.GetChild (3).gameObject.SetActive (true);
			}

			//lvl15
			if( ParkingInsideCrane.y == 1 && lvlNo == 15){
				transform.GetChild (4).gameObject.SetActive (false);
				col.gameObject.transform.GetChild (2).transform.GetChild (4).gameObject.SetActive (true);
			}
			
			if( ParkingInsideCrane.y == 3 && lvlNo == 15){
				transform.GetChild (5).gameObject.SetActive (false);
				col.gameObject.transform.GetChild (2).transform.GetChild (5).gameObject.SetActive (true);
			}
			//lvl16
			if( ParkingInsideCrane.y == 1 && lvlNo == 16){
				transform.GetChild (0).gameObject.SetActive (false);
				col.gameObject.transform.GetChild (3).transform.GetChild (0).gameObject.SetActive (true);
			}
			
			if( ParkingInsideCrane.y == 3 && lvlNo == 16){
				transform.GetChild (1).gameObject.SetActive (false);
				col.gameObject.transform.GetChild (3).transform.GetChild (1).gameObject.SetActive (true);
			}

			if( ParkingInsideCrane.y == 5 && lvlNo == 16){
				transform.GetChild (2).gameObject.SetActive (false);
				col.gameObject.transform.GetChild (3).transform.GetChild (2).gameObject.SetActive (true);
			}
			
			if( ParkingInsideCrane.y == 7 && lvlNo == 16){
				transform.GetChild (3).gameObject.SetActive (false);
				col.gameObject.transform.GetChild (3).transform.GetChild (3).gameObject.SetActive (true);
			}
			
			if( ParkingInsideCrane.y == 9 && lvlNo == 16){
				transform.GetChild (4).gameObject.SetActive (false);
				col.gameObject.transform.GetChild (3).transform.GetChild (4).gameObject.SetActive (true);
			}

			if( ParkingInsideCrane.y == 11 && lvlNo == 16){
				transform.GetChild (5).gameObject.SetActive (false);
				col.gameObject.transform.GetChild (3).transform.GetChild (5).gameObject.SetActive (true);
			}
			
			//lvl18
			if( ParkingInsideCrane.y == 1 && lvlNo == 18){
				transform.GetChild (0).gameObject.SetActive (false);
				col.gameObject.transform.GetChild (3).transform.GetChild (0).gameObject.SetActive (true);
			}
			
			if( ParkingInsideCrane.y == 3 && lvlNo == 18){
				transform.GetChild (1).gameObject.SetActive (false);
				col.gameObject.transform.GetChild (3).transform.GetChild (1).gameObject.SetActive (true);
			}

			//lvl19
			if( ParkingInsideCrane.y == 1 && lvlNo == 19){
				transform.GetChild (2).gameObject.SetActive (false);
				col.gameObject.transform.GetChild (3).transform.GetChild (2).gameObject.SetActive (true);
			}
			
			if( ParkingInsideCrane.y == 3 && lvlNo == 19){
				transform.GetChild (3).gameObject.SetActive (false);
				col.gameObject.transform.GetChild (3).transform.GetChild (3).gameObject.SetActive (true);
			}

			//lvl20
			if( ParkingInsideCrane.y == 1 && lvlNo == 20){
				transform.GetChild (4).gameObject.SetActive (false);
				col.gameObject.transform.GetChild (3).transform.GetChild (4).gameObject.SetActive (true);
			}
			
			if( ParkingInsideCrane.y == 3 && lvlNo == 20){
				transform.GetChild (5).gameObject.SetActive (false);
				col.gameObject.transform.GetChild (3).transform.GetChild (5).gameObject.SetActive (true);
			}
			//lvl21
			if( ParkingInsideCrane.y == 1 && lvlNo == 21){
				transform.GetChild (0).gameObject.SetActive (false);
				col.gameObject.transform.GetChild (4).transform.GetChild (0).gameObject.SetActive (true);
			}
			
			if( ParkingInsideCrane.y == 3 && lvlNo == 21){
				transform.GetChild (1).gameObject.SetActive (false);
				col.gameObject.transform.GetChild (4).transform.GetChild (1).gameObject.SetActive (true);
			}

			if( ParkingInsideCrane.y == 5 && lvlNo == 21){
				transform.GetChild (2).gameObject.SetActive (false);
				col.gameObject.transform.GetChild (4).transform.GetChild (2).gameObject.SetActive (true);
			}
			
			if( ParkingInsideCrane.y == 7 && lvlNo == 21){
				transform.GetChild (3).gameObject.SetActive (false);
				col.gameObject.transform.GetChild (4).transform.GetChild (3).gameObject.SetActive (true);
			}
			
			if( ParkingInsideCrane.y == 9 && lvlNo == 21){
				transform.GetChild (4).gameObject.SetActive (false);
				col.gameObject.transform.GetChild (4).transform.GetChild (4).gameObject.SetActive (true);
			}

			if( ParkingInsideCrane.y == 11 && lvlNo == 21){
				transform.GetChild (5).gameObject.SetActive (false);
				col.gameObject.transform.GetChild (4).transform.GetChild (5).gameObject.SetActive (true);
			}
			
			//lvl23
			if( ParkingInsideCrane.y == 1 && lvlNo == 23){
				transform.GetChild (0).gameObject.SetActive (false);
				col.gameObject.transform.GetChild (4).transform.GetChild (0).gameObject.SetActive (true);
			}
			
			if( ParkingInsideCrane.y == 3 && lvlNo == 23){
				transform.GetChild (1).gameObject.SetActive (false);
				col.gameObject.transform.GetChild (4).transform.GetChild (1).gameObject.SetActive (true);
			}

			//lvl24
			if( ParkingInsideCrane.y == 1 && lvlNo == 24){
				transform.GetChild (2).gameObject.SetActive (false);
				col.gameObject.transform.GetChild (4).transform.GetChild (2).gameObject.SetActive (true);
			}
			
			if( ParkingInsideCrane.y == 3 && lvlNo == 24){
				transform.GetChild (3).gameObject.SetActive (false);
				col.gameObject.transform.GetChild (4).transform.GetChild (3).gameObject.SetActive (true);
			}

			//lvl25
			if( ParkingInsideCrane.y == 1 && lvlNo == 25){
				transform.GetChild (4).gameObject.SetActive (false);
				col.gameObject.transform.GetChild (4).transform.GetChild (4).gameObject.SetActive (true);
			}
			
			// Levels outside 1–25 and y values other than those tested fall through every branch.
			if( ParkingInsideCrane.y == 3 && lvlNo == 25){
				transform.GetChild (5).gameObject.SetActive (false);
				col.gameObject.transform.GetChild (4).transform.GetChild (5).gameObject.SetActive (true);
			}
			// Scheduled for every Hook contact, even when no branch matched. Each contact within
			// the three seconds queues another doWait. Invoke finds the method by name, so
			// renaming doWait means changing this string too.
			Invoke ("doWait", 3);
		}
	}
	/// <summary>
	/// Turning isKinematic off lets physics move the crane again. The MainCamera-tagged object must
	/// carry a VehicleCamera, which is told to switch to view 0 before the car controls come back.
	/// </summary>
	public void doWait(){
		craneWorking.GetComponent<Rigidbody>().isKinematic = false;
		GameObject.FindWithTag ("MainCamera").transform.GetComponent<VehicleCamera>().CameraSwitch (0);
		carControls.SetActive (true);

	}
}
