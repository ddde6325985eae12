using UnityEngine;

/// <summary>
/// The level timer's script. GamePlayUIController only holds a reference to it.
/// </summary>
public class TimeController : MonoBehaviour {
}
