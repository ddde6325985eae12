using UnityEngine;

/// <summary>
/// Ends the level. It sits on the object tagged GameController2, where the parking zones and the
/// damage check find it, and shows the complete or failed panel from the HUD's allPanels.
/// </summary>
public class GamePlayController : MonoBehaviour {

	public GamePlayUIController gpuic;
	public GameObject levelCompletePanel, levelFailedPanel;

	public void Win(){
		gpuic.HideControls ();
		levelCompletePanel.SetActive (true);
	}
	// The reason is shown in the HUD's KOText, for example a collision with a pedestrian.
	public void Failed(string reason){
		gpuic.HideControls ();
		gpuic.KOText.text = reason;
		levelFailedPanel.SetActive (true);
	}
}
