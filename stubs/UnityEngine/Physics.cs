// Stand-in for the game engine's physics (not the engine): colliders are axis-aligned boxes, bodies
// fall under gravity and move by their velocity, a body with a collider that comes down onto a solid
// collider rests on it (no other collision response), and overlapping triggers send their messages.
// See ../../../shared/engine-stand-in.md.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>
	/// Collider here is itself a box with center and size, which Unity keeps on BoxCollider; Box
	/// ignores rotation, where a Unity box collider turns with its transform.
	/// </summary>
	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;
		public Vector3 center;
		public Vector3 size = Vector3.one;

		internal bool Live { get { return enabled && !IsGone && gameObject.active; } }

		internal void Box (out Vector3 min, out Vector3 max)
		{
			Vector3 s = transform.lossyScale;
			Vector3 c = transform.position + Vector3.Scale (s, center);
			Vector3 half = Vector3.Scale (s, size) / 2;
			half = new Vector3 (Math.Abs (half.x), Math.Abs (half.y), Math.Abs (half.z));
			min = c - half;
			max = c + half;
		}
	}

	public enum ForceMode
	{
		Force,
		Acceleration,
		Impulse,
		VelocityChange
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public Vector3 angularVelocity;
		public float mass = 1;
		public bool useGravity = true;
		public bool isKinematic;

		public void AddForce (Vector3 force)
		{
			AddForce (force, ForceMode.Force);
		}

		public void AddForce (Vector3 force, ForceMode mode)
		{
			velocity += Change (force, mode);
		}

		public void AddRelativeForce (Vector3 force)
		{
			AddRelativeForce (force, ForceMode.Force);
		}

		public void AddRelativeForce (Vector3 force, ForceMode mode)
		{
			AddForce (transform.TransformDirection (force), mode);
		}

		public void AddForceAtPosition (Vector3 force, Vector3 position, ForceMode mode)
		{
			// The position is ignored, so no torque results, unlike Unity, where a force applied
			// away from the centre of mass also spins the body.
			AddForce (force, mode);
		}

		public void AddTorque (Vector3 torque)
		{
			AddTorque (torque, ForceMode.Force);
		}

		public void AddTorque (Vector3 torque, ForceMode mode)
		{
			// Force and impulse torque are divided by mass here, while Unity divides torque by the
			// body's inertia tensor.
			angularVelocity += Change (torque, mode);
		}

		// Impulse and velocity change act at once; force and acceleration over one fixed step.
		Vector3 Change (Vector3 v, ForceMode mode)
		{
			switch (mode) {
			case ForceMode.Impulse:
				return v / mass;
			case ForceMode.VelocityChange:
				return v;
			case ForceMode.Acceleration:
				return v * Time.fixedDeltaTime;
			default:
				return v * Time.fixedDeltaTime / mass;
			}
		}
	}

	public static class Physics
	{
		internal static readonly HashSet<Tuple<Collider, Collider>> overlaps = new HashSet<Tuple<Collider, Collider>> ();
		/// <summary>
		/// Gravity is fixed here, while Unity lets it be read and changed through Physics.gravity.
		/// </summary>
		static readonly Vector3 gravity = new Vector3 (0, -9.81f, 0);

		static List<Collider> Colliders ()
		{
			List<Collider> list = new List<Collider> ();
			foreach (GameObject go in Engine.scene.ToArray ())
				foreach (Component c in go.components)
					if (c is Collider && ((Collider)c).Live)
						list.Add ((Collider)c);
			return list;
		}

		// One fixed step: bodies fall and move, then trigger overlaps send enter, stay and exit.
		internal static void Step ()
		{
			float dt = Time.fixedDeltaTime;
			foreach (GameObject go in Engine.scene.ToArray ()) {
				Rigidbody body = go.rigidbody;
				if (body == null || !go.active || body.isKinematic)
					continue;
				if (body.useGravity)
					body.velocity += gravity * dt;
				Vector3 from = go.transform.position;
				go.transform.position += body.velocity * dt;
				if (body.velocity.y < 0 && go.collider != null)
					Land (body, from);
				if (body.angularVelocity.sqrMagnitude > 0)
					go.transform.rotation = Quaternion.AngleAxis (body.angularVelocity.magnitude * dt * Mathf.Rad2Deg, body.angularVelocity) * go.transform.rotation;
			}
			List<Collider> all = Colliders ();
			HashSet<Tuple<Collider, Collider>> now = new HashSet<Tuple<Collider, Collider>> ();
			for (int i = 0; i < all.Count; i++)
				for (int j = i + 1; j < all.Count; j++)
					if ((all [i].isTrigger || all [j].isTrigger) && all [i].gameObject != all [j].gameObject && Overlap (all [i], all [j]))
						now.Add (Tuple.Create (all [i], all [j]));
			foreach (Tuple<Collider, Collider> pair in now)
				Notify (pair, overlaps.Contains (pair) ? "OnTriggerStay" : "OnTriggerEnter");
			foreach (Tuple<Collider, Collider> pair in overlaps)
				if (!now.Contains (pair))
					Notify (pair, "OnTriggerExit");
			overlaps.Clear ();
			overlaps.UnionWith (now);
		}

		// A body whose fall in this step reaches a solid collider below rests on top of it.
		static void Land (Rigidbody body, Vector3 from)
		{
			Vector3 min, max;
			body.collider.Box (out min, out max);
			Transform t = body.transform;
			float below = t.position.y - min.y;
			RaycastHit hit;
			if (RaycastSolid (from, Vector3.down, out hit, from.y - t.position.y + below)) {
				t.position = new Vector3 (t.position.x, hit.point.y + below, t.position.z);
				body.velocity = new Vector3 (body.velocity.x, 0, body.velocity.z);
			}
		}

		static void Notify (Tuple<Collider, Collider> pair, string message)
		{
			if (!pair.Item1.IsGone && !pair.Item2.IsGone)
				Engine.SendTo (pair.Item1.gameObject, message, pair.Item2);
			if (!pair.Item1.IsGone && !pair.Item2.IsGone)
				Engine.SendTo (pair.Item2.gameObject, message, pair.Item1);
		}

		static bool Overlap (Collider a, Collider b)
		{
			Vector3 amin, amax, bmin, bmax;
			a.Box (out amin, out amax);
			b.Box (out bmin, out bmax);
			for (int i = 0; i < 3; i++)
				if (amax [i] < bmin [i] || bmax [i] < amin [i])
					return false;
			return true;
		}

		public static bool Raycast (Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float distance)
		{
			return Raycast (origin, direction, out hitInfo, distance, false);
		}

		// Stand-in only: the nearest hit on a solid (non-trigger) collider, what a body or the
		// character motor stands on.
		public static bool RaycastSolid (Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float distance)
		{
			return Raycast (origin, direction, out hitInfo, distance, true);
		}

		static bool Raycast (Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float distance, bool solidOnly)
		{
			hitInfo = new RaycastHit ();
			Vector3 dir = direction.normalized;
			bool found = false;
			foreach (Collider c in Colliders ()) {
				if (solidOnly && c.isTrigger)
					continue;
				Vector3 min, max;
				c.Box (out min, out max);
				float enter = 0, exit = float.PositiveInfinity;
				int axis = -1;
				bool inside = true, miss = false;
				for (int i = 0; i < 3 && !miss; i++) {
					inside &= origin [i] >= min [i] && origin [i] <= max [i];
					if (Math.Abs (dir [i]) < 1e-8f) {
						miss = origin [i] < min [i] || origin [i] > max [i];
						continue;
					}
					float t1 = (min [i] - origin [i]) / dir [i], t2 = (max [i] - origin [i]) / dir [i];
					if (t1 > t2) {
						float t = t1;
						t1 = t2;
						t2 = t;
					}
					if (t1 > enter) {
						enter = t1;
						axis = i;
					}
					exit = Math.Min (exit, t2);
					miss = enter > exit;
				}
				if (miss || inside || axis < 0 || enter > distance || (found && enter >= hitInfo.distance))
					continue;
				Vector3 normal = Vector3.zero;
				normal [axis] = dir [axis] > 0 ? -1 : 1;
				hitInfo = new RaycastHit { collider = c, distance = enter, point = origin + dir * enter, normal = normal };
				found = true;
			}
			return found;
		}

		public static bool Raycast (Vector3 origin, Vector3 direction, float distance)
		{
			RaycastHit hit;
			return Raycast (origin, direction, out hit, distance);
		}

		public static bool Raycast (Ray ray, out RaycastHit hitInfo)
		{
			return Raycast (ray.origin, ray.direction, out hitInfo, float.PositiveInfinity);
		}
	}
}
