using UnityEngine;

public class LookAtPlayer : MonoBehaviour {

	private Transform target;
	public Transform playerBike;

	// Use this for initialization
	void Start () {
		playerBike=GameObject.FindWithTag("Player").transform;
		target = playerBike;

	}
	
	// Update is called once per frame
	void Update () {
		// Stops turning once the player object is destroyed.
		if (target) {
			transform.LookAt (target.position);
		}
	}
}
