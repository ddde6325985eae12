// Stands in for the Unity engine's UI components, with only what the scripts use. Nothing is
// drawn: each holds the state that a screen would show.
namespace UnityEngine.UI {

	public class Text : Behaviour {
		public string text = "";
		public Color color = Color.black;
	}

	public class Image : Behaviour {
		public Color color = Color.white;
		public float fillAmount = 1f;
	}

	// The host calls the handler that a click would call, while the button is interactable.
	public class Button : Behaviour {
		public bool interactable = true;
	}

	public class Slider : Behaviour {
		public float value;
	}
}
