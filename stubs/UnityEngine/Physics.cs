// Stand-in for the engine's physics, kept plain: rigid bodies integrate velocity on the fixed step (gravity, forces
// over mass, drag), colliders are world-aligned boxes, triggers report OnTriggerEnter/OnTriggerExit to both objects,
// and a solid box stops a body that runs into it. No rotation physics.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>
	/// Physics.Step drives each fixed step. Every Rigidbody integrates and is pushed out of solid
	/// boxes that have no body. Then trigger overlaps are computed for all enabled colliders and
	/// compared with s_Touching from the previous step to choose enter and exit messages.
	/// </summary>
	public sealed class Rigidbody : Component
	{
		[SerializeField] float m_Mass = 1f;
		[SerializeField] float m_Drag;
		[SerializeField] bool m_UseGravity = true;
		[SerializeField] Vector3 m_Velocity;
		Vector3 m_Force;

		public float mass { get { return m_Mass; } set { m_Mass = value; } }
		public float drag { get { return m_Drag; } set { m_Drag = value; } }
		public bool useGravity { get { return m_UseGravity; } set { m_UseGravity = value; } }
		public Vector3 velocity { get { return m_Velocity; } set { m_Velocity = value; } }

		public void AddForce(Vector3 force) { m_Force = m_Force + force; }

		internal void Integrate(float dt)
		{
			if (m_UseGravity)
			{
				m_Velocity = m_Velocity + Physics.gravity * dt;
			}
			if (m_Mass > 0f)
			{
				m_Velocity = m_Velocity + m_Force * (dt / m_Mass);
			}
			m_Force = Vector3.zero;
			if (m_Drag > 0f)
			{
				m_Velocity = m_Velocity * (1f / (1f + m_Drag * dt));
			}
			transform.position = transform.position + m_Velocity * dt;
		}
	}

	public class Collider : Component
	{
		[SerializeField] bool m_Enabled = true;
		[SerializeField] bool m_IsTrigger;

		public bool enabled { get { return m_Enabled; } set { m_Enabled = value; } }
		public bool isTrigger { get { return m_IsTrigger; } set { m_IsTrigger = value; } }

		internal virtual void GetBounds(out Vector3 min, out Vector3 max)
		{
			min = max = transform.position;
		}

		internal Rigidbody attachedRigidbody
		{
			get
			{
				for (Transform t = transform; t != null; t = t.parent)
				{
					Rigidbody rb = t.gameObject.GetComponent<Rigidbody>();
					if (rb != null)
					{
						return rb;
					}
				}
				return null;
			}
		}
	}

	public sealed class BoxCollider : Collider
	{
		[SerializeField] Vector3 m_Center;
		[SerializeField] Vector3 m_Size = Vector3.one;

		public Vector3 center { get { return m_Center; } set { m_Center = value; } }
		public Vector3 size { get { return m_Size; } set { m_Size = value; } }

		internal override void GetBounds(out Vector3 min, out Vector3 max)
		{
			Vector3 scale = transform.lossyScale;
			Vector3 c = transform.position + transform.rotation * Vector3.Scale(scale, m_Center);
			Vector3 half = new Vector3(Math.Abs(m_Size.x * scale.x), Math.Abs(m_Size.y * scale.y), Math.Abs(m_Size.z * scale.z)) * 0.5f;
			min = c - half;
			max = c + half;
		}
	}

	public class Physics
	{
		public static Vector3 gravity = new Vector3(0f, -9.81f, 0f);

		static readonly HashSet<(Collider, Collider)> s_Touching = new HashSet<(Collider, Collider)>();

		internal static void Reset() { s_Touching.Clear(); }

		public static RaycastHit[] RaycastAll(Ray ray, float maxDistance)
		{
			List<RaycastHit> hits = new List<RaycastHit>();
			foreach (Collider c in Engine.AllComponents<Collider>())
			{
				if (!c.enabled)
				{
					continue;
				}
				Vector3 min, max;
				c.GetBounds(out min, out max);
				float distance;
				if (RayHitsBox(ray, min, max, out distance) && distance <= maxDistance)
				{
					RaycastHit hit = new RaycastHit();
					hit.collider = c;
					hit.distance = distance;
					hits.Add(hit);
				}
			}
			return hits.ToArray();
		}

		static bool RayHitsBox(Ray ray, Vector3 min, Vector3 max, out float distance)
		{
			// tmin starts at 0, so a ray whose origin is inside a box hits it at distance 0,
			// whereas the engine's raycasts do not report a collider that contains the origin.
			float tmin = 0f, tmax = float.MaxValue;
			float[] o = { ray.origin.x, ray.origin.y, ray.origin.z };
			float[] d = { ray.direction.x, ray.direction.y, ray.direction.z };
			float[] lo = { min.x, min.y, min.z };
			float[] hi = { max.x, max.y, max.z };
			for (int i = 0; i < 3; i++)
			{
				if (Math.Abs(d[i]) < 1E-08f)
				{
					if (o[i] < lo[i] || o[i] > hi[i])
					{
						distance = 0f;
						return false;
					}
					continue;
				}
				float t1 = (lo[i] - o[i]) / d[i];
				float t2 = (hi[i] - o[i]) / d[i];
				tmin = Math.Max(tmin, Math.Min(t1, t2));
				tmax = Math.Min(tmax, Math.Max(t1, t2));
			}
			distance = tmin;
			return tmin <= tmax;
		}

		static bool Overlap(Vector3 amin, Vector3 amax, Vector3 bmin, Vector3 bmax)
		{
			return amin.x < bmax.x && amax.x > bmin.x && amin.y < bmax.y && amax.y > bmin.y && amin.z < bmax.z && amax.z > bmin.z;
		}

		/// <summary>One fixed step: move the bodies, stop them at solid boxes, then report trigger changes.</summary>
		internal static void Step(float dt)
		{
			List<Collider> colliders = Engine.AllComponents<Collider>().FindAll(c => c.enabled);
			foreach (Rigidbody rb in Engine.AllComponents<Rigidbody>())
			{
				rb.Integrate(dt);
				foreach (Collider own in colliders)
				{
					if (own.isTrigger || own.attachedRigidbody != rb)
					{
						continue;
					}
					foreach (Collider other in colliders)
					{
						if (other.isTrigger || other.attachedRigidbody != null)
						{
							continue;
						}
						// Only boxes without a body stop a body, and no OnCollisionEnter is sent;
						// the engine also collides two bodies and reports the contact.
						PushOut(rb, own, other);
					}
				}
			}
			HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>();
			Vector3[] mins = new Vector3[colliders.Count];
			Vector3[] maxs = new Vector3[colliders.Count];
			Rigidbody[] bodies = new Rigidbody[colliders.Count];
			for (int i = 0; i < colliders.Count; i++)
			{
				colliders[i].GetBounds(out mins[i], out maxs[i]);
				bodies[i] = colliders[i].attachedRigidbody;
			}
			for (int i = 0; i < colliders.Count; i++)
			{
				for (int j = i + 1; j < colliders.Count; j++)
				{
					Collider a = colliders[i], b = colliders[j];
					if (!a.isTrigger && !b.isTrigger)
					{
						continue;
					}
					// Triggers need a body on one side; the colliders of one body never meet each other.
					if ((bodies[i] == null && bodies[j] == null) || bodies[i] == bodies[j])
					{
						continue;
					}
					if (Overlap(mins[i], maxs[i], mins[j], maxs[j]))
					{
						now.Add((a, b));
					}
				}
			}
			// No OnTriggerStay is sent here; the engine also sends that on each step while a pair
			// stays in contact.
			foreach ((Collider a, Collider b) in now)
			{
				if (!s_Touching.Contains((a, b)))
				{
					Send(a, b, "OnTriggerEnter");
				}
			}
			foreach ((Collider a, Collider b) in s_Touching)
			{
				if (!now.Contains((a, b)) && a && b)
				{
					Send(a, b, "OnTriggerExit");
				}
			}
			s_Touching.Clear();
			foreach ((Collider, Collider) pair in now)
			{
				s_Touching.Add(pair);
			}
		}

		static void Send(Collider a, Collider b, string message)
		{
			if (a && b && a.gameObject.activeInHierarchy && b.gameObject.activeInHierarchy)
			{
				a.gameObject.SendMessage(message, b, SendMessageOptions.DontRequireReceiver);
			}
			if (a && b && a.gameObject.activeInHierarchy && b.gameObject.activeInHierarchy)
			{
				b.gameObject.SendMessage(message, a, SendMessageOptions.DontRequireReceiver);
			}
		}

		static void PushOut(Rigidbody rb, Collider own, Collider solid)
		{
			Vector3 amin, amax, bmin, bmax;
			own.GetBounds(out amin, out amax);
			solid.GetBounds(out bmin, out bmax);
			if (!Overlap(amin, amax, bmin, bmax))
			{
				return;
			}
			float[] push =
			{
				bmax.x - amin.x, bmin.x - amax.x,
				bmax.y - amin.y, bmin.y - amax.y,
				bmax.z - amin.z, bmin.z - amax.z
			};
			int best = 0;
			for (int i = 1; i < push.Length; i++)
			{
				if (Math.Abs(push[i]) < Math.Abs(push[best]))
				{
					best = i;
				}
			}
			Vector3 move = Vector3.zero;
			Vector3 v = rb.velocity;
			switch (best / 2)
			{
				case 0: move.x = push[best]; if (v.x * push[best] < 0f) v.x = 0f; break;
				case 1: move.y = push[best]; if (v.y * push[best] < 0f) v.y = 0f; break;
				default: move.z = push[best]; if (v.z * push[best] < 0f) v.z = 0f; break;
			}
			rb.transform.position = rb.transform.position + move;
			rb.velocity = v;
		}
	}
}
