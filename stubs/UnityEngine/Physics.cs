// Stand-in for Unity's physics: rigidbodies moved in FixedUpdate steps, sphere, box, capsule and flat ring colliders
// (boxes aligned with the world's axes), trigger and collision messages, and raycasts. No physics engine behind it.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum ForceMode { Force = 0, Acceleration = 5, Impulse = 1, VelocityChange = 2 }

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public float mass = 1f;
		public bool useGravity = true;
		public bool isKinematic;

		public void AddForce(Vector3 force, ForceMode mode)
		{
			switch (mode)
			{
			case ForceMode.Force: velocity += force / mass * Time.fixedDeltaTime; break;
			case ForceMode.Acceleration: velocity += force * Time.fixedDeltaTime; break;
			case ForceMode.Impulse: velocity += force / mass; break;
			case ForceMode.VelocityChange: velocity += force; break;
			}
		}
	}

	public class Collision
	{
		internal Collider other;
		public GameObject gameObject { get { return other.gameObject; } }
		public Collider collider { get { return other; } }
	}

	public struct RaycastHit
	{
		internal Collider hit;
		public float distance;
		public Transform transform { get { return hit.transform; } }
		public Collider collider { get { return hit; } }
	}

	public abstract class Collider : Component
	{
		public bool isTrigger;
		public Vector3 center;
		public float bounciness = 0.6f;

		internal Vector3 worldCenter { get { return transform.TransformPoint(center); } }

		internal float Scale
		{
			get
			{
				float s = 1;
				for (Transform t = transform; t != null; t = t.parent) s *= Mathf.Abs(t.localScale.y);
				return s;
			}
		}

		// The point of the shape nearest to p, the shape centred at c and scaled by s.
		internal abstract Vector3 Closest(Vector3 p, Vector3 c, float s);

		// The farthest a point of the shape lies from its centre, scaled by s.
		internal abstract float Reach(float s);

		internal Vector3 Closest(Vector3 p) { return Closest(p, worldCenter, Scale); }
	}

	public class SphereCollider : Collider
	{
		public float radius = 0.5f;

		internal override Vector3 Closest(Vector3 p, Vector3 c, float s)
		{
			Vector3 d = p - c;
			float r = radius * s;
			return d.sqrMagnitude <= r * r ? p : c + d.normalized * r;
		}

		internal override float Reach(float s) { return radius * s; }
	}

	public class BoxCollider : Collider
	{
		public Vector3 size = Vector3.one;

		internal override Vector3 Closest(Vector3 p, Vector3 c, float s)
		{
			Vector3 e = size * (0.5f * s);
			return new Vector3(Mathf.Clamp(p.x, c.x - e.x, c.x + e.x), Mathf.Clamp(p.y, c.y - e.y, c.y + e.y), Mathf.Clamp(p.z, c.z - e.z, c.z + e.z));
		}

		internal override float Reach(float s) { return size.magnitude * 0.5f * s; }
	}

	// Upright, as the players stand.
	public class CapsuleCollider : Collider
	{
		public float radius = 0.5f;
		public float height = 2f;

		internal override Vector3 Closest(Vector3 p, Vector3 c, float s)
		{
			float r = radius * s, half = Mathf.Max(0, height * s / 2 - r);
			Vector3 axis = new Vector3(c.x, Mathf.Clamp(p.y, c.y - half, c.y + half), c.z), d = p - axis;
			return d.sqrMagnitude <= r * r ? p : axis + d.normalized * r;
		}

		internal override float Reach(float s) { return Mathf.Max(radius, height / 2) * s; }
	}

	// Not one of Unity's: a ring lying flat (a torus), as a hoop's rim, which a Unity scene would give as a mesh; the
	// radius of its circle round the centre, the thickness of its tube.
	public class RingCollider : Collider
	{
		public float radius = 0.5f;
		public float thickness = 0.05f;

		internal override Vector3 Closest(Vector3 p, Vector3 c, float s)
		{
			Vector3 flat = new Vector3(p.x - c.x, 0, p.z - c.z);
			Vector3 circle = c + (flat.sqrMagnitude > 1e-10f ? flat.normalized : Vector3.right) * (radius * s), d = p - circle;
			float t = thickness * s;
			return d.sqrMagnitude <= t * t ? p : circle + d.normalized * t;
		}

		internal override float Reach(float s) { return (radius + thickness) * s; }
	}

	public static class Physics
	{
		static readonly List<Rigidbody> bodies = new List<Rigidbody>();
		static readonly List<Collider> colliders = new List<Collider>();
		static readonly HashSet<KeyValuePair<Collider, Collider>> touching = new HashSet<KeyValuePair<Collider, Collider>>();

		public static Vector3 gravity = new Vector3(0, -9.81f, 0);

		internal static void Register(Component c)
		{
			if (c is Rigidbody) bodies.Add((Rigidbody)c);
			if (c is Collider) colliders.Add((Collider)c);
		}

		internal static void Unregister(Component c)
		{
			bodies.Remove(c as Rigidbody);
			colliders.Remove(c as Collider);
			touching.RemoveWhere(p => p.Key == c || p.Value == c);
		}

		static bool Live(Component c) { return !c.destroyed && c.gameObject.activeInHierarchy; }

		// A step moves each body, then sends OnTriggerEnter/Stay/Exit and OnCollisionEnter for the contacts that begin,
		// go on or end; a body's own colliders are spheres, pushed back out of solid shapes with a bounce. A fast body
		// moves in sub-steps of at most a quarter of its smallest sphere's radius, so that it meets a thin or small
		// collider on its way instead of stepping through it or past its middle.
		internal static void Step(float dt)
		{
			foreach (Rigidbody body in bodies.ToArray())
			{
				if (!Live(body) || body.isKinematic) continue;
				if (body.useGravity) body.velocity += gravity * dt;
				SphereCollider[] own = body.GetComponents<SphereCollider>();
				float least = float.MaxValue;
				foreach (SphereCollider s in own) least = Mathf.Min(least, s.radius * s.Scale);
				int n = own.Length == 0 ? 1 : System.Math.Max(1, (int)System.Math.Ceiling(body.velocity.magnitude * dt / (least / 4)));
				for (int i = 0; i < n; i++)
				{
					Vector3 from = body.transform.position;
					body.transform.position += body.velocity * (dt / n);
					foreach (SphereCollider s in own)
					{
						if (Live(s)) Touch(body, s, s.worldCenter - body.transform.position + from);
					}
				}
			}
		}

		// from: where the sphere's centre was before the sub-step, which gives the contact's normal.
		static void Touch(Rigidbody body, SphereCollider own, Vector3 from)
		{
			float r = own.radius * own.Scale;
			foreach (Collider other in colliders.ToArray())
			{
				if (other.gameObject == own.gameObject || !Live(other)) continue;
				Vector3 c = own.worldCenter, near = other.Closest(c), d = c - near;
				bool inside = d.sqrMagnitude <= r * r;
				KeyValuePair<Collider, Collider> pair = new KeyValuePair<Collider, Collider>(own, other);
				bool was = touching.Contains(pair);
				if (!inside)
				{
					if (was && (own.isTrigger || other.isTrigger))
					{
						Send(own, other, "OnTriggerExit");
					}
					touching.Remove(pair);
					continue;
				}
				if (own.isTrigger || other.isTrigger)
				{
					touching.Add(pair);
					Send(own, other, was ? "OnTriggerStay" : "OnTriggerEnter");
					continue;
				}
				Vector3 before = from - other.Closest(from);
				Vector3 normal = before.sqrMagnitude > 1e-10f ? before.normalized : d.sqrMagnitude > 1e-10f ? d.normalized : Vector3.up;
				body.transform.position += normal * (r - Vector3.Dot(d, normal));
				float into = Vector3.Dot(body.velocity, normal);
				if (into < 0) body.velocity -= normal * (into * (1 + other.bounciness));
				if (touching.Add(pair))
				{
					own.gameObject.SendMessage("OnCollisionEnter", new Collision { other = other }, SendMessageOptions.DontRequireReceiver);
					other.gameObject.SendMessage("OnCollisionEnter", new Collision { other = own }, SendMessageOptions.DontRequireReceiver);
				}
			}
		}

		static void Send(Collider a, Collider b, string message)
		{
			a.gameObject.SendMessage(message, b, SendMessageOptions.DontRequireReceiver);
			b.gameObject.SendMessage(message, a, SendMessageOptions.DontRequireReceiver);
		}

		public static bool Raycast(Vector3 origin, Vector3 direction, float distance)
		{
			RaycastHit hit;
			return Raycast(origin, direction, out hit, distance);
		}

		// Marches along the ray past the colliders within its reach; colliders the ray starts inside are not hit, as in Unity.
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float distance)
		{
			hitInfo = new RaycastHit();
			direction = direction.normalized;
			List<Collider> candidates = new List<Collider>();
			List<Vector3> centres = new List<Vector3>();
			List<float> scales = new List<float>();
			foreach (Collider c in colliders)
			{
				if (!Live(c)) continue;
				Vector3 centre = c.worldCenter;
				float scale = c.Scale;
				if ((centre - origin).magnitude > distance + c.Reach(scale) || Inside(c, origin, centre, scale)) continue;
				candidates.Add(c);
				centres.Add(centre);
				scales.Add(scale);
			}
			for (float t = 0; t <= distance && candidates.Count > 0; t += 0.05f)
			{
				Vector3 p = origin + direction * t;
				for (int i = 0; i < candidates.Count; i++)
				{
					if (!Inside(candidates[i], p, centres[i], scales[i])) continue;
					hitInfo = new RaycastHit { hit = candidates[i], distance = t };
					return true;
				}
			}
			return false;
		}

		static bool Inside(Collider c, Vector3 p, Vector3 centre, float scale) { return (c.Closest(p, centre, scale) - p).sqrMagnitude < 1e-8f; }
	}
}
