/*
 * Picks the vehicle and scene props for the saved level before other scripts start. In Start it
 * clears the LevelCash preference.
 */
using UnityEngine;

public class SetAllForLevels : MonoBehaviour {

	public GameObject frontTruckPlayer, backTruckPlayer, fullTruckPlayer;
	public GameObject frontTruckCity, backTruckCity, fullTruckCity, fullTruckDesert;
	public GameObject craneCity, craneDesert;
	public GamePlayUIController gpuicScript;
	public Transform mainCamera;

	int lvlNo, vehicleNo;

	void Awake()
	{
		lvlNo = PlayerPrefs.GetInt ("LevelNo");

		// Levels are grouped by remainder mod 5. Remainder 1 gives vehicle 0 with the city crane
		// and city truck, and remainder 2 gives vehicle 1 with the player truck and no crane.
		// Everything else, such as level 14 or an unset LevelNo, which reads as 0, gives vehicle 2
		// with the desert crane and truck.
		if (lvlNo == 1 || lvlNo == 6 || lvlNo == 11 || lvlNo ==16 || lvlNo == 21) {
			// VehicleNo is written in Awake so that Start methods in the scene already see the new
			// value.
			PlayerPrefs.SetInt ("VehicleNo", 0);
			craneDesert.gameObject.SetActive (false);
			craneCity.gameObject.SetActive (true);
			fullTruckCity.gameObject.SetActive (true);
			fullTruckPlayer.gameObject.SetActive (false);
			fullTruckDesert.gameObject.SetActive (false);
		} else if (lvlNo == 2 || lvlNo == 7 || lvlNo == 12 || lvlNo ==17 || lvlNo == 22) {
			PlayerPrefs.SetInt ("VehicleNo", 1);

			craneCity.gameObject.SetActive (false);
			fullTruckCity.gameObject.SetActive (false);
			fullTruckPlayer.gameObject.SetActive (true);
			fullTruckDesert.gameObject.SetActive (false);
			craneDesert.gameObject.SetActive (false);
		} else {
			PlayerPrefs.SetInt ("VehicleNo", 2);
			fullTruckPlayer.gameObject.SetActive (false);
			craneCity.gameObject.SetActive (false);
			fullTruckCity.gameObject.SetActive (false);
			fullTruckDesert.gameObject.SetActive (true);
			craneDesert.gameObject.SetActive (true);

		}
	}

	// Use this for initialization
	void Start () {

	Starter ();
	mainCamera = GameObject.FindWithTag ("MainCamera").transform;
	// Each level begins with zero LevelCash.
	PlayerPrefs.SetInt ("LevelCash",0);
	}

	public void Starter (){
		lvlNo = PlayerPrefs.GetInt ("LevelNo");
		SetterForAll ();
	}
	
	// Update is called once per frame
	void Update () {	

		// Refreshed every frame from PlayerPrefs, so values written elsewhere show up here.
		lvlNo = PlayerPrefs.GetInt ("LevelNo");
		vehicleNo = PlayerPrefs.GetInt ("VehicleNo");

	}

	public void SetterForAll(){

		Debug.Log ("Setting all from setter");
	}
	
}
