// Stand-in for Unity (not here): plain physics where every collider is a sphere at its object's position.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Collider : Component
	{
		public bool isTrigger;
		public float radius = 0.5f;
	}

	public class SphereCollider : Collider
	{
	}

	public class CharacterController : Collider
	{
		public bool isGrounded = true;

		/// <summary>
		/// Move adds the motion with no collision check and leaves isGrounded as set, true by
		/// default. Unity's Move stops at colliders and updates isGrounded.
		/// </summary>
		public void Move(Vector3 motion) { transform.position += motion; }
	}

	public enum RigidbodyConstraints
	{
		None = 0,
		FreezeAll = 126
	}

	public class Rigidbody : Component
	{
		public bool isKinematic;
		public RigidbodyConstraints constraints;
	}

	public struct ContactPoint
	{
		public Vector3 point;
	}

	public class Collision
	{
		public Collider collider;
		public ContactPoint[] contacts;
	}

	public struct RaycastHit
	{
		public Collider collider;
		public Vector3 point;
	}

	public static class Physics
	{
		internal static HashSet<Tuple<Collider, Collider>> touching = new HashSet<Tuple<Collider, Collider>>();

		// Two colliders that begin to overlap: OnTriggerEnter where either is a trigger, else OnCollisionEnter.
		internal static void Step()
		{
			List<Collider> live = Live();
			HashSet<Tuple<Collider, Collider>> now = new HashSet<Tuple<Collider, Collider>>();
			for (int i = 0; i < live.Count; i++)
			{
				for (int j = i + 1; j < live.Count; j++)
				{
					Collider a = live[i], b = live[j];
					Vector3 ab = b.transform.position - a.transform.position;
					if (ab.magnitude >= a.radius + b.radius) continue;
					Tuple<Collider, Collider> pair = Tuple.Create(a, b);
					now.Add(pair);
					if (touching.Contains(pair)) continue;
					// No Rigidbody is needed for these messages here, unlike Unity, where one of
					// the pair must have one.
					if (a.isTrigger || b.isTrigger)
					{
						Engine.SendAll(a.gameObject, "OnTriggerEnter", b);
						Engine.SendAll(b.gameObject, "OnTriggerEnter", a);
						continue;
					}
					ContactPoint[] contacts = { new ContactPoint { point = a.transform.position + ab.normalized * a.radius } };
					Engine.SendAll(a.gameObject, "OnCollisionEnter", new Collision { collider = b, contacts = contacts });
					Engine.SendAll(b.gameObject, "OnCollisionEnter", new Collision { collider = a, contacts = contacts });
				}
			}
			touching = now;
		}

		// The nearest collider along the ray; one that holds the ray's start is not hit.
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo)
		{
			hitInfo = new RaycastHit();
			Vector3 d = direction.normalized;
			float nearest = float.MaxValue;
			foreach (Collider c in Live())
			{
				Vector3 toCenter = c.transform.position - origin;
				float along = Vector3.Dot(toCenter, d);
				float inside = c.radius * c.radius - (Vector3.Dot(toCenter, toCenter) - along * along);
				if (toCenter.magnitude < c.radius || along < 0f || inside < 0f) continue;
				float distance = along - (float)Math.Sqrt(inside);
				if (distance >= nearest) continue;
				nearest = distance;
				hitInfo = new RaycastHit { collider = c, point = origin + d * distance };
			}
			return hitInfo.collider != null;
		}

		private static List<Collider> Live()
		{
			List<Collider> live = new List<Collider>();
			foreach (GameObject go in Engine.objects)
			{
				if (!go.activeInHierarchy) continue;
				foreach (Component c in go.components)
				{
					if (c is Collider collider && collider.enabled) live.Add(collider);
				}
			}
			return live;
		}
	}
}
