// Stands in for the UI tween that pulses the hook button; the scripts only enable and disable it.
using UnityEngine;

public class TweenScale : MonoBehaviour { }
