// Stand-in for the engine's 2D physics (UnityEngine: Rigidbody2D, Collider2D family, Physics2D); overlaps, and a dynamic circle pushed out of solid static polygons (no other collision response); not the engine's code.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{

	public class Rigidbody2D : Component
	{
		Vector2 m_Velocity;
		float m_Rotation;
		public float mass = 1f, gravityScale = 1f;
		public bool isKinematic, simulated = true;
		[NonSerialized] Vector2 force;
		[NonSerialized] bool sleeping;

		public Vector2 velocity { get { return m_Velocity; } set { m_Velocity = value; sleeping = false; } }
		public float rotation
		{
			get { return m_Rotation += Mathf.DeltaAngle(m_Rotation, transform.eulerAngles.z); }
			set
			{
				m_Rotation = value;
				Vector3 e = transform.eulerAngles;
				transform.eulerAngles = new Vector3(e.x, e.y, value);
			}
		}

		public void AddForce(Vector2 f)
		{
			force += f;
			sleeping = false;
		}
		public void Sleep() { sleeping = true; m_Velocity = Vector2.zero; }
		public void WakeUp() { sleeping = false; }

		internal void Integrate(float dt)
		{
			if (!simulated || sleeping) return;
			if (!isKinematic) m_Velocity += (Physics2D.gravity * gravityScale + force / mass) * dt;
			force = Vector2.zero;
			if (m_Velocity != Vector2.zero) transform.position += (Vector3)(m_Velocity * dt);
		}
	}

	public abstract class Collider2D : Behaviour
	{
		public bool isTrigger;

		internal Rigidbody2D Body { get { return GetComponentInParent<Rigidbody2D>(); } }
		internal abstract Shape GetShape();
		internal Shape Poly(IEnumerable<Vector2> local)
		{
			return new Shape(local.Select(p => (Vector2)transform.TransformPoint(p)).ToArray());
		}
	}

	public class BoxCollider2D : Collider2D
	{
		public Vector2 size = Vector2.one;
		internal override Shape GetShape()
		{
			Vector2 h = size / 2f;
			return Poly(new[] { new Vector2(-h.x, -h.y), new Vector2(h.x, -h.y), new Vector2(h.x, h.y), new Vector2(-h.x, h.y) });
		}
	}

	public class CircleCollider2D : Collider2D
	{
		public float radius = 0.5f;
		internal override Shape GetShape()
		{
			Vector3 s = transform.lossyScale;
			return new Shape(transform.position, radius * Math.Max(Math.Abs(s.x), Math.Abs(s.y)));
		}
	}

	public class PolygonCollider2D : Collider2D
	{
		public Vector2[] points = { new Vector2(-0.5f, -0.5f), new Vector2(0.5f, -0.5f), new Vector2(0.5f, 0.5f), new Vector2(-0.5f, 0.5f) };
		internal override Shape GetShape() { return Poly(points); }
	}

	sealed class Shape
	{
		internal readonly Vector2[] poly;
		internal readonly Vector2 center, min, max;
		internal readonly float radius;

		internal Shape(Vector2[] poly)
		{
			this.poly = poly;
			min = new Vector2(poly.Min(p => p.x), poly.Min(p => p.y));
			max = new Vector2(poly.Max(p => p.x), poly.Max(p => p.y));
		}
		internal Shape(Vector2 center, float radius)
		{
			this.center = center;
			this.radius = radius;
			min = center - Vector2.one * radius;
			max = center + Vector2.one * radius;
		}

		internal bool Contains(Vector2 p)
		{
			if (poly == null) return (p - center).sqrMagnitude <= radius * radius;
			if (p.x < min.x || p.x > max.x || p.y < min.y || p.y > max.y) return false;
			bool inside = false;
			for (int i = 0, j = poly.Length - 1; i < poly.Length; j = i++)
			{
				Vector2 a = poly[i], b = poly[j];
				if (SegDist(p, a, b) < 1e-6f) return true;
				if ((a.y > p.y) != (b.y > p.y) && p.x < (b.x - a.x) * (p.y - a.y) / (b.y - a.y) + a.x) inside = !inside;
			}
			return inside;
		}

		internal Vector2 PushOut(Vector2 p, float r)
		{
			Vector2 q = Edges().Select(e => Nearest(p, e.Item1, e.Item2)).OrderBy(x => (x - p).sqrMagnitude).First();
			return Contains(p) ? (q - p) + (q - p).normalized * r : (p - q).normalized * (r - (p - q).magnitude);
		}

		static Vector2 Nearest(Vector2 p, Vector2 a, Vector2 b)
		{
			Vector2 ab = b - a;
			return a + ab * (ab.sqrMagnitude < 1e-12f ? 0f : Mathf.Clamp01(Vector2.Dot(p - a, ab) / ab.sqrMagnitude));
		}

		IEnumerable<(Vector2, Vector2)> Edges() { for (int i = 0; i < poly.Length; i++) yield return (poly[i], poly[(i + 1) % poly.Length]); }

		internal bool Overlaps(Shape o)
		{
			if (min.x > o.max.x || max.x < o.min.x || min.y > o.max.y || max.y < o.min.y) return false;
			if (poly == null && o.poly == null) return (center - o.center).magnitude <= radius + o.radius;
			if (poly == null) return o.Overlaps(this);
			if (o.poly == null) return Contains(o.center) || Edges().Any(e => SegDist(o.center, e.Item1, e.Item2) <= o.radius);
			return poly.Any(o.Contains) || o.poly.Any(Contains) || Edges().Any(e => o.Edges().Any(f => Cross(e.Item1, e.Item2, f.Item1, f.Item2) != null));
		}

		internal float? Ray(Vector2 origin, Vector2 dir)
		{
			if (Contains(origin)) return 0f;
			if (poly == null)
			{
				Vector2 m = origin - center;
				float b = Vector2.Dot(m, dir), c = m.sqrMagnitude - radius * radius, disc = b * b - c;
				if (disc < 0f || -b - (float)Math.Sqrt(disc) < 0f) return null;
				return -b - (float)Math.Sqrt(disc);
			}
			float? best = null;
			foreach (var e in Edges())
			{
				float? t = Cross(origin, origin + dir, e.Item1, e.Item2, true);
				if (t != null && (best == null || t < best)) best = t;
			}
			return best;
		}

		static float? Cross(Vector2 p, Vector2 p2, Vector2 q, Vector2 q2, bool ray = false)
		{
			Vector2 r = p2 - p, s = q2 - q;
			float den = r.x * s.y - r.y * s.x;
			if (Math.Abs(den) < 1e-9f) return null;
			Vector2 d = q - p;
			float t = (d.x * s.y - d.y * s.x) / den, u = (d.x * r.y - d.y * r.x) / den;
			return t >= 0f && (ray || t <= 1f) && u >= 0f && u <= 1f ? t : (float?)null;
		}

		static float SegDist(Vector2 p, Vector2 a, Vector2 b)
		{
			Vector2 ab = b - a;
			float t = ab.sqrMagnitude < 1e-12f ? 0f : Mathf.Clamp01(Vector2.Dot(p - a, ab) / ab.sqrMagnitude);
			return (p - (a + ab * t)).magnitude;
		}
	}

	public class Collision2D
	{
		public Collider2D collider;
	}

	public struct RaycastHit2D
	{
		public Collider2D collider;
		/// <summary>
		/// The distance is internal in this stub, so game code cannot read it, unlike Unity, where
		/// RaycastHit2D exposes distance publicly.
		/// </summary>
		internal float distance;
	}

	public static class Physics2D
	{
		public static Vector2 gravity = new Vector2(0f, -9.81f);
		internal static readonly HashSet<(Collider2D, Collider2D)> contacts = new HashSet<(Collider2D, Collider2D)>();

		internal static (Collider2D, Collider2D) Key(Collider2D a, Collider2D b) { return a.id < b.id ? (a, b) : (b, a); }

		static List<Collider2D> Colliders()
		{
			var list = new List<Collider2D>();
			foreach (GameObject g in Engine.objects.ToArray())
				if (!g.destroyed && g.activeInHierarchy)
					list.AddRange(g.components.OfType<Collider2D>().Where(c => c.enabled && !c.destroyed));
			return list;
		}

		internal static void Simulate(float dt)
		{
			foreach (GameObject g in Engine.objects.ToArray())
				if (!g.destroyed && g.activeInHierarchy)
					foreach (Rigidbody2D rb in g.components.OfType<Rigidbody2D>()) rb.Integrate(dt);

			List<Collider2D> all = Colliders();
			var shapes = all.ToDictionary(c => c, c => c.GetShape());
			var bodies = all.ToDictionary(c => c, c => c.Body);
			var now = new HashSet<(Collider2D, Collider2D)>();
			for (int i = 0; i < all.Count; i++)
				for (int j = i + 1; j < all.Count; j++)
				{
					Collider2D a = all[i], b = all[j];
					Rigidbody2D ra = bodies[a], rb = bodies[b];
					if (a.gameObject == b.gameObject || ra != null && ra == rb) continue;
					bool trigger = a.isTrigger || b.isTrigger;
					bool moving = trigger ? Sim(ra) || Sim(rb) : Dyn(ra) || Dyn(rb);
					if (moving && shapes[a].Overlaps(shapes[b])) now.Add(Key(a, b));
				}
			foreach (var pair in now.Where(p => !contacts.Contains(p)).ToList())
			{
				contacts.Add(pair);
				Notify(pair, "Enter");
			}
			foreach (var pair in contacts.Where(p => !now.Contains(p)).ToList())
			{
				contacts.Remove(pair);
				Notify(pair, "Exit");
			}
			foreach (var (a, b) in now)
				if (!a.isTrigger && !b.isTrigger)
				{
					PushOut(a, b);
					PushOut(b, a);
				}
		}

		static void PushOut(Collider2D circle, Collider2D solid)
		{
			Rigidbody2D body = circle.Body;
			Shape c = circle.GetShape(), w = solid.GetShape();
			if (!Dyn(body) || solid.Body != null || c.poly != null || w.poly == null || circle.destroyed) return;
			Vector2 n = w.PushOut(c.center, c.radius);
			body.transform.position += (Vector3)n;
			n = n.normalized;
			float into = Vector2.Dot(body.velocity, n);
			if (into < 0f) body.velocity -= n * into;
		}

		static bool Sim(Rigidbody2D r) { return r != null && r.simulated; }
		static bool Dyn(Rigidbody2D r) { return Sim(r) && !r.isKinematic; }

		static void Notify((Collider2D a, Collider2D b) pair, string phase)
		{
			bool trigger = pair.a.isTrigger || pair.b.isTrigger;
			foreach (var (self, other) in new[] { (pair.a, pair.b), (pair.b, pair.a) })
			{
				if (self.destroyed || !self.gameObject.activeInHierarchy) continue;
				object arg = trigger ? other : (object)new Collision2D { collider = other };
				string message = (trigger ? "OnTrigger" : "OnCollision") + phase + "2D";
				Messages.Send(self.gameObject, message, arg);
				Rigidbody2D body = self.Body;
				if (body != null && body.gameObject != self.gameObject) Messages.Send(body.gameObject, message, arg);
			}
		}

		public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction)
		{
			RaycastHit2D[] hits = RaycastAll(origin, direction);
			return hits.Length > 0 ? hits[0] : default;
		}
		static RaycastHit2D[] RaycastAll(Vector2 origin, Vector2 direction)
		{
			Vector2 dir = direction.normalized;
			var hits = new List<(RaycastHit2D hit, float z, int order)>();
			List<Collider2D> all = Colliders();
			for (int i = 0; i < all.Count; i++)
			{
				Shape s = all[i].GetShape();
				float? t = dir == Vector2.zero ? (s.Contains(origin) ? 0f : (float?)null) : s.Ray(origin, dir);
				if (t == null) continue;
				hits.Add((new RaycastHit2D { collider = all[i], distance = t.Value }, all[i].transform.position.z, -i));
			}
			return hits.OrderBy(h => h.hit.distance).ThenBy(h => h.z).ThenBy(h => h.order).Select(h => h.hit).ToArray();
		}
		public static Collider2D[] OverlapPointAll(Vector2 point) { return RaycastAll(point, Vector2.zero).Select(h => h.collider).ToArray(); }
	}
}
