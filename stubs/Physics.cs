// Stand-in for the Unity engine's physics: axis-aligned boxes (rotation ignored), rigidbodies pushed
// out of what they hit, trigger and collision messages, and raycasts.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;
		internal virtual Vector3 Center { get { return transform.position; } }
		internal virtual Vector3 Half { get { return transform.lossyScale * 0.5f; } }
		internal Vector3 Min { get { return Center - Vector3.Abs(Half); } }
		internal Vector3 Max { get { return Center + Vector3.Abs(Half); } }
	}

	public class BoxCollider : Collider
	{
		public Vector3 size = new Vector3(1, 1, 1);
		public Vector3 center;
		internal override Vector3 Center { get { return transform.position + center; } }
		internal override Vector3 Half { get { return Vector3.Scale(transform.lossyScale, size) * 0.5f; } }
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public bool useGravity = true;
	}

	public class Collision
	{
		public GameObject gameObject { get { return collider.gameObject; } }
		public Collider collider;
	}

	public struct RaycastHit
	{
		public Collider collider;
	}

	public static class Physics
	{
		const float Step_ = 0.02f, Slack = 1e-4f;
		static HashSet<(Collider, Collider)> contacts = new HashSet<(Collider, Collider)>();
		static HashSet<(Collider, Collider)> overlaps = new HashSet<(Collider, Collider)>();

		static List<Collider> Colliders() { return Engine.LiveComponents<Collider>().Where(c => c.enabled).ToList(); }

		static Transform Root(Collider c) { return c.transform.Root(); }

		static float Overlap(Collider a, Collider b, int axis)
		{
			return System.Math.Min(a.Max[axis], b.Max[axis]) - System.Math.Max(a.Min[axis], b.Min[axis]);
		}

		/// <summary>
		/// Only OnCollisionEnter is sent here; Unity also sends OnCollisionStay and
		/// OnCollisionExit, which this stub never sends.
		/// </summary>
		internal static void Step()
		{
			List<Collider> cols = Colliders();
			var touching = new HashSet<(Collider, Collider)>();
			foreach (var body in Engine.LiveComponents<Rigidbody>())
			{
				if (body.useGravity) body.velocity.y -= 9.81f * Step_;
				body.transform.position += body.velocity * Step_;
				var own = body.GetComponent<Collider>();
				if (own == null || !own.enabled || own.isTrigger) continue;
				foreach (var other in cols.Where(c => !c.isTrigger && Root(c) != Root(own)))
				{
					float[] depth = { Overlap(own, other, 0), Overlap(own, other, 1), Overlap(own, other, 2) };
					if (depth.Min() < -Slack) continue;
					if (depth.Min() > Slack)
					{
						int axis = System.Array.IndexOf(depth, depth.Min());
						Vector3 push = new Vector3();
						push[axis] = own.Center[axis] < other.Center[axis] ? -depth[axis] : depth[axis];
						body.transform.position += push;
						body.velocity[axis] = 0;
					}
					touching.Add((own, other));
				}
			}
			foreach (var pair in touching.Where(p => !contacts.Contains(p)))
			{
				pair.Item1.gameObject.Send("OnCollisionEnter", new object[] { new Collision { collider = pair.Item2 } }, false);
				pair.Item2.gameObject.Send("OnCollisionEnter", new object[] { new Collision { collider = pair.Item1 } }, false);
			}
			contacts = touching;

			var inside = new HashSet<(Collider, Collider)>();
			// Trigger messages go out here whether or not either collider has a Rigidbody, unlike
			// Unity, which sends them only when at least one of the pair has one.
			foreach (var trigger in cols.Where(c => c.isTrigger))
				foreach (var other in cols)
					if (other != trigger && Root(other) != Root(trigger) && !(other.isTrigger && other.id < trigger.id)
						&& Enumerable.Range(0, 3).All(axis => Overlap(trigger, other, axis) > Slack))
						inside.Add((trigger, other));
			foreach (var pair in inside)
				Tell(pair, overlaps.Contains(pair) ? "OnTriggerStay" : "OnTriggerEnter");
			foreach (var pair in overlaps.Where(p => !inside.Contains(p) && cols.Contains(p.Item1) && cols.Contains(p.Item2)))
				Tell(pair, "OnTriggerExit");
			overlaps = inside;
		}

		static void Tell((Collider, Collider) pair, string message)
		{
			pair.Item1.gameObject.Send(message, new object[] { pair.Item2 }, false);
			pair.Item2.gameObject.Send(message, new object[] { pair.Item1 }, false);
		}

		public static bool Raycast(Vector3 origin, Vector3 direction, float maxDistance)
		{
			RaycastHit hit;
			return Raycast(origin, direction, out hit, maxDistance);
		}

		/// <summary>The nearest collider box that the ray enters within maxDistance; a box holding the origin is not hit.</summary>
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
		{
			hitInfo = new RaycastHit();
			Vector3 d = direction * (1 / direction.magnitude);
			float nearest = maxDistance;
			foreach (var c in Colliders())
			{
				float enter = float.NegativeInfinity, exit = float.PositiveInfinity;
				for (int axis = 0; axis < 3; axis++)
				{
					if (d[axis] == 0)
					{
						if (origin[axis] < c.Min[axis] || origin[axis] > c.Max[axis]) exit = float.NegativeInfinity;
						continue;
					}
					float t1 = (c.Min[axis] - origin[axis]) / d[axis], t2 = (c.Max[axis] - origin[axis]) / d[axis];
					enter = System.Math.Max(enter, System.Math.Min(t1, t2));
					exit = System.Math.Min(exit, System.Math.Max(t1, t2));
				}
				if (enter >= 0 && enter <= exit && enter <= nearest)
				{
					nearest = enter;
					hitInfo.collider = c;
				}
			}
			return hitInfo.collider != null;
		}
	}
}
