/*
 * Colours this sprite green while ParkingInside.parked equals 1 and yellow otherwise; an object
 * named REF also disables its animation while parked.
 */
using UnityEngine;

public class OnPerfectParkColor : MonoBehaviour {
	void Start () {		
	}
	void Update () {
		if (ParkingInside.parked == 1) {
			transform.GetComponent<SpriteRenderer> ().color = Color.green;
			if (transform.name == "REF")
				transform.GetComponent<Animation> ().enabled = false;
		}
		else
			transform.GetComponent<SpriteRenderer> ().color = Color.yellow;
	}
}
