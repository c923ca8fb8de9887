// Stand-in for the game engine (UnityEngine): plain physics. Each frame a rigidbody moves by its
// velocity; two enabled box colliders that start to overlap (one of them with a rigidbody) get
// OnCollisionEnter, or OnTriggerEnter where either is a trigger. RaycastAll crosses boxes.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {

	public class Rigidbody : Component {
		public Vector3 velocity;

		/// <summary>
		/// The force is added straight to velocity, ignoring mass, time and the position. Unity
		/// divides by mass in its default force mode and adds torque for an off-centre position.
		/// </summary>
		public void AddForceAtPosition (Vector3 force, Vector3 position) {
			velocity += force;
		}
	}

	public class Collider : Component {
		public bool enabled = true;
		public bool isTrigger;

		internal virtual bool Bounds (out Vector3 min, out Vector3 max) {
			min = max = transform.position;
			return false;
		}
	}

	/// <summary>An axis-aligned box: center and size, scaled with the object.</summary>
	public class BoxCollider : Collider {
		public Vector3 center;
		public Vector3 size = Vector3.one;

		internal override bool Bounds (out Vector3 min, out Vector3 max) {
			Vector3 scale = transform.lossyScale;
			Vector3 middle = transform.position + Vector3.Scale(scale, center);
			Vector3 half = Vector3.Scale(scale, size) * 0.5f;
			half = new Vector3(Math.Abs(half.x), Math.Abs(half.y), Math.Abs(half.z));
			min = middle - half;
			max = middle + half;
			return true;
		}
	}

	public struct ContactPoint {
		public Vector3 point;
	}

	public class Collision {
		public Collider collider;
		public ContactPoint[] contacts;
		public GameObject gameObject { get { return collider.gameObject; } }
	}

	public struct RaycastHit {
		public Collider collider;
		public float distance;
		public Vector3 point;
	}

	public static class Physics {
		static readonly HashSet<Tuple<Collider, Collider>> touching = new HashSet<Tuple<Collider, Collider>>();

		internal static void Clear () {
			touching.Clear();
		}

		static List<Collider> Colliders () {
			return World.SceneObjects().SelectMany(o => o.components.OfType<Collider>()).Where(c => c.enabled).ToList();
		}

		static Rigidbody Body (Collider c) {
			for (Transform t = c.transform; t != null; t = t.parent) {
				Rigidbody body = t.GetComponent<Rigidbody>();
				if (body)
					return body;
			}
			return null;
		}

		/// <summary>
		/// Bodies move once per frame by deltaTime, with no gravity. Unity steps physics at a fixed
		/// timestep and applies gravity by default.
		/// </summary>
		internal static void Step () {
			foreach (Rigidbody body in World.SceneObjects().Select(o => o.rigidbody).Where(b => b).ToList())
				body.transform.position += body.velocity * Time.deltaTime;
			List<Collider> colliders = Colliders();
			var now = new HashSet<Tuple<Collider, Collider>>();
			for (int i = 0; i < colliders.Count; i++) {
				for (int j = i + 1; j < colliders.Count; j++) {
					Collider a = colliders[i], b = colliders[j];
					Rigidbody bodyA = Body(a), bodyB = Body(b);
					Vector3 minA, maxA, minB, maxB;
					if ((!bodyA && !bodyB) || bodyA == bodyB || !a.Bounds(out minA, out maxA) || !b.Bounds(out minB, out maxB))
						continue;
					if (maxA.x < minB.x || maxB.x < minA.x || maxA.y < minB.y || maxB.y < minA.y || maxA.z < minB.z || maxB.z < minA.z)
						continue;
					var pair = Tuple.Create(a, b);
					now.Add(pair);
					if (touching.Contains(pair))
						continue;
					Vector3 point = (Max(minA, minB) + Min(maxA, maxB)) * 0.5f;
					Enter(a, b, point);
				}
			}
			touching.Clear();
			touching.UnionWith(now);
		}

		static void Enter (Collider a, Collider b, Vector3 point) {
			if (a.isTrigger || b.isTrigger) {
				a.gameObject.SendMessage("OnTriggerEnter", b, SendMessageOptions.DontRequireReceiver);
				b.gameObject.SendMessage("OnTriggerEnter", a, SendMessageOptions.DontRequireReceiver);
			} else {
				var contacts = new[] { new ContactPoint { point = point } };
				a.gameObject.SendMessage("OnCollisionEnter", new Collision { collider = b, contacts = contacts }, SendMessageOptions.DontRequireReceiver);
				b.gameObject.SendMessage("OnCollisionEnter", new Collision { collider = a, contacts = contacts }, SendMessageOptions.DontRequireReceiver);
			}
		}

		/// <summary>Every enabled collider on the mask's layers that the ray crosses within distance,
		/// with the distance from the origin to where the ray enters it.</summary>
		public static RaycastHit[] RaycastAll (Vector3 origin, Vector3 direction, float distance, int layerMask) {
			Vector3 d = direction.normalized;
			var hits = new List<RaycastHit>();
			foreach (Collider c in Colliders()) {
				Vector3 min, max;
				if ((layerMask & (1 << c.gameObject.layer)) == 0 || !c.Bounds(out min, out max))
					continue;
				// near starts at 0, so a ray that begins inside a box hits it at distance 0.
				// Unity's raycasts do not detect colliders that contain the origin.
				float near = 0f, far = distance;
				if (Slab(origin.x, d.x, min.x, max.x, ref near, ref far) && Slab(origin.y, d.y, min.y, max.y, ref near, ref far)
					&& Slab(origin.z, d.z, min.z, max.z, ref near, ref far))
					hits.Add(new RaycastHit { collider = c, distance = near, point = origin + d * near });
			}
			return hits.ToArray();
		}

		static bool Slab (float origin, float d, float min, float max, ref float near, ref float far) {
			if (Math.Abs(d) < 1e-8f)
				return origin >= min && origin <= max;
			float t1 = (min - origin) / d, t2 = (max - origin) / d;
			near = Math.Max(near, Math.Min(t1, t2));
			far = Math.Min(far, Math.Max(t1, t2));
			return near <= far;
		}

		static Vector3 Max (Vector3 a, Vector3 b) {
			return new Vector3(Math.Max(a.x, b.x), Math.Max(a.y, b.y), Math.Max(a.z, b.z));
		}

		static Vector3 Min (Vector3 a, Vector3 b) {
			return new Vector3(Math.Min(a.x, b.x), Math.Min(a.y, b.y), Math.Min(a.z, b.z));
		}
	}
}
