// Stand-in for the game engine (UnityEngine): the one static world that the host drives. It holds
// the objects, runs the life cycle (Awake, Start, Update, coroutines, LateUpdate), delivers
// messages, copies objects for Instantiate and loads scenes.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	internal static class World {
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
		internal static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		internal static readonly Dictionary<string, Object> resources = new Dictionary<string, Object>();
		internal static int frame;
		internal static string pendingLevel;
		/// <summary>Above zero while a scene set-up runs: Awake waits until the set-up is over.</summary>
		static int settingUp;

		const BindingFlags Members = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
		static readonly Dictionary<Tuple<Type, string>, MethodInfo> methods = new Dictionary<Tuple<Type, string>, MethodInfo>();

		internal static IEnumerable<GameObject> SceneObjects () {
			return objects.Where(o => o.activeInHierarchy).ToList();
		}

		internal static IEnumerable<MonoBehaviour> Behaviours () {
			return SceneObjects().SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
		}

		internal static void Clear () {
			foreach (GameObject o in objects.ToList()) {
				o.destroyed = true;
				foreach (Component c in o.components)
					c.destroyed = true;
			}
			objects.Clear();
			coroutines.Clear();
			scenes.Clear();
			resources.Clear();
			frame = 0;
			pendingLevel = null;
			settingUp = 0;
		}

		// ---- life cycle ----

		static MethodInfo Method (Type type, string name) {
			var key = Tuple.Create(type, name);
			MethodInfo found;
			if (!methods.TryGetValue(key, out found)) {
				for (Type t = type; t != null && found == null; t = t.BaseType) {
					found = t.GetMethods(Members | BindingFlags.DeclaredOnly)
						.Where(m => m.Name == name && m.GetParameters().Length <= 1)
						.OrderByDescending(m => m.GetParameters().Length)
						.FirstOrDefault();
				}
				methods[key] = found;
			}
			return found;
		}

		static object Call (MonoBehaviour target, MethodInfo method, object value) {
			ParameterInfo[] parameters = method.GetParameters();
			object[] args = null;
			if (parameters.Length == 1)
				args = new[] { Convert(value, parameters[0].ParameterType) };
			try {
				object result = method.Invoke(target, args);
				IEnumerator routine = result as IEnumerator;
				if (routine != null)
					StartCoroutine(target, routine);
				return result;
			} catch (TargetInvocationException e) {
				// The engine logs an exception in a script and goes on with the frame.
				Debug.LogError(e.InnerException);
				return null;
			}
		}

		static object Convert (object value, Type type) {
			if (value == null)
				return type.IsValueType ? Activator.CreateInstance(type) : null;
			if (type.IsInstanceOfType(value))
				return value;
			return System.Convert.ChangeType(value, type);
		}

		static void CallIfPresent (MonoBehaviour target, string name) {
			MethodInfo method = Method(target.GetType(), name);
			if (method != null && method.GetParameters().Length == 0)
				Call(target, method, null);
		}

		internal static void Awake (MonoBehaviour target) {
			if (settingUp > 0 || target.awoken || !target.gameObject.activeInHierarchy)
				return;
			target.awoken = true;
			CallIfPresent(target, "Awake");
		}

		internal static void AwakeTree (GameObject root) {
			foreach (Transform t in root.transform.Descendants()) {
				foreach (MonoBehaviour b in t.gameObject.components.OfType<MonoBehaviour>().ToList())
					Awake(b);
			}
		}

		static bool Runs (MonoBehaviour b) {
			return b && b.enabled && b.awoken && b.gameObject.activeInHierarchy;
		}

		/// <summary>
		/// FixedUpdate is never called by this loop, unlike in Unity.
		/// </summary>
		internal static void Frame () {
			frame++;
			Physics.Step();
			foreach (MonoBehaviour b in Behaviours()) {
				if (Runs(b) && !b.started) {
					b.started = true;
					CallIfPresent(b, "Start");
				}
			}
			foreach (MonoBehaviour b in Behaviours()) {
				if (Runs(b) && b.started)
					CallIfPresent(b, "Update");
			}
			RunCoroutines();
			foreach (Animation a in SceneObjects().Select(o => o.animation).Where(a => a && a.enabled).ToList())
				a.Advance(Time.deltaTime);
			foreach (MonoBehaviour b in Behaviours()) {
				if (Runs(b) && b.started)
					CallIfPresent(b, "LateUpdate");
			}
			if (pendingLevel != null)
				LoadLevel(pendingLevel);
		}

		// ---- coroutines ----

		internal static Coroutine StartCoroutine (MonoBehaviour owner, IEnumerator routine) {
			if (!owner.gameObject.activeInHierarchy) {
				Debug.LogError("Coroutine couldn't be started because the game object '" + owner.name + "' is inactive!");
				return null;
			}
			Coroutine co = new Coroutine { owner = owner, routine = routine };
			coroutines.Add(co);
			Resume(co);
			return co;
		}

		static void Resume (Coroutine co) {
			bool more;
			try {
				more = co.routine.MoveNext();
			} catch (Exception e) {
				Debug.LogError(e);
				more = false;
			}
			if (!more) {
				co.done = true;
				return;
			}
			object wait = co.routine.Current;
			co.inner = wait as Coroutine;
			co.resumeFrame = frame + 1;
			co.resumeTime = wait is WaitForSeconds ? Time.time + ((WaitForSeconds)wait).seconds : float.MinValue;
		}

		static void RunCoroutines () {
			foreach (Coroutine co in coroutines.ToList()) {
				if (co.done || frame < co.resumeFrame || Time.time < co.resumeTime || (co.inner != null && !co.inner.done))
					continue;
				Resume(co);
			}
			coroutines.RemoveAll(c => c.done);
		}

		/// <summary>A coroutine stops when its object is deactivated or destroyed.</summary>
		internal static void StopCoroutinesOfInactive () {
			foreach (Coroutine co in coroutines) {
				if (!co.owner || !co.owner.gameObject.activeInHierarchy)
					co.done = true;
			}
		}

		// ---- messages ----

		internal static void Deliver (IEnumerable<GameObject> targets, string methodName, object value, SendMessageOptions options) {
			bool received = false;
			foreach (GameObject go in targets.ToList()) {
				if (!go.activeInHierarchy)
					continue;
				foreach (MonoBehaviour b in go.components.OfType<MonoBehaviour>().ToList()) {
					MethodInfo method = Method(b.GetType(), methodName);
					if (method == null || !b)
						continue;
					received = true;
					Call(b, method, value);
				}
			}
			if (!received && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}

		// ---- creation and destruction ----

		internal static Object Instantiate (Object original, Vector3? position) {
			GameObject source = original is Component ? ((Component)original).gameObject : original as GameObject;
			if (source == null)
				throw new ArgumentException("The Object you want to instantiate is null.");
			var map = new Dictionary<Object, Object>();
			GameObject copy = Copy(source, map);
			foreach (KeyValuePair<Object, Object> pair in map.ToList()) {
				if (pair.Key is Component && !(pair.Key is Transform))
					CopyFields((Component)pair.Key, (Component)pair.Value, map);
			}
			copy.name = source.name + "(Clone)";
			if (position.HasValue)
				copy.transform.position = position.Value;
			AwakeTree(copy);
			return map[original];
		}

		static GameObject Copy (GameObject source, Dictionary<Object, Object> map) {
			GameObject copy = new GameObject(source.name);
			copy.tag = source.tag;
			copy.layer = source.layer;
			copy.activeField = source.activeField;
			Transform from = source.transform, to = copy.transform;
			to.localPosition = from.localPosition;
			to.localScale = from.localScale;
			to.eulerAngles = from.eulerAngles;
			to.right = from.right;
			map[source] = copy;
			map[from] = to;
			foreach (Component c in source.components.Skip(1)) {
				Component made = (Component)Activator.CreateInstance(c.GetType());
				made.gameObject = copy;
				copy.components.Add(made);
				map[c] = made;
			}
			foreach (Transform child in from.children)
				Copy(child.gameObject, map).transform.SetParentKeepLocal(to);
			return copy;
		}

		/// <summary>Copies every field; one that points into the original's hierarchy points to
		/// the copy's counterpart.</summary>
		static void CopyFields (Component from, Component to, Dictionary<Object, Object> map) {
			// Private non-serialized fields are copied too here. Unity's Instantiate copies only
			// serialized fields and leaves the others at their defaults.
			for (Type t = from.GetType(); t != typeof(Component) && t != null; t = t.BaseType) {
				if (t == typeof(MonoBehaviour))
					continue;
				foreach (FieldInfo field in t.GetFields(Members | BindingFlags.DeclaredOnly))
					field.SetValue(to, Remap(field.GetValue(from), map));
			}
			to.OnCloned();
		}

		static object Remap (object value, Dictionary<Object, Object> map) {
			Object o = value as Object;
			if (!ReferenceEquals(o, null))
				return map.ContainsKey(o) ? map[o] : o;
			Array array = value as Array;
			if (array != null) {
				Array copy = (Array)array.Clone();
				for (int i = 0; i < copy.Length; i++)
					copy.SetValue(Remap(copy.GetValue(i), map), i);
				return copy;
			}
			IList list = value as IList;
			if (list != null && value.GetType().IsGenericType) {
				IList copy = (IList)Activator.CreateInstance(value.GetType());
				foreach (object item in list)
					copy.Add(Remap(item, map));
				return copy;
			}
			return value;
		}

		internal static void Destroy (GameObject go) {
			if (!go)
				return;
			go.transform.SetParentKeepLocal(null);
			foreach (Transform t in go.transform.Descendants().ToList()) {
				t.gameObject.destroyed = true;
				foreach (Component c in t.gameObject.components)
					c.destroyed = true;
				objects.Remove(t.gameObject);
			}
			StopCoroutinesOfInactive();
		}

		internal static void Destroy (Component c) {
			if (!c)
				return;
			c.destroyed = true;
			c.gameObject.components.Remove(c);
			StopCoroutinesOfInactive();
		}

		// ---- scenes ----

		internal static void LoadLevel (string name) {
			pendingLevel = null;
			foreach (GameObject o in objects.Where(o => o.transform.parentField == null && !o.keepOnLoad && !o.prefabRoot).ToList())
				Destroy(o);
			Application.loadedLevelName = name;
			Time.levelLoadTime = Time.time;
			Action setup;
			int first = objects.Count;
			if (scenes.TryGetValue(name, out setup)) {
				settingUp++;
				try {
					setup();
				} finally {
					settingUp--;
				}
			}
			// Awake runs after the whole set-up, in creation order, so the fields it sets are there.
			foreach (GameObject o in objects.Skip(first).ToList()) {
				foreach (MonoBehaviour b in o.components.OfType<MonoBehaviour>().ToList())
					Awake(b);
			}
		}
	}
}
