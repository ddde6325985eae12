/*
 * Turns this object every frame to face targetToMove and moves it toward the target at speed units
 * per second.
 */
using UnityEngine;

public class MoveToTarget : MonoBehaviour {
	public Transform targetToMove;
	public float speed = 1.8f;
	private int lvlNo;
		
	void Start () {
	}
	void Update () {
		// Step scales with frame time, and MoveTowards never overshoots the target.
		float step = speed*Time.deltaTime;
		transform.LookAt(targetToMove.transform);
		transform.position = Vector3.MoveTowards(transform.position, targetToMove.position, step);
	}
}
