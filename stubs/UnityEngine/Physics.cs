// Stand-in for Unity's physics (plain, not the real engine): colliders, rigidbodies, joints, contacts, raycasts.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class PhysicMaterial : Object { public float bounciness, dynamicFriction = 0.6f; }

	// World shape of a collider: center, unit axes, half extents (box) or radius (sphere, r >= 0).
	internal struct Shape { public Vector3 c; public Vector3[] ax; public Vector3 h; public float r; }

	public class Collider : Component
	{
		public bool isTrigger;
		public PhysicMaterial material;
		public Rigidbody attachedRigidbody
		{
			get { for (var t = transform; t != null; t = t.parent) { var r = t.GetComponent<Rigidbody>(); if (r) return r; } return null; }
		}
		internal virtual Shape World() { return Make(Vector3.zero, Vector3.zero, -1); }
		internal Shape Make(Vector3 center, Vector3 half, float r)
		{
			var q = transform.rotation;
			return new Shape { c = transform.TransformPoint(center), ax = new[] { q * Vector3.right, q * Vector3.up, q * Vector3.forward }, h = half, r = r };
		}
	}

	public class BoxCollider : Collider
	{
		public Vector3 size = Vector3.one, center;
		internal override Shape World()
		{
			var s = Vector3.Scale(size, transform.lossyScale) * 0.5f;
			return Make(center, new Vector3(Math.Abs(s.x), Math.Abs(s.y), Math.Abs(s.z)), -1);
		}
	}

	public class SphereCollider : Collider
	{
		public float radius = 0.5f;
		public Vector3 center;
		internal override Shape World()
		{
			var s = transform.lossyScale;
			float r = radius * Math.Max(Math.Abs(s.x), Math.Max(Math.Abs(s.y), Math.Abs(s.z)));
			return Make(center, new Vector3(r, r, r), r);
		}
	}

	[Flags]
	public enum RigidbodyConstraints
	{
		None = 0, FreezePositionX = 2, FreezePositionY = 4, FreezePositionZ = 8, FreezeRotationX = 16, FreezeRotationY = 32,
		FreezeRotationZ = 64, FreezePosition = 14, FreezeRotation = 112, FreezeAll = 126
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity, angularVelocity;
		public float mass = 1, drag, angularDrag = 0.05f;
		public bool useGravity = true, isKinematic;
		public RigidbodyConstraints constraints;
		Vector3 force;
		public void AddForce(Vector3 f) { force += f; }
		public void AddForce(float x, float y, float z) { AddForce(new Vector3(x, y, z)); }

		bool Free(RigidbodyConstraints c) { return (constraints & c) == 0; }
		// Per-axis inverse mass: 0 on frozen axes and for kinematic bodies (or no body).
		internal static Vector3 W(Rigidbody r)
		{
			if (!r || r.isKinematic) return Vector3.zero;
			float m = 1 / r.mass;
			return new Vector3(r.Free(RigidbodyConstraints.FreezePositionX) ? m : 0, r.Free(RigidbodyConstraints.FreezePositionY) ? m : 0, r.Free(RigidbodyConstraints.FreezePositionZ) ? m : 0);
		}
		internal Vector3 Mask(Vector3 v) { return new Vector3(Free(RigidbodyConstraints.FreezePositionX) ? v.x : 0, Free(RigidbodyConstraints.FreezePositionY) ? v.y : 0, Free(RigidbodyConstraints.FreezePositionZ) ? v.z : 0); }

		internal void Step(float dt)
		{
			var f = force; force = Vector3.zero;
			if (isKinematic) return;
			var v = velocity + f * (dt / mass);
			if (useGravity) v += Physics.gravity * dt;
			velocity = Mask(v * Math.Max(0, 1 - drag * dt));
			transform.position += velocity * dt;
			var w = angularVelocity * Math.Max(0, 1 - angularDrag * dt);
			angularVelocity = w = new Vector3(Free(RigidbodyConstraints.FreezeRotationX) ? w.x : 0, Free(RigidbodyConstraints.FreezeRotationY) ? w.y : 0, Free(RigidbodyConstraints.FreezeRotationZ) ? w.z : 0);
			float a = w.magnitude;
			if (a > 0) transform.rotation = Quaternion.AngleAxis(a * dt * Mathf.Rad2Deg, w / a) * transform.rotation;
		}
		// Moves a by d relative to b, shared by their per-axis inverse masses (through move, when given).
		internal static void Push(Rigidbody a, Rigidbody b, Vector3 d, Action<Rigidbody, Vector3> move = null)
		{
			Vector3 wa = W(a), wb = W(b);
			float k = Vector3.Dot(Vector3.Scale(d, d), wa + wb);
			if (k < 1e-12f) return;
			float s = d.sqrMagnitude / k;
			move ??= (r, x) => r.transform.position += x;
			if (wa != Vector3.zero) move(a, Vector3.Scale(wa, d) * s);
			if (wb != Vector3.zero) move(b, -Vector3.Scale(wb, d) * s);
		}
	}

	public class Joint : Component
	{
		public Rigidbody connectedBody;
		public Vector3 anchor, axis = Vector3.right;
		Vector3 pivot; float len; Rigidbody tied; bool tiedSet;
		// Bodies are not turned by joints, so a moving connected body is taken as free to turn about its
		// center (the anchor keeps its distance from that center); a kinematic or no connected body holds
		// the anchor where it started.
		internal void Hold(float dt)
		{
			var me = GetComponent<Rigidbody>();
			if (!me) return;
			var a = transform.TransformPoint(anchor);
			if (!tiedSet || tied != connectedBody)
			{
				tiedSet = true; tied = connectedBody;
				bool free = tied && !tied.isKinematic;
				pivot = free ? Vector3.zero : tied ? tied.transform.InverseTransformPoint(a) : a;
				len = free ? Vector3.Distance(a, tied.transform.position) : 0;
			}
			var off = a - (tied ? tied.transform.TransformPoint(pivot) : pivot);
			float m = off.magnitude;
			if (m < 1e-6f) return;
			Vector3 p = me.transform.position, q = tied ? tied.transform.position : Vector3.zero;
			Rigidbody.Push(me, tied, off * ((len - m) / m));
			me.velocity += (me.transform.position - p) / dt;
			if (tied && !tied.isKinematic) tied.velocity += (tied.transform.position - q) / dt;
		}
	}

	/// <summary>
	/// HingeJoint adds nothing to Joint here and axis is never read, so it only keeps the anchor
	/// distance and does not limit how the body turns; Unity's HingeJoint lets the body turn only
	/// about axis.
	/// </summary>
	public class HingeJoint : Joint { }

	public struct ContactPoint { public Vector3 point, normal; }

	public class Collision
	{
		public Collider collider;
		public Rigidbody rigidbody;
		public ContactPoint[] contacts;
		public Vector3 relativeVelocity;
		public Transform transform { get { return rigidbody ? rigidbody.transform : collider.transform; } }
		public GameObject gameObject { get { return transform.gameObject; } }
	}

	public struct Ray
	{
		public Vector3 origin, direction;
		public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
	}

	public struct RaycastHit
	{
		public Collider collider;
		public Vector3 point, normal;
		public float distance;
		public Transform transform { get { return collider ? collider.transform : null; } }
	}

	public static class Physics
	{
		public static Vector3 gravity = new Vector3(0, -9.81f, 0);
		const int DefaultRaycastLayers = ~4; // all but Ignore Raycast (layer 2)
		const float Slop = 0.01f, BounceThreshold = 2;
		// Pairs touching after the last step; true for trigger pairs.
		static Dictionary<(Collider, Collider), bool> touching = new Dictionary<(Collider, Collider), bool>();

		static List<T> All<T>() { return Object.FindObjectsOfType(typeof(T)).Cast<T>().ToList(); }

		internal static void Simulate(float dt)
		{
			foreach (var b in All<Rigidbody>()) b.Step(dt);
			var joints = All<Joint>();
			for (int k = 0; k < 4; k++) foreach (var j in joints) j.Hold(dt);
			var cols = All<Collider>();
			var bodies = cols.Select(c => c.attachedRigidbody).ToList();
			var now = new Dictionary<(Collider, Collider), bool>();
			var sends = new List<Action>();
			var solid = new List<(Collider, Collider, Rigidbody, Rigidbody)>();
			var trigs = new List<(Collider, Collider)>();
			// A body's push-outs from all its contacts are applied together (Jacobi), per world axis the largest
			// each way, halved where they oppose: a body squeezed between two solids shares the penetration with
			// both, as Unity's solver leaves it, instead of being pushed wholly out of one into the other.
			var push = new Dictionary<Rigidbody, Vector3[]>();
			Action<Rigidbody, Vector3> gather = (r, x) => { if (!push.TryGetValue(r, out var p)) push[r] = p = new Vector3[2]; p[0] = Vector3.Max(p[0], x); p[1] = Vector3.Min(p[1], x); };
			for (int i = 0; i < cols.Count; i++)
				for (int j = i + 1; j < cols.Count; j++)
				{
					Collider a = cols[i], b = cols[j];
					Rigidbody ra = bodies[i], rb = bodies[j];
					bool trig = a.isTrigger || b.isTrigger;
					// no body, or one body for both: nothing; solid pairs need a moving body
					if (ra == rb || !trig && (!ra || ra.isKinematic) && (!rb || rb.isKinematic)) continue;
					if (trig) { trigs.Add((a, b)); continue; }
					if (!Overlap(a.World(), b.World(), out Vector3 n, out float depth, out var pts)) continue;
					var key = touching.ContainsKey((b, a)) ? (b, a) : (a, b);
					now[key] = false;
					solid.Add((a, b, ra, rb));
					string stage = touching.ContainsKey(key) ? "Stay" : "Enter";
					Vector3 va = ra ? ra.velocity : Vector3.zero, vb = rb ? rb.velocity : Vector3.zero;
					// Bounciness is combined here as the larger of the two materials' values,
					// where Unity's default bounce combine is the average; friction is averaged,
					// as in Unity by default.
					Resolve(ra, rb, n, depth, Math.Max(Bounce(a), Bounce(b)), (Friction(a) + Friction(b)) / 2, gather);
					var ca = new Collision { collider = b, rigidbody = rb, relativeVelocity = vb - va, contacts = pts.Select(p => new ContactPoint { point = p, normal = n }).ToArray() };
					var cb = new Collision { collider = a, rigidbody = ra, relativeVelocity = va - vb, contacts = pts.Select(p => new ContactPoint { point = p, normal = -n }).ToArray() };
					sends.Add(() => { Send(a, "OnCollision" + stage, ca); Send(b, "OnCollision" + stage, cb); });
				}
			for (int k = 0; ; k++)
			{
				foreach (var kv in push)
				{
					Vector3 p = kv.Value[0], m = kv.Value[1];
					kv.Key.transform.position += new Vector3(Mid(p.x, m.x), Mid(p.y, m.y), Mid(p.z, m.z));
				}
				push.Clear();
				if (k == 4) break;
				foreach (var (a, b, ra, rb) in solid)
					if (Overlap(a.World(), b.World(), out Vector3 n, out float depth, out _) && depth > 0) Rigidbody.Push(ra, rb, n * depth, gather);
			}
			// Triggers see the bodies where the contacts left them.
			foreach (var (a, b) in trigs)
			{
				if (!Overlap(a.World(), b.World(), out _, out _, out _)) continue;
				var key = touching.ContainsKey((b, a)) ? (b, a) : (a, b);
				now[key] = true;
				string stage = touching.ContainsKey(key) ? "Stay" : "Enter";
				sends.Add(() => { Send(a, "OnTrigger" + stage, b); Send(b, "OnTrigger" + stage, a); });
			}
			var live = new HashSet<Collider>(cols);
			foreach (var kv in touching)
			{
				Collider a = kv.Key.Item1, b = kv.Key.Item2;
				if (now.ContainsKey(kv.Key) || !live.Contains(a) || !live.Contains(b)) continue;
				if (kv.Value) sends.Add(() => { Send(a, "OnTriggerExit", b); Send(b, "OnTriggerExit", a); });
				else sends.Add(() =>
				{
					Send(a, "OnCollisionExit", new Collision { collider = b, rigidbody = b.attachedRigidbody, contacts = new ContactPoint[0] });
					Send(b, "OnCollisionExit", new Collision { collider = a, rigidbody = a.attachedRigidbody, contacts = new ContactPoint[0] });
				});
			}
			touching = now;
			foreach (var s in sends) s();
		}

		static float Mid(float up, float down) { return up > 0 && down < 0 ? (up + down) / 2 : up + down; }
		static float Bounce(Collider c) { return c.material != null ? c.material.bounciness : 0; }
		static float Friction(Collider c) { return c.material != null ? c.material.dynamicFriction : 0.6f; }

		static void Send(Collider c, string msg, object arg)
		{
			if (!c) return;
			c.gameObject.SendMessage(msg, arg, SendMessageOptions.DontRequireReceiver);
			var r = c.attachedRigidbody;
			if (r && r.gameObject != c.gameObject) r.gameObject.SendMessage(msg, arg, SendMessageOptions.DontRequireReceiver);
		}

		// n points from b to a; velocity of a into b is removed, keeping only e of it (above the bounce threshold), and
		// the sliding velocity loses mu times the normal velocity removed (Coulomb friction), never reversing.
		static void Resolve(Rigidbody a, Rigidbody b, Vector3 n, float depth, float e, float mu, Action<Rigidbody, Vector3> move)
		{
			// Only linear velocities and positions change: contacts apply no torque, so collisions
			// and friction never set a body spinning, unlike Unity's solver, which applies
			// impulses at the contact points.
			Vector3 wa = Rigidbody.W(a), wb = Rigidbody.W(b);
			float k = Vector3.Dot(Vector3.Scale(n, n), wa + wb);
			if (k < 1e-12f) return;
			float vn = Vector3.Dot((a ? a.velocity : Vector3.zero) - (b ? b.velocity : Vector3.zero), n);
			if (vn < 0)
			{
				float j = -(vn < -BounceThreshold ? 1 + e : 1) * vn / k;
				if (wa != Vector3.zero) a.velocity += Vector3.Scale(wa, n) * j;
				if (wb != Vector3.zero) b.velocity -= Vector3.Scale(wb, n) * j;
				Vector3 vr = (a ? a.velocity : Vector3.zero) - (b ? b.velocity : Vector3.zero), vt = vr - n * Vector3.Dot(vr, n);
				float st = vt.magnitude, kt = st > 1e-6f ? Vector3.Dot(Vector3.Scale(vt, vt), wa + wb) / (st * st) : 0;
				if (kt > 1e-12f)
				{
					float jt = Math.Min(st, -mu * vn) / kt / st;
					if (wa != Vector3.zero) a.velocity -= Vector3.Scale(wa, vt) * jt;
					if (wb != Vector3.zero) b.velocity += Vector3.Scale(wb, vt) * jt;
				}
			}
			if (depth > 0) Rigidbody.Push(a, b, n * depth, move);
		}

		static float Radius(Shape s, Vector3 l) { return s.r >= 0 ? s.r : Math.Abs(Vector3.Dot(s.ax[0], l)) * s.h.x + Math.Abs(Vector3.Dot(s.ax[1], l)) * s.h.y + Math.Abs(Vector3.Dot(s.ax[2], l)) * s.h.z; }
		static float H(Shape s, int i) { return i == 0 ? s.h.x : i == 1 ? s.h.y : s.h.z; }
		static Vector3 Local(Shape s, Vector3 p) { var d = p - s.c; return new Vector3(Vector3.Dot(d, s.ax[0]), Vector3.Dot(d, s.ax[1]), Vector3.Dot(d, s.ax[2])); }
		static Vector3 Clamp(Shape s, Vector3 p)
		{
			var l = Local(s, p);
			return s.c + s.ax[0] * Mathf.Clamp(l.x, -s.h.x, s.h.x) + s.ax[1] * Mathf.Clamp(l.y, -s.h.y, s.h.y) + s.ax[2] * Mathf.Clamp(l.z, -s.h.z, s.h.z);
		}
		static IEnumerable<Vector3> Corners(Shape s)
		{
			for (int i = 0; i < 8; i++)
				yield return s.c + s.ax[0] * ((i & 1) == 0 ? -s.h.x : s.h.x) + s.ax[1] * ((i & 2) == 0 ? -s.h.y : s.h.y) + s.ax[2] * ((i & 4) == 0 ? -s.h.z : s.h.z);
		}
		static bool Inside(Shape s, Vector3 p)
		{
			var l = Local(s, p);
			return Math.Abs(l.x) <= s.h.x + Slop && Math.Abs(l.y) <= s.h.y + Slop && Math.Abs(l.z) <= s.h.z + Slop;
		}

		// Overlap (within Slop) of two shapes: n from b to a, depth of penetration, contact points.
		static bool Overlap(Shape a, Shape b, out Vector3 n, out float depth, out List<Vector3> pts)
		{
			pts = new List<Vector3>();
			if (a.r >= 0 && b.r >= 0)
			{
				var d = a.c - b.c; float m = d.magnitude;
				n = m > 1e-6f ? d / m : Vector3.up; depth = a.r + b.r - m;
				pts.Add(b.c + n * b.r);
				return depth >= -Slop;
			}
			if (a.r >= 0 || b.r >= 0)
			{
				bool flip = a.r >= 0; Shape box = flip ? b : a, ball = flip ? a : b;
				var p = Clamp(box, ball.c); var d = ball.c - p; float m = d.magnitude;
				if (m > 1e-6f) { n = d / m; depth = ball.r - m; }
				else
				{
					var l = Local(box, ball.c); int k = 0; float best = float.MaxValue;
					for (int i = 0; i < 3; i++) { float g = H(box, i) - Math.Abs(i == 0 ? l.x : i == 1 ? l.y : l.z); if (g < best) { best = g; k = i; } }
					n = box.ax[k] * ((k == 0 ? l.x : k == 1 ? l.y : l.z) < 0 ? -1 : 1); depth = ball.r + best; p = ball.c + n * best;
				}
				if (!flip) n = -n;
				pts.Add(p);
				return depth >= -Slop;
			}
			var axes = new List<Vector3>(a.ax.Concat(b.ax));
			foreach (var x in a.ax) foreach (var y in b.ax) { var c = Vector3.Cross(x, y); if (c.sqrMagnitude > 1e-6f) axes.Add(c.normalized); }
			n = Vector3.up; depth = float.MaxValue; float bestScore = float.MaxValue;
			var ab = a.c - b.c;
			for (int i = 0; i < axes.Count; i++)
			{
				var l = axes[i]; float dist = Vector3.Dot(ab, l), ov = Radius(a, l) + Radius(b, l) - Math.Abs(dist);
				if (ov < -Slop) return false;
				float score = ov + (i >= 6 ? 1e-3f : 0);
				if (score < bestScore) { bestScore = score; depth = ov; n = dist < 0 ? -l : l; }
			}
			pts.AddRange(Corners(a).Where(p => Inside(b, p)));
			pts.AddRange(Corners(b).Where(p => Inside(a, p)));
			if (pts.Count == 0) pts.Add(a.c - n * Radius(a, n));
			return true;
		}

		// Distance along the unit ray to where it enters the shape (none from inside), with the surface normal.
		static bool Cast(Shape s, Vector3 o, Vector3 d, out float t, out Vector3 nrm)
		{
			t = 0; nrm = Vector3.zero;
			if (s.r >= 0)
			{
				var oc = o - s.c; float bq = Vector3.Dot(oc, d), cq = oc.sqrMagnitude - s.r * s.r, disc = bq * bq - cq;
				if (cq <= 0 || disc < 0) return false;
				t = -bq - (float)Math.Sqrt(disc);
				if (t < 0) return false;
				nrm = (o + d * t - s.c).normalized;
				return true;
			}
			float lo = float.NegativeInfinity, hi = float.PositiveInfinity;
			Vector3 loNormal = Vector3.zero;
			var localOrigin = Local(s, o);
			for (int i = 0; i < 3; i++)
			{
				float p = i == 0 ? localOrigin.x : i == 1 ? localOrigin.y : localOrigin.z, v = Vector3.Dot(d, s.ax[i]), h = H(s, i);
				if (Math.Abs(v) < 1e-9f) { if (Math.Abs(p) > h) return false; continue; }
				float t1 = (-h - p) / v, t2 = (h - p) / v;
				if (t1 > t2) { var x = t1; t1 = t2; t2 = x; }
				if (t1 > lo) { lo = t1; loNormal = s.ax[i] * (v > 0 ? -1 : 1); }
				hi = Math.Min(hi, t2);
			}
			if (lo > hi || lo < 0) return false;
			t = lo; nrm = loNormal;
			return true;
		}

		static IEnumerable<RaycastHit> Hits(Vector3 origin, Vector3 direction, float distance, int layerMask)
		{
			var d = direction.normalized;
			if (d == Vector3.zero) return new RaycastHit[0];
			var hits = new List<RaycastHit>();
			foreach (var c in All<Collider>())
				if ((layerMask & (1 << c.gameObject.layer)) != 0 && Cast(c.World(), origin, d, out float t, out Vector3 nrm) && t <= distance)
					hits.Add(new RaycastHit { collider = c, point = origin + d * t, normal = nrm, distance = t });
			return hits.OrderBy(h => h.distance);
		}

		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float distance, int layerMask)
		{
			hitInfo = Hits(origin, direction, distance, layerMask).FirstOrDefault();
			return hitInfo.collider != null;
		}
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float distance)
		{
			return Raycast(origin, direction, out hitInfo, distance, DefaultRaycastLayers);
		}
		public static RaycastHit[] RaycastAll(Vector3 origin, Vector3 direction)
		{
			// Hits are sorted nearest first here, while Unity gives RaycastAll results in no set
			// order.
			return Hits(origin, direction, float.PositiveInfinity, DefaultRaycastLayers).ToArray();
		}
	}
}
