// Stand-in for part of Unity 4's UnityEngine, not the engine itself: a plain physics of
// axis-aligned boxes, bodies that move by their velocity, and agents that walk straight to their
// destination. No gravity, no contacts, no navmesh.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Collider : Component
	{
		public bool enabled { get; set; } = true;
		public bool isTrigger { get; set; }
	}

	/// <summary>An axis-aligned box at the object's world position, size times the world scale.</summary>
	public class BoxCollider : Collider
	{
		public Vector3 size { get; set; } = new Vector3 (1, 1, 1);

		internal bool live => enabled && gameObject.inScene && gameObject.activeInHierarchy;

		internal (BoxCollider box, Vector3 min, Vector3 max) Bounds ()
		{
			Vector3 middle = transform.position, half = Vector3.Scale (size, transform.lossyScale) / 2;
			return (this, middle - half, middle + half);
		}
	}

	public class WheelCollider : Collider
	{
		public float steerAngle { get; set; }
		public float motorTorque { get; set; }
		public float brakeTorque { get; set; }
		/// <summary>The wheel's spin; settable by the host, as the wheel's contact would turn it.</summary>
		public float rpm { get; set; }
	}

	public class CharacterController : Collider
	{
		const float skin = 0.1f;

		/// <summary>Whether the last Move ended on a box below.</summary>
		public bool isGrounded { get; private set; }

		/// <summary>Moves by motion; a downward move stops on the top of a box below its position.</summary>
		public void Move (Vector3 motion)
		{
			RaycastHit ground = default;
			isGrounded = motion.y < 0 && Physics.Raycast (transform.position + Vector3.up * skin, Vector3.down, out ground, skin - motion.y);
			transform.position += isGrounded ? new Vector3 (motion.x, ground.point.y - transform.position.y, motion.z) : motion;
		}

		/// <summary>Moves by speed over this frame, ignoring y.</summary>
		public void SimpleMove (Vector3 speed) => transform.position += new Vector3 (speed.x, 0, speed.z) * Time.deltaTime;
	}

	public class Rigidbody : Component
	{
		public float mass { get; set; } = 1;
		public Vector3 centerOfMass { get; set; }
		public bool isKinematic { get; set; }
		public Vector3 velocity { get; set; }
		public void AddForce (Vector3 force) => velocity += force / mass * Time.deltaTime;
	}

	/// <summary>While enabled, walks straight to its destination at its speed.</summary>
	public class NavMeshAgent : Behaviour
	{
		bool hasDestination;
		Vector3 target;

		public float speed { get; set; }

		public Vector3 destination {
			get => target;
			set {
				target = value;
				hasDestination = true;
			}
		}

		public void SetDestination (Vector3 target) => destination = target;

		internal void Step ()
		{
			if (hasDestination)
				transform.position = Vector3.MoveTowards (transform.position, target, speed * Time.deltaTime);
		}
	}

	public struct RaycastHit
	{
		public Collider collider { get; internal set; }
		public Transform transform => collider.transform;
		public Vector3 point { get; internal set; }
		public float distance { get; internal set; }
	}

	public class Collision
	{
		public Collider collider { get; internal set; }
	}

	public static class Physics
	{
		static HashSet<(BoxCollider, BoxCollider)> touching = new HashSet<(BoxCollider, BoxCollider)> ();

		public static bool Raycast (Ray ray, out RaycastHit hitInfo) => Raycast (ray.origin, ray.direction, out hitInfo, float.PositiveInfinity);

		/// <summary>
		/// Finds the nearest live box that the ray enters within range; a ray that starts inside a
		/// box does not hit that box.
		/// </summary>
		public static bool Raycast (Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
		{
			Vector3 d = direction.normalized;
			hitInfo = default;
			float nearest = maxDistance;
			foreach ((BoxCollider box, Vector3 min, Vector3 max) in Boxes ()) {
				float enter = Entry (origin, d, min, max);
				if (enter > 0 && enter <= nearest) {
					nearest = enter;
					hitInfo = new RaycastHit { collider = box, distance = enter, point = origin + d * enter };
				}
			}
			return hitInfo.collider != null;
		}

		static float Entry (Vector3 o, Vector3 d, Vector3 min, Vector3 max)
		{
			float enter = float.NegativeInfinity, exit = float.PositiveInfinity;
			float [] origin = { o.x, o.y, o.z }, dir = { d.x, d.y, d.z }, low = { min.x, min.y, min.z }, high = { max.x, max.y, max.z };
			for (int axis = 0; axis < 3; axis++) {
				if (dir [axis] == 0) {
					if (origin [axis] < low [axis] || origin [axis] > high [axis])
						return -1;
					continue;
				}
				float t1 = (low [axis] - origin [axis]) / dir [axis], t2 = (high [axis] - origin [axis]) / dir [axis];
				enter = Math.Max (enter, Math.Min (t1, t2));
				exit = Math.Min (exit, Math.Max (t1, t2));
			}
			return exit >= enter ? enter : -1;
		}

		/// <summary>The live boxes with their world bounds, worked out once per call.</summary>
		static (BoxCollider box, Vector3 min, Vector3 max) [] Boxes () =>
			Scene.objects.SelectMany (o => o.components.OfType<BoxCollider> ()).Where (b => b.live).Select (b => b.Bounds ()).ToArray ();

		static bool Overlap ((BoxCollider box, Vector3 min, Vector3 max) a, (BoxCollider box, Vector3 min, Vector3 max) b) =>
			a.min.x <= b.max.x && b.min.x <= a.max.x && a.min.y <= b.max.y && b.min.y <= a.max.y && a.min.z <= b.max.z && b.min.z <= a.max.z;

		/// <summary>The step after FixedUpdate: bodies and agents move, then new overlaps are told.</summary>
		internal static void Step ()
		{
			foreach (GameObject o in Scene.objects.Where (o => o.activeInHierarchy).ToArray ()) {
				Rigidbody body = o.rigidbody;
				if (body != null && !body.isKinematic)
					o.transform.position += body.velocity * Time.deltaTime;
				NavMeshAgent agent = o.GetComponent<NavMeshAgent> ();
				if (agent != null && agent.enabled)
					agent.Step ();
			}
			var boxes = Boxes ();
			var now = new HashSet<(BoxCollider, BoxCollider)> ();
			for (int i = 0; i < boxes.Length; i++)
				for (int j = i + 1; j < boxes.Length; j++)
					if (boxes [i].box.gameObject != boxes [j].box.gameObject && Overlap (boxes [i], boxes [j]))
						now.Add ((boxes [i].box, boxes [j].box));
			foreach ((BoxCollider a, BoxCollider b) in now.Except (touching).ToArray ()) {
				if (a.isTrigger || b.isTrigger) {
					a.gameObject.SendMessage ("OnTriggerEnter", b);
					b.gameObject.SendMessage ("OnTriggerEnter", a);
				} else {
					a.gameObject.SendMessage ("OnCollisionEnter", new Collision { collider = b });
					b.gameObject.SendMessage ("OnCollisionEnter", new Collision { collider = a });
				}
			}
			touching = now;
		}

		internal static void Reset () => touching.Clear ();
	}
}
