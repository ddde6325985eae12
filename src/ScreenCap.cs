using UnityEngine;

public class ScreenCap : MonoBehaviour {

	// Update is called once per frame
	void Update () {
		// The counter is kept in PlayerPrefs, so numbering continues across sessions and earlier
		// screenshot files are not overwritten.
		if( Input.GetKeyDown (KeyCode.Return)){
			// The second argument is the supersize factor: the image is saved at 9 times the
			// screen resolution. For example, a 1280x720 screen gives an 11520x6480 image.
			Application.CaptureScreenshot ("Screen"+PlayerPrefs.GetInt("Screen")+".png", 9);
			PlayerPrefs.SetInt ("Screen",PlayerPrefs.GetInt("Screen")+1);
		}
	}
}
