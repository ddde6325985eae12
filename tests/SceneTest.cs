using System;
using UnityEngine;
using Xunit;

// The engine's state is static, as it is in the engine, so the tests run one at a time.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// Each test starts on an empty scene with nothing saved, as on a fresh install.
/// </summary>
public abstract class SceneTest {

	protected SceneTest () {
		Engine.NewScene ();
		PlayerPrefs.DeleteAll ();
		Time.timeScale = 1f;
		MoPubAds.asked.Clear ();
	}

	// A vehicle with the given tag, as the physics engine hands it to a trigger.
	protected static Collider Vehicle (string tag) {
		GameObject o = Scenes.Obj (tag);
		o.tag = tag;
		o.AddComponent<Rigidbody> ();
		return o.AddComponent<BoxCollider> ();
	}

	protected static void Near (Vector3 expected, Vector3 actual) {
		Assert.True (Math.Abs (expected.x - actual.x) + Math.Abs (expected.y - actual.y) + Math.Abs (expected.z - actual.z) < 1e-3,
			$"expected ({expected.x}, {expected.y}, {expected.z}), got ({actual.x}, {actual.y}, {actual.z})");
	}

	// Game_Play of the level, run until the controls are shown.
	protected static Level Play (int lvlNo) {
		PlayerPrefs.SetInt ("LevelNo", lvlNo);
		PlayerPrefs.SetInt ("LevelOpen", lvlNo);
		Level l = Scenes.GamePlay ();
		Engine.Run (3f);
		return l;
	}
}
