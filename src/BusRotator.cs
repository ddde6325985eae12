using UnityEngine;

public class BusRotator : MonoBehaviour
{

    public float rotationSpeed = 0.5f;

    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
        // Turns in degrees per frame, so at 60 fps a value of 0.5 gives 30°/s, one full turn every
        // 12 s.
        transform.Rotate(0, rotationSpeed, 0);

    }
}
