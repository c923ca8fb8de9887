// Stand-in for the game engine (UnityEngine): objects, components, transforms and messages, with
// only the members that the game's scripts call. The frame loop and the scene live in World.cs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {

	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	[AttributeUsage(AttributeTargets.Field)]
	public class HideInInspector : Attribute {
	}

	public class Object {
		string objectName;
		internal bool destroyed;

		public string name {
			get { return this is Component ? ((Component)this).gameObject.objectName : objectName; }
			set {
				if (this is Component)
					((Component)this).gameObject.objectName = value;
				else
					objectName = value;
			}
		}

		// As in the engine, a destroyed object counts as null.
		public static implicit operator bool (Object o) {
			return !ReferenceEquals(o, null) && !o.destroyed;
		}

		public static bool operator == (Object a, Object b) {
			bool aNull = !a, bNull = !b;
			if (aNull || bNull)
				return aNull && bNull;
			return ReferenceEquals(a, b);
		}

		public static bool operator != (Object a, Object b) {
			return !(a == b);
		}

		public override string ToString () {
			return name + " (" + GetType().Name + ")";
		}

		public static T Instantiate<T> (T original) where T : Object {
			return (T)World.Instantiate(original, null);
		}

		/// <summary>
		/// The rotation argument is ignored here, and the copy keeps the original's orientation
		/// fields. Unity applies the given rotation.
		/// </summary>
		public static T Instantiate<T> (T original, Vector3 position, Quaternion rotation) where T : Object {
			return (T)World.Instantiate(original, position);
		}

		/// <summary>
		/// Destruction takes effect at once here, so the object already counts as null on the next
		/// line. Unity delays it until after the current Update loop.
		/// </summary>
		public static void Destroy (Object obj) {
			if (obj is GameObject)
				World.Destroy((GameObject)obj);
			else if (obj is Component)
				World.Destroy((Component)obj);
			else if (obj)
				obj.destroyed = true;
		}

		public static void DontDestroyOnLoad (Object target) {
			GameObject go = target is Component ? ((Component)target).gameObject : target as GameObject;
			if (go)
				go.transform.root.gameObject.keepOnLoad = true;
		}
	}

	public sealed class GameObject : Object {
		internal readonly List<Component> components = new List<Component>();
		internal bool activeField = true;
		internal bool prefabRoot;
		internal bool keepOnLoad;
		public string tag = "Untagged";
		public int layer;

		public GameObject () : this("New Game Object") {
		}

		public GameObject (string name) {
			this.name = name;
			Transform t = new Transform();
			t.gameObject = this;
			components.Add(t);
			World.objects.Add(this);
		}

		public Transform transform { get { return (Transform)components[0]; } }
		public bool activeSelf { get { return activeField; } }

		/// <summary>False for an inactive object or ancestor, and for a prefab (an object outside
		/// the scene).</summary>
		public bool activeInHierarchy {
			get {
				for (Transform t = transform; t != null; t = t.parentField) {
					if (!t.gameObject.activeField || t.gameObject.prefabRoot)
						return false;
				}
				return !destroyed;
			}
		}

		/// <summary>
		/// Activation here only runs Awake on behaviours not yet awoken, and deactivation only
		/// stops coroutines. Unity also calls OnEnable and OnDisable.
		/// </summary>
		public void SetActive (bool value) {
			bool was = activeInHierarchy;
			activeField = value;
			if (was && !activeInHierarchy)
				World.StopCoroutinesOfInactive();
			else if (!was && activeInHierarchy)
				World.AwakeTree(this);
		}

		public bool CompareTag (string tag) {
			return this.tag == tag;
		}

		public T AddComponent<T> () where T : Component, new() {
			T c = new T();
			c.gameObject = this;
			components.Add(c);
			MonoBehaviour behaviour = c as MonoBehaviour;
			if (behaviour != null)
				World.Awake(behaviour);
			return c;
		}

		public T GetComponent<T> () where T : class {
			foreach (Component c in components) {
				if (c is T)
					return c as T;
			}
			return null;
		}

		public T GetComponentInChildren<T> () where T : class {
			if (!activeField)
				return null;
			T found = GetComponent<T>();
			if (found != null)
				return found;
			foreach (Transform child in transform.children) {
				found = child.gameObject.GetComponentInChildren<T>();
				if (found != null)
					return found;
			}
			return null;
		}

		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public Light light { get { return GetComponent<Light>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }

		public void SendMessage (string methodName) {
			SendMessage(methodName, null, SendMessageOptions.RequireReceiver);
		}

		public void SendMessage (string methodName, SendMessageOptions options) {
			SendMessage(methodName, null, options);
		}

		public void SendMessage (string methodName, object value) {
			SendMessage(methodName, value, SendMessageOptions.RequireReceiver);
		}

		public void SendMessage (string methodName, object value, SendMessageOptions options) {
			World.Deliver(new[] { this }, methodName, value, options);
		}

		public void BroadcastMessage (string methodName) {
			BroadcastMessage(methodName, null, SendMessageOptions.RequireReceiver);
		}

		public void BroadcastMessage (string methodName, object value) {
			BroadcastMessage(methodName, value, SendMessageOptions.RequireReceiver);
		}

		public void BroadcastMessage (string methodName, object value, SendMessageOptions options) {
			World.Deliver(transform.Descendants().Select(t => t.gameObject), methodName, value, options);
		}

		public void SendMessageUpwards (string methodName, object value, SendMessageOptions options) {
			List<GameObject> chain = new List<GameObject>();
			for (Transform t = transform; t != null; t = t.parentField)
				chain.Add(t.gameObject);
			World.Deliver(chain, methodName, value, options);
		}

		public static GameObject Find (string name) {
			return World.SceneObjects().FirstOrDefault(o => o.name == name);
		}

		/// <summary>
		/// An unknown tag gives null here, and an empty array in FindGameObjectsWithTag. Unity
		/// throws when the tag is not defined in its tag list.
		/// </summary>
		public static GameObject FindWithTag (string tag) {
			return World.SceneObjects().FirstOrDefault(o => o.tag == tag);
		}

		public static GameObject[] FindGameObjectsWithTag (string tag) {
			return World.SceneObjects().Where(o => o.tag == tag).ToArray();
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }

		public string tag {
			get { return gameObject.tag; }
			set { gameObject.tag = value; }
		}

		public bool CompareTag (string tag) { return gameObject.CompareTag(tag); }
		public T GetComponent<T> () where T : class { return gameObject.GetComponent<T>(); }
		public T GetComponentInChildren<T> () where T : class { return gameObject.GetComponentInChildren<T>(); }

		public AudioSource audio { get { return gameObject.audio; } }
		public Animation animation { get { return gameObject.animation; } }
		public Rigidbody rigidbody { get { return gameObject.rigidbody; } }
		public Renderer renderer { get { return gameObject.renderer; } }
		public Collider collider { get { return gameObject.collider; } }
		public Light light { get { return gameObject.light; } }
		public Camera camera { get { return gameObject.camera; } }

		public void SendMessage (string methodName) { gameObject.SendMessage(methodName); }
		public void SendMessage (string methodName, SendMessageOptions options) { gameObject.SendMessage(methodName, options); }
		public void SendMessage (string methodName, object value) { gameObject.SendMessage(methodName, value); }
		public void SendMessage (string methodName, object value, SendMessageOptions options) { gameObject.SendMessage(methodName, value, options); }
		public void BroadcastMessage (string methodName) { gameObject.BroadcastMessage(methodName); }
		public void BroadcastMessage (string methodName, object value) { gameObject.BroadcastMessage(methodName, value); }
		public void BroadcastMessage (string methodName, object value, SendMessageOptions options) { gameObject.BroadcastMessage(methodName, value, options); }
		public void SendMessageUpwards (string methodName, object value, SendMessageOptions options) { gameObject.SendMessageUpwards(methodName, value, options); }

		/// <summary>Called on the copy after Instantiate has copied the fields, so that a component
		/// can copy state that it must not share with the original.</summary>
		internal virtual void OnCloned () {
		}
	}

	public class Behaviour : Component {
		bool enabledField = true;

		/// <summary>
		/// Setting enabled only stores the flag here. Unity also calls OnEnable or OnDisable on the
		/// behaviour.
		/// </summary>
		public bool enabled {
			get { return enabledField; }
			set { enabledField = value; }
		}
	}

	public class MonoBehaviour : Behaviour {
		internal bool awoken;
		internal bool started;

		public Coroutine StartCoroutine (IEnumerator routine) {
			return World.StartCoroutine(this, routine);
		}
	}

	public sealed class Coroutine {
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal bool done;
		internal float resumeTime;
		internal int resumeFrame;
		internal Coroutine inner;
	}

	public class WaitForSeconds {
		internal readonly float seconds;

		public WaitForSeconds (float seconds) {
			this.seconds = seconds;
		}
	}

	/// <summary>
	/// Position, scale and parent, with no rotation (eulerAngles and right are only kept): world
	/// position is the parent's position plus the local position scaled by the parent's world scale.
	/// </summary>
	public class Transform : Component {
		internal Transform parentField;
		internal readonly List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Vector3 localScale = Vector3.one;
		public Vector3 eulerAngles;
		Vector3 rightField = Vector3.right;

		public Vector3 lossyScale {
			get { return parentField == null ? localScale : Vector3.Scale(parentField.lossyScale, localScale); }
		}

		public Vector3 position {
			get { return parentField == null ? localPosition : parentField.position + Vector3.Scale(parentField.lossyScale, localPosition); }
			set { localPosition = parentField == null ? value : Divide(value - parentField.position, parentField.lossyScale); }
		}

		public Vector3 right {
			get { return rightField; }
			set { rightField = value.normalized; }
		}

		/// <summary>Setting the parent keeps the world position and scale, as the engine does.</summary>
		public Transform parent {
			get { return parentField; }
			set {
				Vector3 worldPosition = position;
				Vector3 worldScale = lossyScale;
				SetParentKeepLocal(value);
				position = worldPosition;
				localScale = parentField == null ? worldScale : Divide(worldScale, parentField.lossyScale);
			}
		}

		internal void SetParentKeepLocal (Transform value) {
			if (parentField != null)
				parentField.children.Remove(this);
			parentField = value;
			if (value != null)
				value.children.Add(this);
		}

		public Transform root {
			get { return parentField == null ? this : parentField.root; }
		}

		public int childCount { get { return children.Count; } }

		public Transform GetChild (int index) {
			return children[index];
		}

		/// <summary>Finds a child by name, or by a path of names such as "a/b".</summary>
		public Transform Find (string name) {
			Transform current = this;
			foreach (string part in name.Split('/')) {
				current = current.children.FirstOrDefault(c => c.name == part);
				if (current == null)
					return null;
			}
			return current;
		}

		public Transform FindChild (string name) {
			return Find(name);
		}

		/// <summary>
		/// This moves along world axes. Unity's Translate by default moves along the object's own
		/// rotated axes.
		/// </summary>
		public void Translate (Vector3 translation) {
			position += translation;
		}

		internal IEnumerable<Transform> Descendants () {
			yield return this;
			foreach (Transform child in children.ToList()) {
				foreach (Transform t in child.Descendants())
					yield return t;
			}
		}

		static Vector3 Divide (Vector3 a, Vector3 b) {
			return new Vector3(b.x == 0 ? a.x : a.x / b.x, b.y == 0 ? a.y : a.y / b.y, b.z == 0 ? a.z : a.z / b.z);
		}
	}
}
