// Stand-in for the Unity engine's host (UnityEngine): the scene, the frame loop and the coroutines,
// the part that Unity itself plays. A plain stand-in: the example and the tests call it to build
// prefabs, press buttons, run frames and start a fresh scene.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using GooglePlayGames;
using UnityEngine.Advertisements;

namespace UnityEngine {
	public static class Host {
		internal static List<GameObject> objects = new List<GameObject>();
		static List<Routine> routines = new List<Routine>();
		static List<Object> doomed = new List<Object>();
		static Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();
		static double now;
		static int frame;

		// The scene names in build order, for Application.LoadLevel.
		public static List<string> sceneNames = new List<string>();

		class Routine {
			public MonoBehaviour owner;
			public IEnumerator body;
			public double wakeAt;
			public int frame;
		}

		// An object outside the scene: it gets no calls and is not found; Instantiate copies it in.
		public static GameObject Prefab(string name) {
			var g = new GameObject(name);
			g.prefab = true;
			return g;
		}

		// GetButtonDown (or GetButtonUp) is true for the next frame.
		public static void Press(string button) {
			Input.pressed.Add(button);
		}

		public static void Release(string button) {
			Input.released.Add(button);
		}

		// Ends every object, the kept ones too, and sets the engine and the services back.
		public static void NewScene() {
			foreach (GameObject g in objects.ToArray()) End(g);
			routines.Clear();
			doomed.Clear();
			Physics2D.contacts.Clear();
			now = 0;
			frame = 0;
			Time.time = Time.deltaTime = 0;
			Input.NextFrame();
			Input.NextFrame();
			Application.targetFrameRate = -1;
			AudioListener.volume = 1;
			Social.Active = null;
			PlayGamesPlatform.instance = null;
			Advertisement.Reset();
		}

		public static void Run(float seconds, float frameLength = 0.02f) {
			for (int n = (int)Math.Round(seconds / frameLength); n > 0; n--) Frame(frameLength);
		}

		public static void Frame(float frameLength = 0.02f) {
			frame++;
			now += frameLength;
			Time.time = (float)now;
			Time.deltaTime = frameLength;
			Input.NextFrame();
			foreach (MonoBehaviour b in Behaviours()) {
				if (!b.awoken && Live(b)) Awake(b);
			}
			foreach (MonoBehaviour b in Behaviours()) {
				if (b.started || !b.enabled || !Live(b)) continue;
				b.started = true;
				if (Call(b, "Start") is IEnumerator body) StartCoroutine(b, body);
			}
			Update("FixedUpdate");
			Physics2D.Step(frameLength);
			Update("Update");
			foreach (Routine r in routines.ToArray()) {
				if (!r.owner) routines.Remove(r);
				else if (r.frame < frame && now >= r.wakeAt - 1e-6) Step(r);
			}
			foreach (Object o in doomed.ToArray()) End(o);
			doomed.Clear();
		}

		static void Update(string method) {
			foreach (MonoBehaviour b in Behaviours()) {
				if (b.started && b.enabled && Live(b)) Call(b, method);
			}
		}

		static bool Live(MonoBehaviour b) {
			return b && b.gameObject.activeInHierarchy;
		}

		static MonoBehaviour[] Behaviours() {
			return Object.FindObjectsOfType<MonoBehaviour>();
		}

		static void Awake(MonoBehaviour b) {
			b.awoken = true;
			Call(b, "Awake");
		}

		internal static void AwakeAll(GameObject root) {
			if (!root.activeInHierarchy) return;
			foreach (MonoBehaviour b in root.GetComponentsInChildren<MonoBehaviour>()) {
				if (!b.awoken) Awake(b);
			}
		}

		// The objects of the scene: alive and not part of a prefab.
		internal static List<GameObject> Scene() {
			return objects.FindAll(g => g && !Root(g).prefab);
		}

		internal static GameObject Of(Object o) {
			return o as GameObject ?? ((Component)o).gameObject;
		}

		internal static GameObject Root(Object o) {
			Transform t = Of(o).transform;
			while (t.parent != null) t = t.parent;
			return t.gameObject;
		}

		// Calls the method of that name and parameter count, public or private, if the script has one.
		internal static object Call(MonoBehaviour b, string name, params object[] args) {
			var key = (b.GetType(), name, args.Length);
			if (!methods.TryGetValue(key, out MethodInfo method)) {
				for (Type t = b.GetType(); method == null && t != typeof(MonoBehaviour); t = t.BaseType) {
					method = Array.Find(t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly),
						m => m.Name == name && m.GetParameters().Length == args.Length);
				}
				methods[key] = method;
			}
			return method == null ? null : method.Invoke(b, BindingFlags.DoNotWrapExceptions, null, args, null);
		}

		internal static void StartCoroutine(MonoBehaviour owner, IEnumerator body) {
			var r = new Routine { owner = owner, body = body };
			routines.Add(r);
			Step(r);
		}

		static void Step(Routine r) {
			if (!r.body.MoveNext()) {
				routines.Remove(r);
				return;
			}
			r.frame = frame;
			r.wakeAt = r.body.Current is WaitForSeconds w ? now + w.seconds : now;
		}

		internal static void Destroy(Object o) {
			doomed.Add(o);
		}

		// Ends an object at once, with its components and children.
		internal static void End(Object o) {
			o.destroyed = true;
			if (o is Component c) {
				c.go.components.Remove(c);
				return;
			}
			var g = (GameObject)o;
			foreach (Component part in g.components) part.destroyed = true;
			foreach (Transform child in g.transform.children.ToArray()) End(child.gameObject);
			if (g.transform.parent != null) g.transform.parent.children.Remove(g.transform);
			objects.Remove(g);
		}

		// Ends the scene's objects but the kept ones, then tells what remains.
		internal static void LoadLevel(int index) {
			foreach (GameObject g in Scene()) {
				if (g && !Root(g).kept) End(g);
			}
			Application.loadedLevel = index;
			Application.loadedLevelName = index < sceneNames.Count ? sceneNames[index] : null;
			foreach (GameObject g in Scene()) g.SendMessage("OnLevelWasLoaded", index);
		}
	}
}
