/*
 * Turns this object every frame to face the object tagged ParkSpot.
 */
using UnityEngine;

public class LookAtParkingArrow : MonoBehaviour {
    private Transform target;

	void Start () {		

	}
	void Update () {		
		target=GameObject.FindWithTag("ParkSpot").transform;	
		transform.LookAt (target.transform.position);
	}
}
