// Stand-in for the Unity engine (not rebuilt): 2D physics with boxes. Each fixed step moves the
// bodies by gravity and velocity, pushes a body out of the solid colliders it sinks into (a lighter
// body gives way to a heavier one), and sends the trigger and collision messages when two colliders
// start or stop touching.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Collider2D : Behaviour
	{
		public Vector2 size = Vector2.one;
		public Vector2 offset;
		public bool isTrigger;

		public Rigidbody2D attachedRigidbody
		{
			get { return GetComponentInParent<Rigidbody2D>(); }
		}

		/// <summary>
		/// Boxes stay aligned with the world axes and ignore the transform's rotation, unlike
		/// Unity's box colliders, which turn with it.
		/// </summary>
		internal Vector2 Min
		{
			get { return Center - Extents; }
		}

		internal Vector2 Max
		{
			get { return Center + Extents; }
		}

		Vector2 Center
		{
			get
			{
				Vector3 scale = transform.lossyScale;
				return (Vector2)transform.position + new Vector2(offset.x * scale.x, offset.y * scale.y);
			}
		}

		Vector2 Extents
		{
			get
			{
				Vector3 scale = transform.lossyScale;
				return new Vector2(Math.Abs(size.x * scale.x), Math.Abs(size.y * scale.y)) / 2f;
			}
		}

		// The messages for this collider go to its own object and to its body's object.
		internal void Tell(string message, object about)
		{
			gameObject.SendMessage(message, about, SendMessageOptions.DontRequireReceiver);
			Rigidbody2D body = attachedRigidbody;
			if (body != null && body.gameObject != gameObject)
				body.gameObject.SendMessage(message, about, SendMessageOptions.DontRequireReceiver);
		}
	}

	public class Rigidbody2D : Component
	{
		public Vector2 velocity;
		public float gravityScale = 1f;
		public bool isKinematic;
		public float mass = 1f;

		public void AddForce(Vector2 force)
		{
			velocity += force * Time.fixedDeltaTime / mass;
		}
	}

	public class Collision2D
	{
		public Collider2D collider;

		public GameObject gameObject
		{
			get { return collider.attachedRigidbody != null ? collider.attachedRigidbody.gameObject : collider.gameObject; }
		}

		public Transform transform { get { return gameObject.transform; } }
	}

	/// <summary>
	/// Only the collider is reported; Unity's hit also gives the point, the normal and the
	/// distance.
	/// </summary>
	public struct RaycastHit2D
	{
		public Collider2D collider;

		public static implicit operator bool(RaycastHit2D hit)
		{
			return hit.collider != null;
		}
	}

	public static class LayerMask
	{
		/// <summary>
		/// Layer names come from this fixed table, not from the project's layer settings as in
		/// Unity.
		/// </summary>
		static readonly string[] names = { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI", "", "", "ground", "checkpoint" };

		public static int NameToLayer(string layerName)
		{
			return Array.IndexOf(names, layerName);
		}
	}

	public static class Physics2D
	{
		/// <summary>
		/// Gravity is fixed here, while Unity lets code change Physics2D.gravity.
		/// </summary>
		static readonly Vector2 gravity = new Vector2(0f, -9.81f);
		const float friction = 0.4f;
		internal static HashSet<KeyValuePair<Collider2D, Collider2D>> contacts = new HashSet<KeyValuePair<Collider2D, Collider2D>>();
		const float skin = 0.01f;

		static List<T> Active<T>() where T : Component
		{
			List<T> found = new List<T>();
			foreach (GameObject go in Engine.SceneObjects(true))
				foreach (T c in go.GetComponents<T>())
					if (!(c is Behaviour) || ((Behaviour)(Component)c).enabled)
						found.Add(c);
			return found;
		}

		internal static void Step()
		{
			float dt = Time.fixedDeltaTime;
			List<Collider2D> colliders = Active<Collider2D>();
			foreach (Rigidbody2D body in Active<Rigidbody2D>())
			{
				if (!body.isKinematic)
					body.velocity += gravity * body.gravityScale * dt;
				body.transform.position += (Vector3)(body.velocity * dt);
				if (!body.isKinematic)
					foreach (Collider2D own in colliders)
						if (!own.isTrigger && own.attachedRigidbody == body)
							foreach (Collider2D other in colliders)
								if (!other.isTrigger && other.attachedRigidbody != body)
									PushOut(body, own, other, dt);
			}
			// Only Enter and Exit messages are sent. OnTriggerStay2D and OnCollisionStay2D never
			// reach scripts, unlike Unity, which sends them each step while contact lasts.
			HashSet<KeyValuePair<Collider2D, Collider2D>> touching = new HashSet<KeyValuePair<Collider2D, Collider2D>>();
			for (int i = 0; i < colliders.Count; i++)
				for (int j = i + 1; j < colliders.Count; j++)
				{
					Collider2D a = colliders[i], b = colliders[j];
					if (a.attachedRigidbody == b.attachedRigidbody || !Touch(a, b))
						continue;
					KeyValuePair<Collider2D, Collider2D> pair = new KeyValuePair<Collider2D, Collider2D>(a, b);
					touching.Add(pair);
					if (!Has(contacts, a, b))
						Send(a, b, "Enter");
				}
			foreach (KeyValuePair<Collider2D, Collider2D> pair in contacts)
				if (!Has(touching, pair.Key, pair.Value) && pair.Key != null && pair.Value != null)
					Send(pair.Key, pair.Value, "Exit");
			contacts = touching;
		}

		static bool Has(HashSet<KeyValuePair<Collider2D, Collider2D>> pairs, Collider2D a, Collider2D b)
		{
			return pairs.Contains(new KeyValuePair<Collider2D, Collider2D>(a, b)) || pairs.Contains(new KeyValuePair<Collider2D, Collider2D>(b, a));
		}

		static void Send(Collider2D a, Collider2D b, string phase)
		{
			if (a.isTrigger || b.isTrigger)
			{
				a.Tell("OnTrigger" + phase + "2D", b);
				b.Tell("OnTrigger" + phase + "2D", a);
			}
			else
			{
				Collision2D toA = new Collision2D();
				toA.collider = b;
				Collision2D toB = new Collision2D();
				toB.collider = a;
				a.Tell("OnCollision" + phase + "2D", toA);
				b.Tell("OnCollision" + phase + "2D", toB);
			}
		}

		// How far two boxes overlap on each axis; negative where they are apart.
		static Vector2 Overlap(Collider2D a, Collider2D b)
		{
			return new Vector2(Math.Min(a.Max.x, b.Max.x) - Math.Max(a.Min.x, b.Min.x), Math.Min(a.Max.y, b.Max.y) - Math.Max(a.Min.y, b.Min.y));
		}

		static bool Touch(Collider2D a, Collider2D b)
		{
			Vector2 overlap = Overlap(a, b);
			return overlap.x > -skin && overlap.y > -skin && Math.Max(overlap.x, overlap.y) > skin;
		}

		// A body is not pushed out of a lighter dynamic body: the lighter one gives way.
		static void PushOut(Rigidbody2D body, Collider2D own, Collider2D other, float dt)
		{
			Rigidbody2D otherBody = other.attachedRigidbody;
			if (otherBody != null && !otherBody.isKinematic && otherBody.mass < body.mass)
				return;
			Vector2 overlap = Overlap(own, other);
			if (overlap.x <= 0f || overlap.y <= 0f)
				return;
			Vector2 v = body.velocity;
			if (overlap.x < overlap.y)
			{
				float side = own.Min.x + own.Max.x < other.Min.x + other.Max.x ? -1f : 1f;
				body.transform.position += new Vector3(side * overlap.x, 0f, 0f);
				if (v.x * side < 0f)
					v.x = 0f;
			}
			else
			{
				float side = own.Min.y + own.Max.y < other.Min.y + other.Max.y ? -1f : 1f;
				body.transform.position += new Vector3(0f, side * overlap.y, 0f);
				if (v.y * side < 0f)
					v.y = 0f;
				if (side > 0f)
				{
					float slow = friction * -gravity.y * body.gravityScale * dt;
					v.x = Math.Abs(v.x) <= slow ? 0f : v.x - Math.Sign(v.x) * slow;
				}
			}
			body.velocity = v;
		}

		public static RaycastHit2D Linecast(Vector2 start, Vector2 end, int layerMask)
		{
			RaycastHit2D hit = new RaycastHit2D();
			float nearest = float.MaxValue;
			foreach (Collider2D c in Active<Collider2D>())
			{
				if ((layerMask & (1 << c.gameObject.layer)) == 0)
					continue;
				float t = Crossing(start, end, c.Min, c.Max);
				if (t < nearest)
				{
					nearest = t;
					hit.collider = c;
				}
			}
			return hit;
		}

		// Where the segment first meets the box, 0 to 1; MaxValue when it misses.
		static float Crossing(Vector2 start, Vector2 end, Vector2 min, Vector2 max)
		{
			float enter = 0f, leave = 1f;
			float[] from = { start.x, start.y }, delta = { end.x - start.x, end.y - start.y };
			float[] low = { min.x, min.y }, high = { max.x, max.y };
			for (int axis = 0; axis < 2; axis++)
			{
				if (delta[axis] == 0f)
				{
					if (from[axis] < low[axis] || from[axis] > high[axis])
						return float.MaxValue;
					continue;
				}
				float t1 = (low[axis] - from[axis]) / delta[axis], t2 = (high[axis] - from[axis]) / delta[axis];
				enter = Math.Max(enter, Math.Min(t1, t2));
				leave = Math.Min(leave, Math.Max(t1, t2));
			}
			return enter <= leave ? enter : float.MaxValue;
		}
	}
}
