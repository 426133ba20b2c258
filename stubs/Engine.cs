// Stand-in for the Unity engine (UnityEngine): values, time, input, screen, camera, application,
// rendering and sound components, a plain 2D physics and Social. A plain stand-in, not Unity
// itself: nothing is drawn or heard, and the physics moves boxes only.
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine.SocialPlatforms;

namespace UnityEngine {
	public struct Vector2 {
		public float x, y;

		public Vector2(float x, float y) {
			this.x = x;
			this.y = y;
		}

		public static Vector2 operator +(Vector2 a, Vector2 b) { return new Vector2(a.x + b.x, a.y + b.y); }
		public static Vector2 operator *(Vector2 a, float d) { return new Vector2(a.x * d, a.y * d); }
		public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y, 0); }
		public static implicit operator Vector2(Vector3 v) { return new Vector2(v.x, v.y); }
		public override string ToString() { return string.Format("({0:F2}, {1:F2})", x, y); }
	}

	public struct Vector3 {
		public float x, y, z;

		public Vector3(float x, float y, float z = 0) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 up { get { return new Vector3(0, 1, 0); } }
		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
		public override string ToString() { return string.Format("({0:F2}, {1:F2}, {2:F2})", x, y, z); }
	}

	/// <summary>
	/// Here Quaternion has no fields, so identity carries no rotation values, unlike Unity, whose
	/// identity is (0, 0, 0, 1).
	/// </summary>
	public struct Quaternion {
		public static Quaternion identity { get { return new Quaternion(); } }
	}

	public struct Color {
		public float r, g, b, a;

		public Color(float r, float g, float b, float a = 1) {
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public static Color clear { get { return new Color(0, 0, 0, 0); } }
		public static Color white { get { return new Color(1, 1, 1); } }
		public static Color black { get { return new Color(0, 0, 0); } }
		public static Color red { get { return new Color(1, 0, 0); } }
		public static Color yellow { get { return new Color(1, 0.92f, 0.016f); } }
		public static Color green { get { return new Color(0, 1, 0); } }

		public static Color Lerp(Color a, Color b, float t) {
			t = Mathf.Clamp(t, 0, 1);
			return new Color(a.r + (b.r - a.r) * t, a.g + (b.g - a.g) * t, a.b + (b.b - a.b) * t, a.a + (b.a - a.a) * t);
		}

		public override string ToString() { return string.Format("RGBA({0:F3}, {1:F3}, {2:F3}, {3:F3})", r, g, b, a); }
	}

	public struct Rect {
		public float x, y, width, height;

		public Rect(float x, float y, float width, float height) {
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}
	}

	public static class Mathf {
		public static float Clamp(float value, float min, float max) { return value < min ? min : value > max ? max : value; }
		public static float Abs(float f) { return Math.Abs(f); }
		public static float Sign(float f) { return f >= 0 ? 1 : -1; }
		public static int Min(int a, int b) { return Math.Min(a, b); }
	}

	public static class Time {
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
		/// <summary>
		/// Setting timeScale changes nothing here: the host sets deltaTime to the full frame
		/// length. Unity scales time and deltaTime by timeScale.
		/// </summary>
		public static float timeScale = 1;
	}

	public static class Random {
		static System.Random generator = new System.Random();
		static int seedValue;

		public static int seed {
			get { return seedValue; }
			set { seedValue = value; generator = new System.Random(value); }
		}

		// From 0 to 1, both included.
		public static float value { get { return generator.Next(0x1000001) / (float)0x1000000; } }

		public static float Range(float min, float max) { return min + value * (max - min); }

		// The max is left out.
		public static int Range(int min, int max) { return max > min ? generator.Next(min, max) : min; }
	}

	public static class Input {
		internal static HashSet<string> pressed = new HashSet<string>(), released = new HashSet<string>();
		static HashSet<string> down = new HashSet<string>(), up = new HashSet<string>();

		internal static void NextFrame() {
			down = pressed;
			up = released;
			pressed = new HashSet<string>();
			released = new HashSet<string>();
		}

		/// <summary>
		/// A button name that was never pressed simply gives false here, unlike Unity, which throws
		/// for a name not set up in its input settings.
		/// </summary>
		public static bool GetButtonDown(string buttonName) { return down.Contains(buttonName); }
		public static bool GetButtonUp(string buttonName) { return up.Contains(buttonName); }
	}

	public static class Screen {
		/// <summary>
		/// These are fixed, writable values here, whereas Unity's read-only properties report the
		/// real window size.
		/// </summary>
		public static int width = 1280, height = 720;
	}

	public static class Application {
		public static int targetFrameRate = -1;
		public static int loadedLevel { get; internal set; }
		public static string loadedLevelName { get; internal set; }

		public static string persistentDataPath {
			get { return Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "persistentDataPath")).FullName; }
		}

		public static void LoadLevel(int index) {
			Host.LoadLevel(index);
		}

		public static void LoadLevel(string name) {
			if (Host.sceneNames.Contains(name)) Host.LoadLevel(Host.sceneNames.IndexOf(name));
			else Debug.LogError("Level '" + name + "' couldn't be loaded: it is not among the scenes in the build.");
		}
	}

	public static class Debug {
		public static void Log(object message) { Console.WriteLine(message); }
		public static void LogError(object message) { Console.Error.WriteLine(message); }
	}

	public struct LayerMask {
		static Dictionary<string, int> layers = new Dictionary<string, int> { { "Default", 0 } };

		/// <summary>
		/// An unknown name is added here as the next layer number, unlike Unity, which returns −1
		/// for a layer that is not defined.
		/// </summary>
		public static int NameToLayer(string layerName) {
			if (!layers.TryGetValue(layerName, out int layer)) layers[layerName] = layer = layers.Count;
			return layer;
		}
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class HideInInspector : Attribute {
	}

	public class WaitForSeconds {
		internal float seconds;

		public WaitForSeconds(float seconds) {
			this.seconds = seconds;
		}
	}

	public class Camera : Behaviour {
		public float orthographicSize = 5;

		// The enabled camera tagged "MainCamera".
		public static Camera main {
			get {
				return Array.Find(FindObjectsOfType<Camera>(), c => c.enabled && c.tag == "MainCamera");
			}
		}

		// Orthographic: (0, 0) is the bottom left of the view, (1, 1) its top right.
		public Vector3 WorldToViewportPoint(Vector3 position) {
			Vector3 centre = transform.position;
			float height = orthographicSize * 2, width = height * Screen.width / Screen.height;
			return new Vector3((position.x - centre.x) / width + 0.5f, (position.y - centre.y) / height + 0.5f, position.z - centre.z);
		}
	}

	public class Material {
		public Color color = Color.white;
		public Vector2 mainTextureOffset;
	}

	public class Renderer : Component {
		public bool enabled = true;
		public string sortingLayerName = "Default";
		[NonSerialized] Material own;
		public Material material { get { return own ?? (own = new Material()); } set { own = value; } }
	}

	public class Animator : Behaviour {
		[NonSerialized] Dictionary<string, bool> values = new Dictionary<string, bool>();

		public void SetBool(string name, bool value) { values[name] = value; }
		public void SetTrigger(string name) { values[name] = true; }
		public bool GetBool(string name) { return values.TryGetValue(name, out bool value) && value; }
	}

	public class AudioClip : Object {
		public float length;

		public AudioClip(string name, float length) {
			this.name = name;
			this.length = length;
		}
	}

	// Plays nothing aloud: a clip plays for its length, until Stop.
	public class AudioSource : Behaviour {
		public AudioClip clip;
		[NonSerialized] float started, until = -1, oneShotUntil = -1;

		public bool isPlaying { get { return Time.time < until || Time.time < oneShotUntil; } }
		public float time { get { return Time.time < until ? Time.time - started : 0; } }

		public void Play() {
			started = Time.time;
			until = clip ? started + clip.length : -1;
		}

		public void PlayOneShot(AudioClip clip) {
			if (clip) oneShotUntil = Math.Max(oneShotUntil, Time.time + clip.length);
		}

		public void Stop() {
			until = oneShotUntil = -1;
		}
	}

	public class AudioListener : Behaviour {
		public static float volume = 1;
	}

	public class GUIText : Behaviour {
		public string text;
		public int fontSize;
		[NonSerialized] Material own;
		public Material material { get { return own ?? (own = new Material()); } set { own = value; } }
	}

	public class GUITexture : Behaviour {
		public Rect pixelInset;
		public Color color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
	}

	// Mass 1: a force adds force × frame length to the velocity.
	public class Rigidbody2D : Component {
		public Vector2 velocity;
		public float gravityScale = 1;

		public void AddForce(Vector2 force) {
			velocity = velocity + force * Time.deltaTime;
		}
	}

	// A box of size centred on its transform.
	public class Collider2D : Behaviour {
		public Vector2 size = new Vector2(1, 1);
		public bool isTrigger;

		public Rigidbody2D attachedRigidbody {
			get {
				for (Transform t = transform; t != null; t = t.parent) {
					if (t.GetComponent<Rigidbody2D>()) return t.GetComponent<Rigidbody2D>();
				}
				return null;
			}
		}
	}

	public class Collision2D {
		public GameObject gameObject;
		public Collider2D collider;
	}

	public struct RaycastHit2D {
		public Collider2D collider;

		public static implicit operator bool(RaycastHit2D hit) { return hit.collider != null; }
	}

	public static class Physics2D {
		internal static HashSet<(Collider2D, Collider2D)> contacts = new HashSet<(Collider2D, Collider2D)>();

		static Collider2D[] Colliders() {
			return Array.FindAll(Object.FindObjectsOfType<Collider2D>(), c => c.enabled);
		}

		static bool Overlap(Collider2D a, Collider2D b) {
			Vector3 pa = a.transform.position, pb = b.transform.position;
			return Math.Abs(pa.x - pb.x) <= (a.size.x + b.size.x) / 2 + 1e-4f && Math.Abs(pa.y - pb.y) <= (a.size.y + b.size.y) / 2 + 1e-4f;
		}

		// Gravity and velocity move each body; a body moving down onto a solid collider with no
		// body stops on top of it. Then each pair that begins to overlap is told.
		internal static void Step(float dt) {
			Collider2D[] colliders = Colliders();
			foreach (Rigidbody2D body in Object.FindObjectsOfType<Rigidbody2D>()) {
				GameObject g = body.gameObject;
				body.velocity.y -= 9.81f * body.gravityScale * dt;
				float fall = body.velocity.y * dt;
				g.transform.position = g.transform.position + (Vector3)(body.velocity * dt);
				foreach (Collider2D own in colliders) {
					if (own.isTrigger || own.attachedRigidbody != body) continue;
					foreach (Collider2D floor in colliders) {
						if (floor.isTrigger || floor.attachedRigidbody != null || !Overlap(own, floor)) continue;
						float top = floor.transform.position.y + floor.size.y / 2, bottom = own.transform.position.y - own.size.y / 2;
						if (body.velocity.y > 0 || bottom - fall < top - 1e-3f) continue;
						g.transform.position = g.transform.position + new Vector3(0, top - bottom);
						body.velocity.y = 0;
					}
				}
			}
			var touching = new HashSet<(Collider2D, Collider2D)>();
			var begun = new List<(Collider2D, Collider2D)>();
			for (int i = 0; i < colliders.Length; i++) {
				for (int j = i + 1; j < colliders.Length; j++) {
					Collider2D a = colliders[i], b = colliders[j];
					if (a.attachedRigidbody == b.attachedRigidbody || !Overlap(a, b)) continue;
					touching.Add((a, b));
					if (!contacts.Contains((a, b))) begun.Add((a, b));
				}
			}
			contacts = touching;
			foreach ((Collider2D a, Collider2D b) in begun) {
				if (!a.enabled || !b.enabled) continue;
				if (a.isTrigger || b.isTrigger) {
					a.gameObject.SendMessage("OnTriggerEnter2D", b);
					b.gameObject.SendMessage("OnTriggerEnter2D", a);
				} else {
					a.gameObject.SendMessage("OnCollisionEnter2D", new Collision2D { gameObject = b.gameObject, collider = b });
					b.gameObject.SendMessage("OnCollisionEnter2D", new Collision2D { gameObject = a.gameObject, collider = a });
				}
			}
		}

		// Hits an enabled collider on a layer in the mask that the segment crosses, the nearest.
		public static RaycastHit2D Linecast(Vector2 start, Vector2 end, int layerMask) {
			var hit = new RaycastHit2D();
			float nearest = 2;
			foreach (Collider2D c in Colliders()) {
				if ((layerMask & (1 << c.gameObject.layer)) == 0) continue;
				Vector3 centre = c.transform.position;
				float enter = 0, leave = 1;
				if (Clip(start.x, end.x - start.x, centre.x - c.size.x / 2, centre.x + c.size.x / 2, ref enter, ref leave)
					&& Clip(start.y, end.y - start.y, centre.y - c.size.y / 2, centre.y + c.size.y / 2, ref enter, ref leave)
					&& enter < nearest) {
					nearest = enter;
					hit.collider = c;
				}
			}
			return hit;
		}

		static bool Clip(float from, float delta, float min, float max, ref float enter, ref float leave) {
			if (delta == 0) return from >= min && from <= max;
			float a = (min - from) / delta, b = (max - from) / delta;
			enter = Math.Max(enter, Math.Min(a, b));
			leave = Math.Min(leave, Math.Max(a, b));
			return enter <= leave;
		}
	}

	public static class Social {
		// The social platform in use: none until one is activated.
		public static ISocialPlatform Active;

		/// <summary>
		/// With no platform activated, this throws a NullReferenceException here. Unity falls back
		/// to a default platform instead.
		/// </summary>
		public static ILocalUser localUser { get { return Active.localUser; } }
		public static void ShowAchievementsUI() { Active.ShowAchievementsUI(); }
		public static void ShowLeaderboardUI() { Active.ShowLeaderboardUI(); }
	}
}

namespace UnityEngine.SocialPlatforms {
	public interface ILocalUser {
		bool authenticated { get; }
		void Authenticate(Action<bool> callback);
	}

	public interface ISocialPlatform {
		ILocalUser localUser { get; }
		void ShowAchievementsUI();
		void ShowLeaderboardUI();
	}
}
