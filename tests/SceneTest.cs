using System;
using System.IO;
using UnityEngine;
using Xunit;

// The stand-in engine keeps static state: the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts from a fresh scene, and builds the objects its job needs as a scene would.
public abstract class SceneTest {
	protected SceneTest() {
		Host.NewScene();
	}

	protected static T Add<T>(string name, float x = 0, float y = 0) where T : Component, new() {
		var g = new GameObject(name);
		g.transform.position = new Vector3(x, y);
		return g.AddComponent<T>();
	}

	protected static Camera MainCamera() {
		Camera camera = Add<Camera>("camera");
		camera.tag = "MainCamera";
		return camera;
	}

	// A prefab of a score popup: a GUIText with AddtoScore_Popup.
	protected static Transform Popup() {
		GameObject popup = Host.Prefab("popup");
		popup.AddComponent<GUIText>();
		popup.AddComponent<AddtoScore_Popup>();
		return popup.transform;
	}

	// The player: "chicken", tagged Player, with a body that falls and a solid box.
	protected static GameManager Chicken(float x, float y) {
		GameManager gm = Add<GameManager>("chicken", x, y);
		gm.tag = "Player";
		gm.gameObject.AddComponent<Rigidbody2D>();
		gm.gameObject.AddComponent<Collider2D>();
		return gm;
	}

	// Solid ground, tagged and layered "ground", its top at y = -1.
	protected static Collider2D Ground() {
		Collider2D ground = Add<Collider2D>("ground", 0, -1.5f);
		ground.tag = "ground";
		ground.gameObject.layer = LayerMask.NameToLayer("ground");
		ground.size = new Vector2(40, 1);
		return ground;
	}

	// Runs frames until done is true, for at most the seconds given.
	protected static void Until(Func<bool> done, float seconds) {
		for (float t = 0; t < seconds && !done(); t += 0.02f) Host.Frame();
	}

	// Each step reaches its value about when it should, started by the one before.
	protected static void AssertSteps(params (Func<Vector3> value, Vector3 at, float time)[] steps) {
		foreach (var step in steps) {
			Until(() => step.value().ToString() == step.at.ToString(), 6);
			Assert.InRange(Time.time, step.time - 0.1f, step.time + 0.05f);
		}
	}

	protected static string Console(Action action) {
		TextWriter output = System.Console.Out, error = System.Console.Error;
		var written = new StringWriter();
		System.Console.SetOut(written);
		System.Console.SetError(written);
		try {
			action();
		} finally {
			System.Console.SetOut(output);
			System.Console.SetError(error);
		}
		return written.ToString();
	}
}
