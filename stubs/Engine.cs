// Stands in for the Unity engine: objects, components and the frame loop, with only what the
// scripts use. There is no scene file, renderer or physics world: a host builds the objects, sends
// the contacts with SendMessage and runs the frames with Engine.Run.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	public class Object {
		public virtual string name { get; set; }

		// A missing object tests false, as in "if (target)".
		public static implicit operator bool (Object o) {
			return !ReferenceEquals (o, null);
		}

		/// <summary>
		/// The clone is a new object with the original's name and tag at the given pose; there are
		/// no meshes or effects to copy.
		/// </summary>
		public static GameObject Instantiate (GameObject original, Vector3 position, Quaternion rotation) {
			GameObject clone = new GameObject (original.name + "(Clone)");
			clone.tag = original.tag;
			clone.transform.position = position;
			clone.transform.rotation = rotation;
			return clone;
		}
	}

	public class GameObject : Object {
		internal static readonly List<GameObject> scene = new List<GameObject> ();
		internal readonly List<Component> components = new List<Component> ();
		public string tag = "Untagged";
		public bool activeSelf { get; private set; } = true;

		// A new object goes into the scene at once, with its Transform as the first component.
		public GameObject (string name) {
			this.name = name;
			AddComponent<Transform> ();
			scene.Add (this);
		}

		public GameObject gameObject { get { return this; } }
		public Transform transform { get { return (Transform)components [0]; } }
		internal bool activeInHierarchy {
			get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive (bool value) {
			activeSelf = value;
		}

		public T AddComponent<T> () where T : Component, new () {
			T component = new T ();
			component.gameObject = this;
			Engine.Serialize (component);
			components.Add (component);
			return component;
		}

		public T GetComponent<T> () {
			return components.OfType<T> ().FirstOrDefault ();
		}

		public static GameObject FindWithTag (string tag) {
			return scene.FirstOrDefault (o => o.tag == tag && o.activeInHierarchy);
		}

		/// <summary>
		/// Calls the method, whatever its access, on each script of this object. The host plays the
		/// physics engine's OnTriggerEnter, OnTriggerExit and OnCollisionEnter with it. An inactive
		/// object gets no message.
		/// </summary>
		public void SendMessage (string methodName, object value) {
			if (!activeInHierarchy)
				return;
			foreach (MonoBehaviour script in components.OfType<MonoBehaviour> ().ToList ())
				Engine.Call (script, methodName, value);
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

		public T GetComponent<T> () {
			return gameObject.GetComponent<T> ();
		}
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	/// <summary>
	/// Positions and rotations are kept in world space on each object: moving a parent does not
	/// carry its children.
	/// </summary>
	public class Transform : Component {
		readonly List<Transform> children = new List<Transform> ();
		public Transform parent { get; private set; }
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;

		public Vector3 right { get { return TransformDirection (Vector3.right); } }

		public void SetParent (Transform p) {
			if (parent != null) parent.children.Remove (this);
			parent = p;
			if (p != null) p.children.Add (this);
		}

		public Transform GetChild (int index) {
			return children [index];
		}

		public Vector3 TransformDirection (Vector3 direction) {
			return rotation * direction;
		}

		// Angles in degrees, turned about the object's own axes: z, then x, then y.
		public void Rotate (float xAngle, float yAngle, float zAngle) {
			const float deg = MathF.PI / 180f;
			rotation.q = rotation.q * System.Numerics.Quaternion.CreateFromYawPitchRoll (yAngle * deg, xAngle * deg, zAngle * deg);
		}

		public void LookAt (Transform target) {
			LookAt (target.position);
		}

		// Turns the object's forward (z) axis toward the point, keeping its up side up.
		public void LookAt (Vector3 worldPosition) {
			System.Numerics.Vector3 z = (worldPosition - position).N;
			if (z.LengthSquared () == 0) return;
			z = System.Numerics.Vector3.Normalize (z);
			System.Numerics.Vector3 x = System.Numerics.Vector3.Normalize (System.Numerics.Vector3.Cross (System.Numerics.Vector3.UnitY, z));
			System.Numerics.Vector3 y = System.Numerics.Vector3.Cross (z, x);
			rotation.q = System.Numerics.Quaternion.CreateFromRotationMatrix (new System.Numerics.Matrix4x4 (
				x.X, x.Y, x.Z, 0, y.X, y.Y, y.Z, 0, z.X, z.Y, z.Z, 0, 0, 0, 0, 1));
		}
	}

	public class MonoBehaviour : Behaviour {
		internal bool awoken, started;

		// Runs the routine to its first yield at once; the frame loop goes on with it.
		public void StartCoroutine (IEnumerator routine) {
			Engine.Resume (new Engine.Pending { owner = this, routine = routine });
		}

		public void StopAllCoroutines () {
			Engine.Stop (this);
		}

		public void Invoke (string methodName, float time) {
			Engine.Wait (new Engine.Pending { owner = this, method = methodName }, time);
		}

		public static void print (object message) {
			Debug.Log (message);
		}
	}

	/// <summary>
	/// The host's side of the engine: the frame loop that the engine runs on a scene. Each frame
	/// is 0.02 s, scaled by Time.timeScale; waits count scaled time, so a timeScale of 0 holds
	/// them while Update goes on.
	/// </summary>
	public static class Engine {
		const float frameLength = 0.02f;
		static double now;
		static int frameCount;
		static readonly List<Pending> pending = new List<Pending> ();
		static Pending running;
		internal static readonly HashSet<KeyCode> pressed = new HashSet<KeyCode> ();

		internal class Pending {
			public MonoBehaviour owner;
			public IEnumerator routine;
			public string method;
			public double at;
			public int frame;
			public bool stopped;
		}

		// Runs the frames that fit in the given seconds of unscaled time.
		public static void Run (float seconds) {
			for (int f = (int)Math.Round (seconds / frameLength); f > 0; f--)
				Frame ();
		}

		// The key is down, and up again, in the next frame.
		public static void Press (KeyCode key) {
			pressed.Add (key);
		}

		// Unloads the scene for the next one; PlayerPrefs, Time.timeScale and static fields stay.
		public static void NewScene () {
			GameObject.scene.Clear ();
			pending.Clear ();
			pressed.Clear ();
			Application.requestedLevel = null;
		}

		static void Frame () {
			Time.deltaTime = frameLength * Time.timeScale;
			now += Time.deltaTime;
			frameCount++;
			foreach (MonoBehaviour script in Live ().Where (s => !s.awoken)) {
				script.awoken = true;
				Call (script, "Awake");
			}
			foreach (MonoBehaviour script in Live ().Where (s => !s.started && s.enabled)) {
				script.started = true;
				Call (script, "Start");
			}
			foreach (MonoBehaviour script in Live ().Where (s => s.started && s.enabled))
				Call (script, "Update");
			foreach (Pending p in pending.ToList ()) {
				if (p.stopped || p.frame == frameCount || now + 1e-6 < p.at)
					continue;
				pending.Remove (p);
				if (p.routine == null)
					Call (p.owner, p.method);
				else
					Resume (p);
			}
			pressed.Clear ();
		}

		// The scripts of active objects, each object looked at as the loop reaches it.
		static IEnumerable<MonoBehaviour> Live () {
			return GameObject.scene.ToList ().Where (o => o.activeInHierarchy)
				.SelectMany (o => o.components.OfType<MonoBehaviour> ().ToList ());
		}

		internal static void Resume (Pending p) {
			Pending outer = running;
			running = p;
			bool more = p.routine.MoveNext ();
			running = outer;
			if (more && !p.stopped) {
				WaitForSeconds wait = p.routine.Current as WaitForSeconds;
				Wait (p, wait == null ? 0 : wait.seconds);
			}
		}

		internal static void Wait (Pending p, float seconds) {
			p.at = now + seconds;
			p.frame = frameCount;
			pending.Add (p);
		}

		internal static void Stop (MonoBehaviour owner) {
			foreach (Pending p in pending.Where (p => p.owner == owner && p.routine != null))
				p.stopped = true;
			pending.RemoveAll (p => p.stopped);
			if (running != null && running.owner == owner)
				running.stopped = true;
		}

		internal static void Call (MonoBehaviour script, string method, object value = null) {
			MethodInfo m = script.GetType ().GetMethod (method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m != null)
				m.Invoke (script, BindingFlags.DoNotWrapExceptions, null, m.GetParameters ().Length == 0 ? null : new [] { value }, null);
		}

		// As the engine's serializer does, a public field of a [Serializable] class gets an instance.
		internal static void Serialize (object o) {
			foreach (FieldInfo f in o.GetType ().GetFields (BindingFlags.Instance | BindingFlags.Public)) {
				if (f.FieldType.IsClass && f.FieldType.IsDefined (typeof (SerializableAttribute), false)
					&& f.FieldType.GetConstructor (Type.EmptyTypes) != null && f.GetValue (o) == null) {
					object value = Activator.CreateInstance (f.FieldType);
					Serialize (value);
					f.SetValue (o, value);
				}
			}
		}
	}
}
