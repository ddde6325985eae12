/*
 * Opens the gate when a PCar-tagged collider enters this trigger and closes it on exit. Closing
 * plays the same clip backwards.
 */
using UnityEngine;
using System.Collections;

public class PoliceStationGate : MonoBehaviour {
	public GameObject gate;
	
	public Animation anim1;
	// Use this for initialization
	void Start () {
		// Replaces any inspector value with the Animation found on gate.
		anim1 = gate.transform.GetComponent<Animation>();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter(Collider col){
		if( col.gameObject.tag == "PCar" ){
			anim1.GetComponent<Animation>()["StationGateOpen"].speed = 1;
			anim1.GetComponent<Animation>().Play("StationGateOpen");
		}
	}
	
	void OnTriggerExit(Collider col){
		if( col.gameObject.tag == "PCar" ){
			// A speed of -1 plays the clip in reverse. Setting time to the clip's length starts
			// that playback from the final, open frame.
			anim1.GetComponent<Animation>()["StationGateOpen"].speed = -1;
			anim1.GetComponent<Animation>()["StationGateOpen"].time = anim1.GetComponent<Animation>()["StationGateOpen"].length;
			anim1.GetComponent<Animation>().Play("StationGateOpen");
		}
	}
	
	
	IEnumerator WWait()
	{
		yield return new WaitForSeconds(2.5f);
	}
	
}
