// Stand-in for Unity's physics, kept small: a collider is a sphere or a box at its transform;
// rays hit the nearest enabled collider; trigger overlaps found each frame send
// OnTriggerEnter/OnTriggerExit; an awake rigidbody moves by its velocity each frame.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;
		internal bool Live { get { return !destroyed && enabled && gameObject.activeInHierarchy; } }
		/// <summary>
		/// Any collider other than a sphere or box, including a plain Collider, acts here as an
		/// unscaled 0.5 sphere at the transform position rather than Unity's real shape.
		/// </summary>
		internal virtual float Radius { get { return 0.5f; } }
		internal virtual Vector3 Center { get { return transform.position; } }
		internal virtual Vector3 HalfSize { get { return Vector3.one * Radius; } }
	}

	public class SphereCollider : Collider
	{
		public float radius = 0.5f;
		public Vector3 center = Vector3.zero;
		internal override float Radius
		{
			get { Vector3 s = transform.lossyScale; return radius * Math.Max(Math.Abs(s.x), Math.Max(Math.Abs(s.y), Math.Abs(s.z))); }
		}
		internal override Vector3 Center { get { return transform.TransformPoint(center); } }
	}

	public class BoxCollider : Collider
	{
		public Vector3 size = Vector3.one;
		public Vector3 center = Vector3.zero;
		internal override Vector3 Center { get { return transform.TransformPoint(center); } }
		/// <summary>
		/// Boxes stay axis-aligned here and ignore rotation, while Unity's box collider turns with
		/// its transform.
		/// </summary>
		internal override Vector3 HalfSize { get { return Vector3.Scale(transform.lossyScale, size) * 0.5f; } }
		internal override float Radius { get { return HalfSize.magnitude; } }
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		bool sleeping;
		public bool IsSleeping() { return sleeping; }
		public void Sleep() { sleeping = true; velocity = Vector3.zero; }
		public void WakeUp() { sleeping = false; }
		/// <summary>
		/// The force is added to velocity as is, with no mass or time step, unlike Unity's default
		/// force mode, and EngineTick applies no gravity.
		/// </summary>
		public void AddForce(Vector3 force) { sleeping = false; velocity += force; }
		internal override void EngineTick() { if (!sleeping) transform.position += velocity * Time.deltaTime; }
	}

	public struct RaycastHit
	{
		public Collider collider { get; internal set; }
		public Vector3 point { get; internal set; }
		public Vector3 normal { get; internal set; }
		public float distance { get; internal set; }
		public Transform transform { get { return collider == null ? null : collider.transform; } }
	}

	public static class Physics
	{
		static readonly HashSet<KeyValuePair<Collider, Collider>> touching = new HashSet<KeyValuePair<Collider, Collider>>();

		static IEnumerable<Collider> All()
		{
			return FrameLoop.gameObjects.Where(g => g.activeInHierarchy).SelectMany(g => g.GetComponents<Collider>()).Where(c => c.Live);
		}

		public static bool Linecast(Vector3 start, Vector3 end, out RaycastHit hit)
		{
			Vector3 d = end - start;
			return Raycast(start, d, out hit, d.magnitude);
		}

		public const int IgnoreRaycastLayer = 1 << 2;

		// Like Unity's default mask, rays pass through the "Ignore Raycast" layer.
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit, float maxDistance)
		{
			hit = new RaycastHit();
			Vector3 dir = direction.normalized;
			float best = float.MaxValue;
			foreach (Collider c in All())
			{
				if (((1 << c.gameObject.layer) & IgnoreRaycastLayer) != 0) continue;
				float t;
				if (!Intersect(c, origin, dir, out t) || t > maxDistance || t >= best) continue;
				best = t;
				hit = new RaycastHit { collider = c, point = origin + dir * t, distance = t, normal = (origin + dir * t - c.Center).normalized };
			}
			return hit.collider != null;
		}

		// A ray that starts inside a collider does not hit it, as in Unity.
		static bool Intersect(Collider c, Vector3 o, Vector3 dir, out float t)
		{
			t = 0;
			Vector3 center = c.Center;
			if (c is BoxCollider)
			{
				Vector3 h = c.HalfSize;
				float tmin = float.MinValue, tmax = float.MaxValue;
				for (int i = 0; i < 3; i++)
				{
					float lo = center[i] - h[i], hi = center[i] + h[i];
					if (Math.Abs(dir[i]) < 1e-8f) { if (o[i] < lo || o[i] > hi) return false; continue; }
					float a = (lo - o[i]) / dir[i], b = (hi - o[i]) / dir[i];
					tmin = Math.Max(tmin, Math.Min(a, b)); tmax = Math.Min(tmax, Math.Max(a, b));
				}
				if (tmax < tmin || tmin < 0) return false;
				t = tmin;
				return true;
			}
			Vector3 oc = o - center;
			float r = c.Radius, bq = Vector3.Dot(oc, dir), cq = oc.sqrMagnitude - r * r;
			if (cq <= 0) return false;
			float disc = bq * bq - cq;
			if (disc < 0) return false;
			t = -bq - (float)Math.Sqrt(disc);
			return t >= 0;
		}

		static bool Overlap(Collider a, Collider b)
		{
			if (a is BoxCollider && b is BoxCollider)
			{
				Vector3 d = a.Center - b.Center, h = a.HalfSize + b.HalfSize;
				return Math.Abs(d.x) <= h.x && Math.Abs(d.y) <= h.y && Math.Abs(d.z) <= h.z;
			}
			if (a is BoxCollider || b is BoxCollider)
			{
				Collider box = a is BoxCollider ? a : b, sphere = box == a ? b : a;
				Vector3 c = box.Center, h = box.HalfSize, p = sphere.Center;
				Vector3 q = new Vector3(Mathf.Clamp(p.x, c.x - h.x, c.x + h.x), Mathf.Clamp(p.y, c.y - h.y, c.y + h.y), Mathf.Clamp(p.z, c.z - h.z, c.z + h.z));
				return (q - p).magnitude <= sphere.Radius;
			}
			return Vector3.Distance(a.Center, b.Center) <= a.Radius + b.Radius;
		}

		internal static void Step()
		{
			Collider[] all = All().ToArray();
			var now = new HashSet<KeyValuePair<Collider, Collider>>();
			// Trigger pairs need no Rigidbody here, while Unity sends trigger messages only when
			// one of the pair has one; Step also sends only Enter and Exit, never OnTriggerStay.
			for (int i = 0; i < all.Length; i++)
				for (int j = i + 1; j < all.Length; j++)
					if ((all[i].isTrigger || all[j].isTrigger) && all[i].gameObject != all[j].gameObject && Overlap(all[i], all[j]))
						now.Add(new KeyValuePair<Collider, Collider>(all[i], all[j]));
			foreach (var p in now.Where(p => !touching.Contains(p)).ToArray()) Notify(p, "OnTriggerEnter");
			foreach (var p in touching.Where(p => !now.Contains(p)).ToArray()) Notify(p, "OnTriggerExit");
			touching.Clear();
			touching.UnionWith(now);
		}

		static void Notify(KeyValuePair<Collider, Collider> p, string message)
		{
			if (!p.Key.destroyed && !p.Value.destroyed) p.Key.gameObject.SendMessage(message, p.Value, SendMessageOptions.DontRequireReceiver);
			if (!p.Key.destroyed && !p.Value.destroyed) p.Value.gameObject.SendMessage(message, p.Key, SendMessageOptions.DontRequireReceiver);
		}

		internal static void ResetState() { touching.Clear(); }
	}
}
