/*
 * Alternates the crane hook between pick and drop by playing the attached Animation's "Pick" and
 * "Drop" clips on successive presses.
 */
using UnityEngine;
using UnityEngine.UI;

public class CraneControls : MonoBehaviour
{
	public static bool isHukOpen = false;
	int lvlNo;
	public GameObject hookBtn;
	public int i;
	bool once = true;


	void Start ()
	{
		// The hook button starts disabled.
		hookBtn.transform.GetComponent<Button> ().interactable = false;
	}

	void Update ()
	{
	}

	public void OnCraneHuk ()
	{
		// Press count cycles 1, 2: the first press plays Pick, the second plays Drop and resets to
		// 0.
		i++;
		if (i == 1) {
			OnCraneHukOpen ();
		}
		if (i == 2) {    
			OnCraneHukClose ();   
			i = 0;
		}
	}

	public void OnCraneHukOpen ()
	{
		gameObject.GetComponent<Animation> ().Play ("Pick");
	}

	public void OnCraneHukClose ()  
	{              
		gameObject.GetComponent<Animation> ().Play ("Drop");  
	}
}
