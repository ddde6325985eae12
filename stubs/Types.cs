// Stands in for the Unity engine's values, plain components and static services, with only what
// the scripts use. There is no renderer, audio device, physics world or handset: what would be
// drawn, played or felt is recorded or dropped, as each type says.
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine {

	public struct Vector3 {
		public float x, y, z;

		public Vector3 (float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 right { get { return new Vector3 (1, 0, 0); } }
		internal System.Numerics.Vector3 N { get { return new System.Numerics.Vector3 (x, y, z); } }
		internal static Vector3 From (System.Numerics.Vector3 v) { return new Vector3 (v.X, v.Y, v.Z); }

		public static Vector3 operator + (Vector3 a, Vector3 b) { return From (a.N + b.N); }
		public static Vector3 operator - (Vector3 a, Vector3 b) { return From (a.N - b.N); }

		// Steps toward the target by at most maxDistanceDelta, landing on it rather than passing it.
		public static Vector3 MoveTowards (Vector3 current, Vector3 target, float maxDistanceDelta) {
			System.Numerics.Vector3 d = target.N - current.N;
			float distance = d.Length ();
			if (distance <= maxDistanceDelta)
				return target;
			return From (current.N + d / distance * maxDistanceDelta);
		}
	}

	public struct Quaternion {
		internal System.Numerics.Quaternion q;

		public static Quaternion identity { get { return new Quaternion { q = System.Numerics.Quaternion.Identity }; } }

		public static Vector3 operator * (Quaternion rotation, Vector3 point) {
			return Vector3.From (System.Numerics.Vector3.Transform (point.N, rotation.q));
		}
	}

	public struct Color {
		public float r, g, b, a;

		public Color (float r, float g, float b, float a) {
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public static Color green { get { return new Color (0, 1, 0, 1); } }
		public static Color yellow { get { return new Color (1, 0.92f, 0.016f, 1); } }
		public static Color white { get { return new Color (1, 1, 1, 1); } }
		public static Color black { get { return new Color (0, 0, 0, 1); } }
		public static Color red { get { return new Color (1, 0, 0, 1); } }

		public static Color operator + (Color x, Color y) { return new Color (x.r + y.r, x.g + y.g, x.b + y.b, x.a + y.a); }
		public static Color operator - (Color x, Color y) { return new Color (x.r - y.r, x.g - y.g, x.b - y.b, x.a - y.a); }
	}

	public class Material : Object { }

	public class AudioClip : Object { }

	// No audio device: the clips played are listed.
	public class AudioSource : Behaviour {
		public readonly List<AudioClip> played = new List<AudioClip> ();

		public void PlayOneShot (AudioClip clip) {
			played.Add (clip);
		}
	}

	public class AnimationState {
		public float speed = 1, time, length = 1;
	}

	// No animator: each clip has a state, made when first asked for, and the clips played are listed;
	// the state's speed tells forward from backward.
	public class Animation : Behaviour {
		readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState> ();
		public readonly List<string> played = new List<string> ();

		public AnimationState this [string name] {
			get {
				if (!states.ContainsKey (name))
					states [name] = new AnimationState ();
				return states [name];
			}
		}

		public bool Play (string animation) {
			played.Add (animation);
			return true;
		}
	}

	public class Rigidbody : Component {
		public bool isKinematic;
	}

	public class Collider : Component {
		public bool enabled = true;
	}

	public class BoxCollider : Collider { }

	public class MeshRenderer : Component {
		public bool enabled = true;
	}

	public class SpriteRenderer : Component {
		public Color color = Color.white;
	}

	public struct ContactPoint {
		public Vector3 point;
	}

	// A contact as the host reports it: the other object and the points where they touch.
	public class Collision {
		public Collision (GameObject other, params Vector3 [] points) {
			gameObject = other;
			contacts = points.Select (p => new ContactPoint { point = p }).ToArray ();
		}

		public GameObject gameObject { get; }
		public Transform transform { get { return gameObject.transform; } }
		public ContactPoint [] contacts { get; }
	}

	public struct RaycastHit {
		public Collider collider;
	}

	// No physics world: a ray hits nothing.
	public static class Physics {
		public static bool Raycast (Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance) {
			hitInfo = default (RaycastHit);
			return false;
		}
	}

	// No console window: messages and rays are dropped.
	public static class Debug {
		public static void Log (object message) { }
		public static void DrawRay (Vector3 start, Vector3 dir, Color color) { }
	}

	// No handset to shake.
	public static class Handheld {
		public static void Vibrate () { }
	}

	public static class Time {
		public static float timeScale = 1f;
		public static float deltaTime;
	}

	public class WaitForSeconds {
		internal readonly float seconds;

		public WaitForSeconds (float seconds) {
			this.seconds = seconds;
		}
	}

	// Saved settings, kept in memory for the run.
	public static class PlayerPrefs {
		static readonly Dictionary<string, int> ints = new Dictionary<string, int> ();

		public static int GetInt (string key) {
			return ints.TryGetValue (key, out int value) ? value : 0;
		}

		public static void SetInt (string key, int value) {
			ints [key] = value;
		}

		public static void DeleteAll () {
			ints.Clear ();
		}
	}

	public enum KeyCode { Return, Escape }

	// A key pressed by the host with Engine.Press goes down and up in the next frame.
	public static class Input {
		public static bool GetKeyDown (KeyCode key) { return Engine.pressed.Contains (key); }
		public static bool GetKeyUp (KeyCode key) { return Engine.pressed.Contains (key); }
	}

	public static class Application {
		// The scene asked for last; the host builds it.
		public static string requestedLevel;

		public static void LoadLevel (string name) {
			requestedLevel = name;
		}

		// No renderer: the file is written blank, as a placeholder.
		public static void CaptureScreenshot (string filename, int superSize) {
			File.WriteAllBytes (filename, new byte [0]);
		}
	}

	public static class RenderSettings {
		public static Material skybox;
		public static Color ambientLight;
	}
}
