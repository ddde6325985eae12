// Stands in for the vehicle and control kit that the scripts drive: the vehicle camera, the
// vehicle's drive input and the steering-wheel and tilt controls. Only the called members are
// here; there is no car physics.
using UnityEngine;

public class VehicleCamera : MonoBehaviour {
	public int view;

	// Selects which of the camera's views is shown: 0 follows the vehicle, 1 looks at the work.
	public void CameraSwitch (int index) {
		view = index;
	}
}

public class VehicleControl : MonoBehaviour {
	public float accelForward;

	// Sets the forward acceleration input, from 0 (none) to 1.
	public void CarAccelForward (float amount) {
		accelForward = amount;
	}
}

// The scripts only enable and disable these two control schemes.
public class accelerometerController : MonoBehaviour { }

public class SteeringWheelCanvas : MonoBehaviour { }
