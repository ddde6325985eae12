using UnityEngine;
using System.Collections;

/// <summary>
/// Finishes a truck level: when a collider tagged PlayerTruck enters, the truck is frozen, the
/// marker is hidden and both truck parts are snapped to their reset transforms. A second later the
/// plus effect plays, and goWin adds 100 to the saved TotalCash and calls Win.
/// </summary>
public class ParkingTruck : MonoBehaviour {
	public GameObject resetPosFront;
	public GameObject resetPosBack;
	public GameObject truckFront;
	public GameObject truckBack;

	public GamePlayController gpc;
	public GameObject plus;

	// Use this for initialization
	void Start () 
	{
		
	}
	
	// Update is called once per frame
	void Update () 
	{
		
	}
	void OnTriggerEnter(Collider col)
	{
		Debug.Log(col.gameObject.name + " in col"  );
		if(col.gameObject.tag == "PlayerTruck")
		{
			Debug.Log(col.gameObject.name + " in if"  );
			// The Rigidbody made kinematic belongs to the first object found with the PlayerTruck
			// tag, which need not be col.
			GameObject.FindWithTag("PlayerTruck").GetComponent<Rigidbody>().isKinematic = true;
			GetComponent<MeshRenderer>().enabled = false;
			transform.GetChild(0).GetComponent<MeshRenderer>().enabled = false;
			transform.GetChild(1).GetComponent<MeshRenderer>().enabled = false;
			truckFront.gameObject.transform.position = resetPosFront.transform.position;
			truckFront.gameObject.transform.rotation = resetPosFront.transform.rotation;
			truckBack.gameObject.transform.position = resetPosBack.transform.position;
			truckBack.gameObject.transform.rotation = resetPosBack.transform.rotation;
			StartCoroutine(WWait());
		}
	}
	IEnumerator WWait()
	{
		yield return new WaitForSeconds(1f);
		plus.gameObject.SetActive(true);
		plus.transform.GetComponent<Animation>().enabled = true;
		// goWin runs 1.5 seconds after the effect starts, hides it again and then reports the win.
		Invoke("goWin",1.5f);
	}

	void goWin()
	{
		PlayerPrefs.SetInt ("TotalCash", PlayerPrefs.GetInt ("TotalCash") + 100);
		plus.gameObject.SetActive(false);
		plus.transform.GetComponent<Animation>().enabled = false;
		gpc.Win();
	}
}
