// Stands in for the Unity engine's physics, kept plain: every collider is an axis-aligned box
// around its object (no rotation); rigidbodies fall, are damped and pushed out of solid boxes;
// trigger and collision messages go to both sides; rays and sphere casts hit the nearest box.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Collider : Component
	{
		public bool isTrigger { get; set; }
		internal virtual Vector3 Center { get { return Vector3.zero; } }
		internal virtual Vector3 Size { get { return Vector3.one; } }

		internal void Bounds(out Vector3 min, out Vector3 max)
		{
			Vector3 s = transform.lossyScale;
			Vector3 half = Vector3.Scale(Size, new Vector3(Math.Abs(s.x), Math.Abs(s.y), Math.Abs(s.z))) * 0.5f;
			Vector3 c = transform.position + Vector3.Scale(Center, s);
			min = c - half;
			max = c + half;
		}
	}

	// Host: a box collider for ground, walls and targets.
	public class BoxCollider : Collider
	{
		public Vector3 size { get; set; } = Vector3.one;
		internal override Vector3 Size { get { return size; } }
	}

	// Host: a sphere collider.
	public class SphereCollider : Collider
	{
		public float radius { get; set; } = 0.5f;
		internal override Vector3 Size { get { return Vector3.one * (2 * radius); } }
	}

	public class CapsuleCollider : Collider
	{
		public Vector3 center { get; set; }
		public float radius { get; set; } = 0.5f;
		public float height { get; set; } = 2f;
		internal override Vector3 Center { get { return center; } }
		internal override Vector3 Size { get { return new Vector3(2 * radius, Math.Max(height, 2 * radius), 2 * radius); } }
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity { get; set; }
		public float drag { get; set; }
		// Host: whether gravity pulls it, and whether only its position is set from outside.
		public bool useGravity { get; set; } = true;
		public bool isKinematic { get; set; }
		public float mass { get; set; } = 1f;
		public Vector3 position { get { return transform.position; } set { transform.position = value; } }

		public void AddForce(Vector3 force) { AddForce(force, ForceMode.Force); }
		/// <summary>
		/// Only Impulse is told apart: every other mode, Acceleration and VelocityChange included,
		/// is divided by mass and scaled by fixedDeltaTime as Force. In Unity, Acceleration ignores
		/// mass and VelocityChange ignores both mass and time.
		/// </summary>
		public void AddForce(Vector3 force, ForceMode mode)
		{
			if (isKinematic) return;
			force = force * (1f / mass);
			velocity = velocity + (mode == ForceMode.Impulse ? force : force * Time.fixedDeltaTime);
		}
		/// <summary>
		/// Unity moves the body during the next physics step; this stub sets the transform at once.
		/// </summary>
		public void MovePosition(Vector3 position) { transform.position = position; }
		public void Sleep() { velocity = Vector3.zero; }
	}

	public struct ContactPoint
	{
		internal Vector3 at;
		public Vector3 point { get { return at; } }
	}

	public class Collision
	{
		internal GameObject other;
		internal ContactPoint[] points;
		public GameObject gameObject { get { return other; } }
		public ContactPoint[] contacts { get { return points; } }
	}

	public struct RaycastHit
	{
		public Collider collider { get; internal set; }
		public float distance { get; internal set; }
		public Vector3 normal { get; internal set; }
		public Vector3 point { get; internal set; }
	}

	public sealed class Physics
	{
		public const int AllLayers = -1;
		internal const int DefaultRaycastLayers = ~4;
		/// <summary>
		/// Unity lets gravity be set; here it is read-only and fixed.
		/// </summary>
		public static Vector3 gravity { get; } = new Vector3(0, -9.81f, 0);

		internal static readonly HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

		static IEnumerable<Collider> Live()
		{
			foreach (GameObject g in Engine.objects.ToArray())
				if (g.activeInHierarchy)
					foreach (Component c in g.components)
						if (c is Collider) yield return (Collider)c;
		}

		static bool Overlap(Collider a, Collider b, float slack)
		{
			Vector3 amin, amax, bmin, bmax;
			a.Bounds(out amin, out amax);
			b.Bounds(out bmin, out bmax);
			return amin.x < bmax.x + slack && bmin.x < amax.x + slack && amin.y < bmax.y + slack && bmin.y < amax.y + slack
				&& amin.z < bmax.z + slack && bmin.z < amax.z + slack;
		}

		static bool SameBody(Collider a, Collider b) { return a.transform.root == b.transform.root; }

		internal static void Step(float dt)
		{
			List<Collider> all = Live().ToList();
			foreach (GameObject g in Engine.objects.ToArray())
			{
				Rigidbody rb = g.activeInHierarchy ? g.GetComponent<Rigidbody>() : null;
				if (rb == null || rb.isKinematic) continue;
				Vector3 v = rb.velocity;
				if (rb.useGravity) v = v + gravity * dt;
				v = v * Math.Max(0f, 1f - rb.drag * dt);
				// Fast bodies move in short sub-steps, so they stop at what they meet instead of passing it.
				int steps = Math.Max(1, (int)Math.Ceiling((v * dt).magnitude / 0.2f));
				for (int n = 0; n < steps; n++)
				{
					g.tr.position = g.tr.position + v * (dt / steps);
					foreach (Collider mine in g.components.OfType<Collider>().Where(c => !c.isTrigger))
						foreach (Collider other in all)
						{
							if (other.isTrigger || SameBody(mine, other) || !Overlap(mine, other, 0f)) continue;
							Vector3 amin, amax, bmin, bmax;
							mine.Bounds(out amin, out amax);
							other.Bounds(out bmin, out bmax);
							float[] push = { bmax.x - amin.x, bmin.x - amax.x, bmax.y - amin.y, bmin.y - amax.y, bmax.z - amin.z, bmin.z - amax.z };
							int best = 0;
							for (int i = 1; i < 6; i++) if (Math.Abs(push[i]) < Math.Abs(push[best])) best = i;
							Vector3 move = best < 2 ? new Vector3(push[best], 0, 0) : best < 4 ? new Vector3(0, push[best], 0) : new Vector3(0, 0, push[best]);
							g.tr.position = g.tr.position + move;
							if (best < 2 && v.x * push[best] < 0) v.x = 0;
							if (best >= 2 && best < 4 && v.y * push[best] < 0) v.y = 0;
							if (best >= 4 && v.z * push[best] < 0) v.z = 0;
						}
				}
				rb.velocity = v;
			}
			Contacts(all);
		}

		static void Contacts(List<Collider> all)
		{
			HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>();
			for (int i = 0; i < all.Count; i++)
				for (int j = i + 1; j < all.Count; j++)
				{
					Collider a = all[i], b = all[j];
					if (SameBody(a, b)) continue;
					if (a.GetComponent<Rigidbody>() == null && b.GetComponent<Rigidbody>() == null) continue;
					if (Overlap(a, b, a.isTrigger || b.isTrigger ? 0f : 0.01f)) now.Add((a, b));
				}
			foreach (var p in now.Where(p => !touching.Contains(p)).ToList()) Send(p.Item1, p.Item2, "Enter");
			foreach (var p in touching.Where(p => !now.Contains(p) && !p.Item1.destroyed && !p.Item2.destroyed).ToList()) Send(p.Item1, p.Item2, "Exit");
			touching.Clear();
			touching.UnionWith(now);
		}

		static void Send(Collider a, Collider b, string phase)
		{
			if (a.isTrigger || b.isTrigger)
			{
				Deliver(a.go, "OnTrigger" + phase, b);
				Deliver(b.go, "OnTrigger" + phase, a);
				return;
			}
			Vector3 amin, amax, bmin, bmax;
			a.Bounds(out amin, out amax);
			b.Bounds(out bmin, out bmax);
			Vector3 lo = new Vector3(Math.Max(amin.x, bmin.x), Math.Max(amin.y, bmin.y), Math.Max(amin.z, bmin.z));
			Vector3 hi = new Vector3(Math.Min(amax.x, bmax.x), Math.Min(amax.y, bmax.y), Math.Min(amax.z, bmax.z));
			ContactPoint[] at = { new ContactPoint { at = (lo + hi) * 0.5f } };
			Deliver(a.go, "OnCollision" + phase, new Collision { other = b.go, points = at });
			Deliver(b.go, "OnCollision" + phase, new Collision { other = a.go, points = at });
		}

		/// <summary>
		/// Unity also sends collision and trigger messages to disabled MonoBehaviours; this stub
		/// skips disabled ones.
		/// </summary>
		static void Deliver(GameObject g, string message, object arg)
		{
			if (g.destroyed || !g.activeInHierarchy) return;
			foreach (Component c in g.components.ToArray())
				if (c is MonoBehaviour && ((MonoBehaviour)c).enabled && !c.destroyed) Engine.Message(c, message, arg);
		}

		// The nearest box along the ray within range, fattened by radius; boxes around the origin are passed.
		static bool Cast(Vector3 origin, Vector3 direction, float radius, out RaycastHit hitInfo, float maxDistance, int layerMask, bool triggers)
		{
			hitInfo = new RaycastHit();
			Vector3 d = direction.normalized;
			float best = float.MaxValue;
			foreach (Collider c in Live())
			{
				if ((layerMask & (1 << c.go.layer)) == 0 || (c.isTrigger && !triggers)) continue;
				Vector3 min, max;
				c.Bounds(out min, out max);
				Vector3 r = Vector3.one * radius;
				min = min - r; max = max + r;
				float[] o = { origin.x, origin.y, origin.z }, dir = { d.x, d.y, d.z }, lo = { min.x, min.y, min.z }, hi = { max.x, max.y, max.z };
				if (o[0] > lo[0] && o[0] < hi[0] && o[1] > lo[1] && o[1] < hi[1] && o[2] > lo[2] && o[2] < hi[2]) continue;
				float tmin = 0, tmax = float.MaxValue;
				int axis = -1;
				bool miss = false;
				for (int i = 0; i < 3 && !miss; i++)
				{
					if (Math.Abs(dir[i]) < 1e-8f) { if (o[i] < lo[i] || o[i] > hi[i]) miss = true; continue; }
					float t1 = (lo[i] - o[i]) / dir[i], t2 = (hi[i] - o[i]) / dir[i];
					if (t1 > t2) { float s = t1; t1 = t2; t2 = s; }
					if (t1 > tmin) { tmin = t1; axis = i; }
					tmax = Math.Min(tmax, t2);
					if (tmin > tmax) miss = true;
				}
				if (miss || axis < 0 || tmin > maxDistance + 1e-4f || tmin >= best) continue;
				best = tmin;
				Vector3 n = Vector3.zero;
				if (axis == 0) n.x = -Math.Sign(dir[0]);
				if (axis == 1) n.y = -Math.Sign(dir[1]);
				if (axis == 2) n.z = -Math.Sign(dir[2]);
				hitInfo = new RaycastHit { collider = c, distance = tmin, normal = n, point = origin + d * tmin - n * radius };
			}
			return best < float.MaxValue;
		}

		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance, int layerMask)
		{
			return Cast(ray.origin, ray.direction, 0f, out hitInfo, maxDistance, layerMask, true);
		}
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo)
		{
			return Cast(origin, direction, 0f, out hitInfo, float.MaxValue, DefaultRaycastLayers, true);
		}
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask)
		{
			return Cast(origin, direction, 0f, out hitInfo, maxDistance, layerMask, true);
		}
		public static bool SphereCast(Vector3 origin, float radius, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
		{
			return Cast(origin, direction, radius, out hitInfo, maxDistance, DefaultRaycastLayers, true);
		}
		public static bool SphereCast(Vector3 origin, float radius, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask, QueryTriggerInteraction queryTriggerInteraction)
		{
			return Cast(origin, direction, radius, out hitInfo, maxDistance, layerMask, queryTriggerInteraction != QueryTriggerInteraction.Ignore);
		}
	}
}
