using UnityEngine;

/// <summary>
/// The rewind buttons are shown only while once is true; GamePlayUIController hides them every
/// frame otherwise.
/// </summary>
public class moveControl : MonoBehaviour {
	public static bool once;
}
