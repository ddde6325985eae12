/*
 * Settings screen that stores the day or night mode and the control scheme in PlayerPrefs. It also
 * loads the previous or next menu scene. Each button plays the click sound through this object's
 * AudioSource.
 */
using UnityEngine;
using UnityEngine.UI;

public class SettingsController : MonoBehaviour {

	public Button arrowBtn, steerBtn, tiltBtn;
	public Slider modeSlider;
	public Text dayNightText;
	
	// Audio Clips
	public AudioClip btnPress;
	
	void Awake () {
	}
	
	void Start () {
		dayNightText.text = "Day Time Mode";
		// Restores the saved mode, 0 or 1. Update then rewrites the label and colour to match.
		modeSlider.value = PlayerPrefs.GetInt ("Mode");
	}

	void Update () {
		// Runs each frame and saves the slider at once. Slider values other than exactly 0 or 1
		// change nothing.
		if (modeSlider.value == 0) {
			PlayerPrefs.SetInt ("Mode", 0);
			dayNightText.text = "Day Time Mode";
			dayNightText.color = Color.white;
		} else if (modeSlider.value == 1) {
			PlayerPrefs.SetInt ("Mode", 1);
			dayNightText.text = "Night Time Mode";
			dayNightText.color = Color.black;
		}
	}
	
	public void OnBtnArrow(){
		GetComponent<AudioSource>().PlayOneShot(btnPress);
		// Controls stores 0 for arrows, 1 for steering and 2 for tilt. The chosen scheme's button
		// is disabled, so one button always marks the current choice.
		arrowBtn.interactable = false;
		steerBtn.interactable = true;
		tiltBtn.interactable = true;
		
		PlayerPrefs.SetInt ("Controls", 0);
	}
	
	public void OnBtnSteer(){
		GetComponent<AudioSource>().PlayOneShot(btnPress);
		arrowBtn.interactable = true;
		steerBtn.interactable = false;
		tiltBtn.interactable = true;
		
		PlayerPrefs.SetInt ("Controls", 1);
	}
	
	public void OnBtnTilt(){
		GetComponent<AudioSource>().PlayOneShot(btnPress);
		arrowBtn.interactable = true;
		steerBtn.interactable = true;
		tiltBtn.interactable = false;
		
		PlayerPrefs.SetInt ("Controls", 2);
	}
	
	public void OnBtnBack(){
		GetComponent<AudioSource>().PlayOneShot(btnPress);
		Application.LoadLevel("Main_Menu");
	}

	public void OnBtnNext(){
		GetComponent<AudioSource>().PlayOneShot(btnPress);
		Application.LoadLevel("Level_Selection");
	}
}
