// Stand-in for the Unity engine (UnityEngine): objects, components and transforms. A plain
// stand-in, not Unity itself, so that the game's scripts compile and run; the frame loop is in Host.cs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		[NonSerialized] internal bool destroyed;
		public string name;

		public static implicit operator bool(Object o) {
			return !ReferenceEquals(o, null) && !o.destroyed;
		}

		// A destroyed Object equals null, as in Unity.
		public static bool operator ==(Object a, Object b) {
			if (!a || !b) return !a && !b;
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b) {
			return !(a == b);
		}

		/// <summary>
		/// A destroyed Object is not Equals to null in this stub. Unity's Equals treats it as null,
		/// as == does.
		/// </summary>
		public override bool Equals(object o) {
			return ReferenceEquals(this, o);
		}

		public override int GetHashCode() {
			return base.GetHashCode();
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
			// The rotation is ignored here, unlike Unity, which gives the copy that rotation.
			return Clone(original, position);
		}

		public static Object Instantiate(Object original) {
			return Clone(original, Host.Of(original).transform.position);
		}

		// Copies the object with its children and components, field values included; references
		// into the copied hierarchy point at the copies. Awake runs at once.
		static Object Clone(Object original, Vector3 position) {
			var map = new Dictionary<Object, Object>();
			GameObject root = Copy(Host.Of(original), map);
			foreach (var pair in map) {
				if (pair.Key is Component) CopyFields(pair.Key, pair.Value, map);
			}
			root.transform.position = position;
			Host.AwakeAll(root);
			return map[original];
		}

		static GameObject Copy(GameObject src, Dictionary<Object, Object> map) {
			var g = new GameObject(map.Count == 0 ? src.name + "(Clone)" : src.name);
			g.tag = src.tag;
			g.layer = src.layer;
			g.active = src.active;
			map[src] = g;
			foreach (Component c in src.components) {
				map[c] = c.GetType() == typeof(Transform) ? g.transform : g.Attach((Component)Activator.CreateInstance(c.GetType()));
			}
			foreach (Transform child in src.transform.children) {
				Copy(child.gameObject, map).transform.parent = g.transform;
			}
			return g;
		}

		static void CopyFields(Object src, Object dst, Dictionary<Object, Object> map) {
			for (Type t = src.GetType(); t != typeof(Component); t = t.BaseType) {
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
					if ((f.Attributes & FieldAttributes.NotSerialized) != 0) continue;
					// Every field not marked NonSerialized is copied here, private ones included,
					// and arrays and lists go over as the same reference. Unity copies only
					// serialized fields and gives the copy its own lists.
					object value = f.GetValue(src);
					if (value is Object o && map.TryGetValue(o, out Object copy)) value = copy;
					f.SetValue(dst, value);
				}
			}
		}

		// The active ones in the scene.
		public static T[] FindObjectsOfType<T>() where T : Component {
			var found = new List<T>();
			foreach (GameObject g in Host.Scene()) {
				if (!g.activeInHierarchy) continue;
				foreach (Component c in g.components) {
					if (c is T t) found.Add(t);
				}
			}
			return found.ToArray();
		}

		// Destroyed at the end of the frame.
		public static void Destroy(Object obj) {
			Host.Destroy(obj);
		}

		public static void DontDestroyOnLoad(Object target) {
			Host.Root(target).kept = true;
		}
	}

	public sealed class GameObject : Object {
		public string tag = "Untagged";
		public int layer;
		internal bool active = true, prefab, kept;
		internal List<Component> components = new List<Component>();
		public Transform transform { get; private set; }

		public GameObject(string name = "GameObject") {
			this.name = name;
			Attach(new Transform());
			Host.objects.Add(this);
		}

		internal Component Attach(Component c) {
			if (c is Transform t) {
				if (transform != null) {
					components.Remove(transform);
					t.parentT = transform.parentT;
					t.children = transform.children;
					t.localPosition = transform.localPosition;
				}
				transform = t;
			}
			c.go = this;
			components.Add(c);
			return c;
		}

		public T AddComponent<T>() where T : Component, new() {
			return (T)Attach(new T());
		}

		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		public void SetActive(bool value) {
			// Only the flag changes in this stub. Unity also calls OnEnable or OnDisable on the
			// object's scripts.
			active = value;
		}

		public T GetComponent<T>() where T : Component {
			return (T)GetComponent(typeof(T));
		}

		public Component GetComponent(Type type) {
			return components.Find(c => c && type.IsInstanceOfType(c));
		}

		public T[] GetComponentsInChildren<T>() where T : Component {
			var found = new List<T>();
			Collect(found);
			return found.ToArray();
		}

		void Collect<T>(List<T> found) where T : Component {
			foreach (Component c in components) {
				if (c is T t && c) found.Add(t);
			}
			foreach (Transform child in transform.children) {
				if (child.gameObject.activeSelf) child.gameObject.Collect(found);
			}
		}

		public Rigidbody2D rigidbody2D { get { return GetComponent<Rigidbody2D>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public GUIText guiText { get { return GetComponent<GUIText>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }

		// Calls the method of that name, public or private, on each of its MonoBehaviours.
		public void SendMessage(string methodName, object value = null) {
			foreach (Component c in components.ToArray()) {
				if (c is MonoBehaviour b && b) Host.Call(b, methodName, value == null ? new object[0] : new[] { value });
			}
		}

		public static GameObject Find(string name) {
			return Host.Scene().Find(g => g.name == name && g.activeInHierarchy);
		}
	}

	public class Component : Object {
		[NonSerialized] internal GameObject go;
		public GameObject gameObject { get { return go; } }
		public Transform transform { get { return go.transform; } }
		public string tag { get { return go.tag; } set { go.tag = value; } }
		public Rigidbody2D rigidbody2D { get { return go.rigidbody2D; } }
		public Renderer renderer { get { return go.renderer; } }
		public GUIText guiText { get { return go.guiText; } }
		public AudioSource audio { get { return go.audio; } }

		public T GetComponent<T>() where T : Component {
			return go.GetComponent<T>();
		}
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		[NonSerialized] internal bool awoken, started;

		public void StartCoroutine(IEnumerator routine) {
			Host.StartCoroutine(this, routine);
		}
	}

	public class Transform : Component {
		[NonSerialized] internal Transform parentT;
		[NonSerialized] internal List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Vector3 localScale = new Vector3(1, 1, 1);

		public Vector3 position {
			// Only the parents' positions are added here. Unity also applies their rotation and
			// scale.
			get { return parentT == null ? localPosition : parentT.position + localPosition; }
			set { localPosition = parentT == null ? value : value - parentT.position; }
		}

		// Keeps the world position, as Unity does.
		public Transform parent {
			get { return parentT; }
			set {
				Vector3 world = position;
				if (parentT != null) parentT.children.Remove(this);
				parentT = value;
				if (value != null) value.children.Add(this);
				position = world;
			}
		}

		public Transform Find(string name) {
			return children.Find(c => c.gameObject.name == name);
		}

		public void Translate(float x, float y, float z) {
			position = position + new Vector3(x, y, z);
		}
	}

	public class RectTransform : Transform {
	}
}
