// The plain stand-in for the Unity engine: axis-aligned box colliders, box raycasts, overlap contacts, Rigidbody.
using System;
using System.Collections.Generic;

namespace UnityEngine {
	[Flags]
	public enum RigidbodyConstraints {
		None = 0, FreezePositionX = 2, FreezePositionY = 4, FreezePositionZ = 8,
		FreezeRotationX = 16, FreezeRotationY = 32, FreezeRotationZ = 64,
		FreezePosition = 14, FreezeRotation = 112, FreezeAll = 126
	}
	public enum ForceMode { Force = 0, Impulse = 1, VelocityChange = 2, Acceleration = 5 }

	public class Rigidbody : Component {
		public Vector3 velocity, angularVelocity;
		public RigidbodyConstraints constraints;
		public void AddForce(Vector3 force) { AddForce(force, ForceMode.Force); }
		public void AddForce(Vector3 force, ForceMode mode) {
			// Mass is not modelled and no gravity is applied. Force and Impulse act as they would
			// with a mass of 1, while Unity divides both by the body's mass.
			velocity += mode == ForceMode.Force || mode == ForceMode.Acceleration ? force * Time.deltaTime : force;
		}
		// One physics step: the object moves by its velocity (frozen axes stay), and the road, flat at
		// y 0, puts it back on top if it has sunk below.
		internal void Step() {
			// angularVelocity and the rotation constraints are never read, so bodies never turn,
			// unlike Unity.
			Vector3 v = velocity * Time.deltaTime;
			if ((constraints & RigidbodyConstraints.FreezePositionX) != 0) v.x = 0;
			if ((constraints & RigidbodyConstraints.FreezePositionY) != 0) v.y = 0;
			if ((constraints & RigidbodyConstraints.FreezePositionZ) != 0) v.z = 0;
			if (v.sqrMagnitude > 0) transform.position += v;
			if (transform.position.y < 0) transform.position = new Vector3(transform.position.x, 0, transform.position.z);
		}
	}

	public class Collider : Component {
		public bool enabled = true;
		public bool isTrigger;
	}

	public class BoxCollider : Collider {
		public Vector3 center = Vector3.zero;
		public Vector3 size = Vector3.one;
		// Rotation is ignored: the box is the world position plus center, sized by the lossy scale.
		internal void WorldBox(out Vector3 min, out Vector3 max) {
			Vector3 s = transform.lossyScale;
			s = new Vector3(Math.Abs(s.x), Math.Abs(s.y), Math.Abs(s.z));
			Vector3 c = transform.position + Vector3.Scale(center, s), half = Vector3.Scale(size, s) * 0.5f;
			min = c - half; max = c + half;
		}
	}

	public class WheelCollider : Collider { }

	public struct RaycastHit {
		public float distance;
		public Collider collider;
	}

	public class Collision {
		public GameObject gameObject;
		public Transform transform;
		public Collider collider;
	}

	public static class Physics {
		internal static readonly List<(GameObject, GameObject)> contacts = new List<(GameObject, GameObject)>();
		static HashSet<(BoxCollider, BoxCollider)> touching = new HashSet<(BoxCollider, BoxCollider)>();

		internal static void Clear() { contacts.Clear(); touching.Clear(); }

