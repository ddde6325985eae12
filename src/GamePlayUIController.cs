/*
 * Drives the gameplay screen: on wake it picks the lighting and skybox from the stored mode and
 * level, and on start it resets shared static state and reveals the chosen steering controls.
 * Buttons handle pause, resume, restart, next level, main menu and the bike light. Progress lives
 * in the PlayerPrefs keys LevelNo, LevelOpen, Controls and TotalCash, and Update re-reads some of
 * them every frame. Pausing freezes time with timeScale 0 and hides the controls. Resuming sets
 * timeScale back to 1 and reveals the controls through the same timed coroutine that Start uses.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class GamePlayUIController : MonoBehaviour {

	public static bool isBikeSelected=false;
	int lvlNo,unLockedLvl,carNo,controlNo,l;
	public GameObject hukBtn;
	public AmbientColors ambientColors;
	[System.Serializable]
	public class AmbientColors{
	[System.Serializable]
		public class ColorDay{
			 public float r1,b1,g1,a1;
		}
		public ColorDay colorDay;
	[System.Serializable]
		public class ColorNight{
			 public float r2,b2,g2,a2;
		}
		public ColorNight colorNight;
	}
	public GameObject carControls, arrowLeft, arrowRight, steer, gameControls;
	public Material daySky1,daySky2,daySky3,nightSky;
	public GameObject[] rewindBtn;
	public GameObject allPanels, miniMapObjs, lvlsImages;
	public GamePlayController gpc;
	public AudioClip clip;
	public AudioSource audioSource;
	public TimeController tc;
	public SetAllForLevels scriptSetAll;
	public Text missionText, insText, cashText, KOText;
	public bool isMissionTyping;
	public bool isPaused;
	public bool isPressed;
	/// <summary>
	/// Static flags shared across scripts: Starter sets isTime and isStart, pausing clears isTime,
	/// and while isRewind is true OnRewind runs every frame.
	/// </summary>
	public static bool isTime,isRewind,isStart;
	public AudioClip btnPress;
	public string mission1;
	public GameObject directionalLight;
	public GameObject envLights;

	void Awake(){
		MoPubAds.loadAd (MoPubAds._interstitialOnGpEndId);
		MoPubAds.hideBanner ();
		lvlNo = PlayerPrefs.GetInt ("LevelNo");
		PlayerPrefs.SetInt ("Mode", 0);
		if(PlayerPrefs.GetInt ("Mode") == 1 ){// night
			directionalLight.gameObject.SetActive(false);
			envLights.gameObject.SetActive(true);
			RenderSettings.skybox=nightSky;
			RenderSettings.ambientLight = new Color(ambientColors.colorNight.r2,ambientColors.colorNight.g2,ambientColors.colorNight.b2,ambientColors.colorNight.a2);
		}
		else if(PlayerPrefs.GetInt ("Mode") == 0 ){// daytime
			directionalLight.gameObject.SetActive(true);
			envLights.gameObject.SetActive(false);
			// The day skybox changes by blocks of five levels: levels 1-5 use daySky1, 6-10 use
			// daySky2 and 11-25 use daySky3, so level 7 gets daySky2. A level number outside 1-25
			// keeps the current skybox.
			if (lvlNo > 0 && lvlNo<6) {
				RenderSettings.skybox=daySky1;
			}
			else if (lvlNo > 5 && lvlNo<11) {
				RenderSettings.skybox=daySky2;
			}
			else if (lvlNo > 10 && lvlNo < 16) {
				RenderSettings.skybox=daySky3;
			}
			else if (lvlNo > 15 && lvlNo < 21) {
				RenderSettings.skybox=daySky3;
			}
			else if (lvlNo > 20 && lvlNo < 26) {
				RenderSettings.skybox=daySky3;
			}				
			RenderSettings.ambientLight = new Color(ambientColors.colorDay.r1,ambientColors.colorDay.g1,ambientColors.colorDay.b1,ambientColors.colorDay.a1);
		}
	}

	void Start () {
		MoPubAds.hideBanner ();
		Starter ();
		// Set only after Starter, so it is true for the rest of the scene.
		isBikeSelected = true;
	}
	public void Starter(){
		lvlNo = PlayerPrefs.GetInt ("LevelNo");
		unLockedLvl = PlayerPrefs.GetInt ("LevelOpen");
		controlNo = PlayerPrefs.GetInt ("Controls");
		// Zeroes the parking coordinates and restores full health before the controls are rebuilt.
		AllStaticZero ();
		// Hiding first keeps the controls off during the delays in ShowControl.
		HideControls ();
		ShowControls ();
		isTime = true;
		isStart = true;
	}

	void Update () {
		lvlNo = PlayerPrefs.GetInt ("LevelNo");
		unLockedLvl = PlayerPrefs.GetInt ("LevelOpen");
		// LevelNo must be at least 1 and no more than the number of children of lvlsImages,
		// because level n shows child n-1.
		lvlsImages.transform.GetChild(lvlNo-1).gameObject.SetActive(true);
		// The rewind buttons stay hidden while moveControl.once is false.
		if (!moveControl.once) {
			rewindBtn [0].SetActive (false);
			rewindBtn [1].SetActive (false);
		}
		if (!isPaused) {
			// Escape acts as the pause button only while play is running.
			if (Input.GetKeyUp(KeyCode.Escape)) {
				OnButtonPause ();
			}
		}
		cashText.text = PlayerPrefs.GetInt ("TotalCash").ToString ();
		if (isRewind) {
			OnRewind ();
		}
	}
	public void OnButtonMainMenu(){
		GetComponent<AudioSource> ().PlayOneShot (btnPress);
		Time.timeScale = 1.0f;
		Application.LoadLevel ("Main_Menu");
	}
	public void OnBtnOk(){
	}
	public void OnBtnLightPress(){
		if (!isPressed) {
			// Toggles the object at child path 0/0/0 under the PlayerBike-tagged object, and
			// isPressed records whether it is currently on.
			GameObject.FindWithTag ("PlayerBike").transform.GetChild (0).transform.GetChild(0).transform.GetChild(0).gameObject.SetActive (true);
			isPressed = true;
		} else if (isPressed == true) {
			GameObject.FindWithTag ("PlayerBike").transform.GetChild (0).transform.GetChild(0).transform.GetChild(0).gameObject.SetActive (false);
			isPressed = false;
		}
	}
	public void OnRewind(){	}
	public void ShowInsText(string ins){	
		insText.gameObject.SetActive (true);
		insText.text = ins;
		StartCoroutine (InsWait ());
	}
	IEnumerator InsWait(){
		// WaitForSeconds uses scaled time, so while the game is paused at timeScale 0 the message
		// stays on screen.
		yield return new WaitForSeconds (2.0f);
		insText.text = string.Empty;
		insText.gameObject.SetActive (false);
	}
	public void OnButtonNextLevel(){
		// Level 25 is the last level; pressing next there goes to level selection instead.
		if (lvlNo != 25) {
			// Only finishing the highest unlocked level unlocks another one. With LevelNo 4 and
			// LevelOpen 4 both become 5, while replaying level 2 leaves LevelOpen unchanged.
			if (lvlNo == unLockedLvl) {
				PlayerPrefs.SetInt ("LevelOpen", PlayerPrefs.GetInt ("LevelOpen") + 1);
			}
			PlayerPrefs.SetInt ("LevelNo", PlayerPrefs.GetInt ("LevelNo") + 1);
			GetComponent<AudioSource> ().PlayOneShot (btnPress);
			// The lines after this call still run in this call, resetting the panels, the time
			// scale and the statics.
			Application.LoadLevel ("Objective_Scene");
			// Hides the first six children of allPanels, so it needs at least six.
			for (int i = 0; i < 6; i++) {
				allPanels.transform.GetChild(i).gameObject.SetActive (false);
			}
			Time.timeScale = 1.0f;
			AllStaticZero ();
		} else {
			Application.LoadLevel ("Level_Selection");
		}
	}
	public void OnButtonPause(){
		hukBtn.SetActive (false);
		GetComponent<AudioSource> ().PlayOneShot (btnPress);
		// Freezing time also stalls the scaled-time waits in ShowControl and InsWait until play
		// resumes.
		Time.timeScale = 0.0f;
		isPaused = true;
		isTime = false;
		allPanels.transform.GetChild(0).gameObject.SetActive (true);
		MoPubAds.showBanner ();
		HideControls ();
	}
	public void OnButtonResumeLevel(){
		hukBtn.SetActive (true);
		GetComponent<AudioSource> ().PlayOneShot (btnPress);
		Time.timeScale = 1.0f;
		isPaused = false;
		isTime = true;
		allPanels.transform.GetChild(0).gameObject.SetActive (false);
		MoPubAds.hideBanner ();
		ShowControls ();
	}
	public void OnButtonRestartLevel(){
		MoPubAds.showAd (MoPubAds._interstitialOnGpEndId);
		Time.timeScale = 1.0f;
		Application.LoadLevel ("Objective_Scene");
		AllStaticZero ();
		GetComponent<AudioSource> ().PlayOneShot (btnPress);
	}
	/// <summary>
	/// Resets static values owned by other scripts: the parking coordinates go to 0 and
	/// HurdleDetection.health goes back to 100.
	/// </summary>
	public void AllStaticZero(){
		ParkingInsideCrane.x = 0;
		ParkingInsideCrane.y = 0;
		ParkingWarCrane.x = 0;
		ParkingWarCrane.y = 0;
		ParkingInside.x = 0;
		ParkingInside.y = 0;
		HurdleDetection.health = 100;
		l = 0;
	}
	public void ShowControls(){
		StartCoroutine (ShowControl ());
	}
	IEnumerator ShowControl(){
		MoPubAds.hideBanner ();
		yield return new WaitForSeconds (1.0f);
		// controlNo 0 shows the arrow buttons, 1 the steering wheel and 2 accelerometer steering.
		// Any other value leaves all of these as they were.
		if(controlNo == 0){
			arrowLeft.gameObject.SetActive (true);
			arrowRight.gameObject.SetActive (true);
			steer.gameObject.SetActive (false);
			this.GetComponent <accelerometerController>().enabled = false;
			this.GetComponent <SteeringWheelCanvas>().enabled = false;
		}
		else if(controlNo == 1){
			arrowLeft.gameObject.SetActive (false);
			arrowRight.gameObject.SetActive (false);
			steer.gameObject.SetActive (true);
			this.GetComponent <accelerometerController>().enabled = false;
			this.GetComponent <SteeringWheelCanvas>().enabled = true;
		}
		else if(controlNo == 2){
			arrowLeft.gameObject.SetActive (false);
			arrowRight.gameObject.SetActive (false);
			steer.gameObject.SetActive (false);
			this.GetComponent <accelerometerController>().enabled = true;
			this.GetComponent <SteeringWheelCanvas>().enabled = false;
		}
		// Game controls appear one second after the call and car controls 1.5 seconds after that,
		// 2.5 seconds in total.
		gameControls.gameObject.SetActive (true);
		yield return new WaitForSeconds (1.5f);
		carControls.gameObject.SetActive (true);
	}
	public void HideControls(){
		carControls.gameObject.SetActive (false);
		gameControls.gameObject.SetActive (false);
		miniMapObjs.gameObject.SetActive (false);
	}
}
