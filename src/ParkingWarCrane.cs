using UnityEngine;
using System.Collections;
using UnityEngine.UI;

/// <summary>
/// Counts crane arrivals at a chain of spots: each trigger snaps the crane to craneWar and freezes
/// it, and a second later it re-enables the hook button and advances the shared static x and y.
/// When y reaches tpark.Length, both are reset to zero and Win is called.
/// </summary>
public class ParkingWarCrane : MonoBehaviour {


	public GameObject[] tpark;
	bool onetimeMoney;
	bool once;
	public static int parked = 0;
	public Transform craneWar;
	public GamePlayController gpc;
	public static int x;
	public static int y;

	void Awake()
	{

	}
	void Start () {
		gpc = GameObject.FindWithTag ("GameController2").transform.GetComponent<GamePlayController>();
		onetimeMoney = true;

	}
	
	// Update is called once per frame
	void Update () {
	}

	void OnTriggerEnter (Collider col) {
		if (col.gameObject.tag == "Crane") {
			col.transform.position = craneWar.position;
			col.transform.rotation = craneWar.rotation;
			// Disabling this spot's collider stops the same spot from counting twice.
			GetComponent<BoxCollider> ().enabled =false;
			col.gameObject.GetComponent<Rigidbody>().isKinematic = true;
			StartCoroutine (WWait());

			Debug.Log("y is " + y);

		}
	}
	IEnumerator WWait ()
	{
		y++;
		yield return new WaitForSeconds(1f);
		GameObject.FindWithTag("HookBtn").transform.GetComponent<Button>().interactable = true;
		GameObject.FindWithTag("HookBtn").transform.GetComponent<TweenScale>().enabled = true;
		SetParking ();
	}

	void SetParking ()
	{
		Debug.Log (x + " sp x");
		Debug.Log (y + " sp y");
		// Because x and y are static, they keep their values across scene loads, so resetting them
		// here lets the chain start again from the first spot.
		if (y == tpark.Length) {
			Debug.Log ("Parked");

			y = 0;
			x = 0;
			gpc.Win ();
			 
		} 
		else {
			{
				tpark [x].gameObject.SetActive (false);
				tpark [x + 1].gameObject.SetActive (true);
				x++;
				Debug.Log (")");
			}
		}
	}

}
