// Stands in for the camera follow script of the intro: the camera takes its target's pose each
// frame once a target is set. Only the called member is here.
using UnityEngine;

public class SmoothFollow : MonoBehaviour {
	public Transform target;

	public void SetTarget (Transform t) {
		target = t;
	}

	void Update () {
		if (target) {
			transform.position = target.position;
			transform.rotation = target.rotation;
		}
	}
}
