/*
 * Tracks the bike's health in a static field that GamePlayUIController also resets, and draws it
 * on a fill bar every frame. A collision with anything not tagged Street, Passenger, GPlane or
 * digger spawns sparks, plays the crash sound, vibrates the device and takes 10 health, at most
 * once per one-second window. Touching a Passenger, or health reaching zero, reports failure to
 * the GamePlayController on the GameController2-tagged object.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
public class HurdleDetection : MonoBehaviour {

	RaycastHit hit;
	Vector3  right,down;
	public Image healthBar;
	public GameObject spark;
	bool once;
	public static int health=100;
	int maxHealth=100,truckNo;
	public AudioClip crashS;
	float timeInHours, distanceTravelled;

	// Use this for initialization
	void Start () {
		// The static value outlives scene reloads, so it is reset on every Start.
		health = maxHealth;
	}
	
	// Update is called once per frame
	void Update () {
		right = transform.TransformDirection(Vector3.right);
		Debug.DrawRay(transform.position + transform.right, right, Color.red);

		if(Physics.Raycast(transform.position + transform.right, right, out hit, 5.0f))
		{
			if (hit.collider.tag == "SideCol") {
			}
		}
			// For example, health 40 of 100 gives a fill of 0.4.
			healthBar.fillAmount=(float)health/maxHealth;
	}

	void OnCollisionEnter(Collision col){
		Debug.Log ("OnEnter " + col.gameObject.name);
		if (col.gameObject.tag != "Street" && col.gameObject.tag != "Passenger" && col.gameObject.tag != "GPlane" && col.gameObject.tag != "digger") {
			if ((col.transform != transform) && (col.contacts.Length != 0)) {
				// Each contact point gets its own spark, crash sound and vibration.
				for (int i = 0; i < col.contacts.Length; i++) {
					Instantiate (spark, col.contacts [i].point, Quaternion.identity);
					GetComponent<AudioSource>().PlayOneShot (crashS);
					Handheld.Vibrate();
				}
			}

			// once allows one 10-point hit until WWait clears it one second after a collision.
			if (!once) {
				Hit (10);
				once=true;
			}
			StartCoroutine (WWait ());
		}
		if (col.gameObject.tag == "Passenger") {
			GameObject.FindWithTag ("GameController2").GetComponent<GamePlayController>().Failed("Collision with Pedestrian!!");
		}
	}
	void OnCollisionExit(Collision col){
		if (col.gameObject.tag != "Street" && col.gameObject.tag != "Passenger" && col.gameObject.tag != "GPlane") {
			Debug.Log ("OnExit " + col.gameObject.name);
		}
	}
	IEnumerator WWait(){
		yield return new WaitForSeconds (1.0f);
		once = false;
	}
	public void OnRefreshBtn(){
		// Lifts the object 3 units on the y axis and keeps x and z.
		transform.position =new Vector3(transform.position.x,transform.position.y+3,transform.position.z);//for reposition in each lvl
	}
	public void Hit(int damage){
		// Health can fall below zero, and each hit that leaves it at or below zero calls Failed,
		// so ten 10-point hits from 100 end the run.
		health = health - damage;
		if (health <= 0) {
			GameObject.FindWithTag ("GameController2").GetComponent<GamePlayController>().Failed("Bike critically damaged!\n Start over by pressing the RESTART button");
		}
	}
}
