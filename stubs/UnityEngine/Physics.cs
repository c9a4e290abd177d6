// Stand-in for Unity's physics (UnityEngine): colliders are axis-aligned boxes scaled by their object's scale; raycasts, linecasts,
// overlap spheres, and trigger / collision enter messages for pairs that newly overlap. Rigidbody keeps its flags and forces (no solver).
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Collider : Component
	{
		public bool isTrigger;
		public bool enabled { get => enabledValue; set => enabledValue = value; }
		public Rigidbody attachedRigidbody
		{
			get
			{
				for (Transform t = transform; t != null; t = t.parent) { Rigidbody r = t.GetComponent<Rigidbody>(); if (r) return r; }
				return null;
			}
		}
		internal virtual Vector3 Size => Vector3.one;
		internal virtual Vector3 Center => Vector3.zero;
		internal void Box(out Vector3 min, out Vector3 max)
		{
			Vector3 s = transform.lossyScale, c = transform.position + Vector3.Scale(s, Center), h = Vector3.Scale(s, Size) / 2;
			h = new Vector3(Math.Abs(h.x), Math.Abs(h.y), Math.Abs(h.z));
			min = c - h; max = c + h;
		}
	}

	public class BoxCollider : Collider
	{
		public Vector3 size = Vector3.one, center;
		internal override Vector3 Size => size;
		internal override Vector3 Center => center;
	}

	public class Rigidbody : Component
	{
		public bool isKinematic, useGravity = true, freezeRotation;
		public float mass = 1, drag, angularDrag = 0.05f;
		public List<Vector3> Forces { get; } = new List<Vector3>();
		public void AddExplosionForce(float force, Vector3 position, float radius, float upwardsModifier = 0)
		{
			Vector3 d = transform.position - position;
			// Adds the full force along the direction away from the centre, ignoring
			// upwardsModifier, distance and isKinematic. Unity makes the force fall off with
			// distance and leaves kinematic bodies unmoved.
			if (d.magnitude <= radius) Forces.Add(d.normalized * force);
		}
	}

	public struct RaycastHit
	{
		public Collider collider;
		public Vector3 point;
		public float distance;
		public Transform transform => collider == null ? null : (collider.attachedRigidbody ? collider.attachedRigidbody.transform : collider.transform);
	}

	public class Collision
	{
		public Collider collider;
		public GameObject gameObject => collider.gameObject;
		public Transform transform => collider.transform;
	}

	public static class Physics
	{
		public const int DefaultRaycastLayers = ~(1 << 2);
		static HashSet<(int, int)> ignored = new HashSet<(int, int)>();
		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
		internal static void Clear() { ignored.Clear(); touching.Clear(); }

		static List<Collider> Colliders(int mask) => Engine.SceneObjects()
			.Where(g => g.activeInHierarchy && (mask & (1 << g.layer)) != 0)
			.SelectMany(g => g.components.OfType<Collider>()).Where(c => c.enabled && !c.destroyed).ToList();

		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit, float maxDistance = float.PositiveInfinity, int layerMask = DefaultRaycastLayers)
		{
			hit = default;
			Vector3 d = direction.normalized;
			float best = maxDistance;
			foreach (Collider c in Colliders(layerMask))
			{
				c.Box(out Vector3 min, out Vector3 max);
				if (Inside(origin, min, max)) continue;
				float t = Slab(origin, d, min, max);
				if (t >= 0 && t <= best) { best = t; hit = new RaycastHit { collider = c, distance = t, point = origin + d * t }; }
			}
			return hit.collider != null;
		}

		public static bool Linecast(Vector3 start, Vector3 end, out RaycastHit hit, int layerMask = DefaultRaycastLayers) => Raycast(start, end - start, out hit, (end - start).magnitude, layerMask);

		public static Collider[] OverlapSphere(Vector3 position, float radius) => Colliders(~0).Where(c =>
		{
			c.Box(out Vector3 min, out Vector3 max);
			Vector3 p = new Vector3(Mathf.Clamp(position.x, min.x, max.x), Mathf.Clamp(position.y, min.y, max.y), Mathf.Clamp(position.z, min.z, max.z));
			return Vector3.Distance(p, position) <= radius;
		}).ToArray();

		public static void IgnoreLayerCollision(int layer1, int layer2, bool ignore = true)
		{
			var key = (Math.Min(layer1, layer2), Math.Max(layer1, layer2));
			if (ignore) ignored.Add(key); else ignored.Remove(key);
		}

		static bool Inside(Vector3 p, Vector3 min, Vector3 max) => p.x > min.x && p.x < max.x && p.y > min.y && p.y < max.y && p.z > min.z && p.z < max.z;

		static float Slab(Vector3 o, Vector3 d, Vector3 min, Vector3 max)
		{
			float tmin = 0, tmax = float.PositiveInfinity;
			float[] os = { o.x, o.y, o.z }, ds = { d.x, d.y, d.z }, mins = { min.x, min.y, min.z }, maxs = { max.x, max.y, max.z };
			for (int i = 0; i < 3; i++)
			{
				if (Math.Abs(ds[i]) < 1e-8f) { if (os[i] < mins[i] || os[i] > maxs[i]) return -1; continue; }
				float a = (mins[i] - os[i]) / ds[i], b = (maxs[i] - os[i]) / ds[i];
				tmin = Math.Max(tmin, Math.Min(a, b));
				tmax = Math.Min(tmax, Math.Max(a, b));
			}
			return tmin <= tmax ? tmin : -1;
		}

		// Each frame: pairs of colliders that newly overlap send OnTriggerEnter (one is a trigger) or OnCollisionEnter (one has a Rigidbody).
		internal static void Contacts()
		{
			List<Collider> all = Colliders(~0);
			HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>();
			List<(Collider, Collider)> fresh = new List<(Collider, Collider)>();
			for (int i = 0; i < all.Count; i++)
				for (int j = i + 1; j < all.Count; j++)
				{
					Collider a = all[i], b = all[j];
					Rigidbody ra = a.attachedRigidbody, rb = b.attachedRigidbody;
					if ((ra && ra == rb) || ignored.Contains((Math.Min(a.gameObject.layer, b.gameObject.layer), Math.Max(a.gameObject.layer, b.gameObject.layer)))) continue;
					a.Box(out Vector3 amin, out Vector3 amax);
					b.Box(out Vector3 bmin, out Vector3 bmax);
					if (amin.x > bmax.x || bmin.x > amax.x || amin.y > bmax.y || bmin.y > amax.y || amin.z > bmax.z || bmin.z > amax.z) continue;
					now.Add((a, b));
					if (!touching.Contains((a, b))) fresh.Add((a, b));
				}
			touching = now;
			foreach ((Collider a, Collider b) in fresh)
			{
				if (!Live(a) || !Live(b)) continue;
				// Trigger messages are sent even when neither side has a Rigidbody, and collision
				// messages when every attached Rigidbody is kinematic. Unity sends neither in
				// those cases.
				if (a.isTrigger || b.isTrigger) { Tell(a, "OnTriggerEnter", b); Tell(b, "OnTriggerEnter", a); }
				else if (a.attachedRigidbody || b.attachedRigidbody) { Tell(a, "OnCollisionEnter", new Collision { collider = b }); Tell(b, "OnCollisionEnter", new Collision { collider = a }); }
			}
		}

		static bool Live(Collider c) => !c.Dead && c.enabled && c.gameObject.activeInHierarchy;

		static void Tell(Collider self, string message, object arg)
		{
			Rigidbody r = self.attachedRigidbody;
			List<GameObject> receivers = new List<GameObject> { self.gameObject };
			if (r && r.gameObject != self.gameObject) receivers.Add(r.gameObject);
			foreach (GameObject g in receivers)
				if (g.activeInHierarchy)
					foreach (Component c in g.components.ToArray())
						if (c is MonoBehaviour && !c.Dead) Engine.Message(c, message, arg);
		}
	}
}