		static List<BoxCollider> Boxes() {
			var list = new List<BoxCollider>();
			foreach (var g in Engine.objects) {
				if (g.destroyed || !g.activeInHierarchy) continue;
				foreach (var c in g.components) if (c is BoxCollider b && b.enabled && !b.destroyed) list.Add(b);
			}
			return list;
		}

		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance) {
			// -1 includes the Ignore Raycast layer, unlike Unity's default mask, which leaves that
			// layer out.
			return Raycast(origin, direction, out hitInfo, maxDistance, -1);
		}
		// The nearest box that the ray enters within maxDistance, on a layer in the mask.
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask) {
			hitInfo = new RaycastHit();
			Vector3 d = direction.normalized;
			float best = float.PositiveInfinity;
			foreach (var b in Boxes()) {
				if ((layerMask & (1 << b.gameObject.layer)) == 0) continue;
				b.WorldBox(out Vector3 min, out Vector3 max);
				float enter = float.NegativeInfinity, exit = float.PositiveInfinity;
				bool miss = false;
				for (int axis = 0; axis < 3 && !miss; axis++) {
					float o = axis == 0 ? origin.x : axis == 1 ? origin.y : origin.z;
					float v = axis == 0 ? d.x : axis == 1 ? d.y : d.z;
					float lo = axis == 0 ? min.x : axis == 1 ? min.y : min.z;
					float hi = axis == 0 ? max.x : axis == 1 ? max.y : max.z;
					if (Math.Abs(v) < 1e-9f) { miss = o < lo || o > hi; continue; }
					float t1 = (lo - o) / v, t2 = (hi - o) / v;
					enter = Math.Max(enter, Math.Min(t1, t2));
					exit = Math.Min(exit, Math.Max(t1, t2));
				}
				if (miss || enter > exit || enter < 0 || enter > maxDistance || enter >= best) continue;
				best = enter;
				hitInfo = new RaycastHit { distance = enter, collider = b };
			}
			return !float.IsPositiveInfinity(best);
		}

		// One physics step: bodies move, then the host's contacts and new or ended box overlaps are reported.
		internal static void Step() {
			foreach (var g in Engine.objects.ToArray())
				if (!g.destroyed && g.activeInHierarchy) foreach (var c in g.components) if (c is Rigidbody r) r.Step();

			var pending = contacts.ToArray();
			contacts.Clear();
			foreach (var (a, b) in pending) {
				if (a == null || b == null) continue;
				Engine.SendToObject(a, "OnCollisionEnter", Hit(b, b.GetComponent<Collider>()));
				Engine.SendToObject(b, "OnCollisionEnter", Hit(a, a.GetComponent<Collider>()));
			}

			var boxes = Boxes();
			var now = new HashSet<(BoxCollider, BoxCollider)>();
			var lo = new Vector3[boxes.Count]; var hi = new Vector3[boxes.Count];
			for (int i = 0; i < boxes.Count; i++) boxes[i].WorldBox(out lo[i], out hi[i]);
			for (int i = 0; i < boxes.Count; i++)
				for (int j = i + 1; j < boxes.Count; j++) {
					// Colliders of one hierarchy do not touch each other.
					if (ReferenceEquals(boxes[i].transform.root, boxes[j].transform.root)) continue;
					if (lo[i].x <= hi[j].x && lo[j].x <= hi[i].x && lo[i].y <= hi[j].y && lo[j].y <= hi[i].y && lo[i].z <= hi[j].z && lo[j].z <= hi[i].z)
						now.Add((boxes[i], boxes[j]));
				}
			var before = touching;
			touching = now;
			// Events are sent for any two overlapping boxes, with or without a Rigidbody, unlike
			// Unity, which needs one on at least one side. No Stay messages and no OnCollisionExit
			// are ever sent.
			foreach (var (a, b) in now) {
				if (before.Contains((a, b)) || a.destroyed || b.destroyed) continue;
				if (a.isTrigger || b.isTrigger) {
					Engine.SendToObject(a.gameObject, "OnTriggerEnter", b);
					Engine.SendToObject(b.gameObject, "OnTriggerEnter", a);
				} else {
					Engine.SendToObject(a.gameObject, "OnCollisionEnter", Hit(b.gameObject, b));
					Engine.SendToObject(b.gameObject, "OnCollisionEnter", Hit(a.gameObject, a));
				}
			}
			foreach (var (a, b) in before) {
				if (now.Contains((a, b)) || !(a.isTrigger || b.isTrigger) || a.destroyed || b.destroyed) continue;
				if (!a.gameObject.activeInHierarchy || !b.gameObject.activeInHierarchy || !a.enabled || !b.enabled) continue;
				Engine.SendToObject(a.gameObject, "OnTriggerExit", b);
				Engine.SendToObject(b.gameObject, "OnTriggerExit", a);
			}
		}

		static Collision Hit(GameObject other, Collider collider) {
			return new Collision { gameObject = other, transform = other.transform, collider = collider };
		}
	}
}
