// Stand-in for the Unity engine API (Unity cannot run here): sphere colliders, rigidbodies, ray
// casts, contact messages and the camera's rays. No gravity (there is no ground) and no contact
// response: bodies pass through each other and only get the enter messages.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Collider : Component
	{
		public bool isTrigger;
	}

	public class SphereCollider : Collider
	{
		public float radius = 0.5f;
		public Vector3 center;
		internal Vector3? lastCenter;

		internal Vector3 WorldCenter => transform.position + transform.rotation * center;

		// A clone starts its own path where it is put, not where the original last was.
		internal override Component Clone(GameObject to)
		{
			var copy = (SphereCollider)base.Clone(to);
			copy.lastCenter = null;
			return copy;
		}

		/// <summary>The rigidbody on this object or its nearest ancestor that has one.</summary>
		internal Rigidbody Body
		{
			get
			{
				for (Transform t = transform; t != null; t = t.parent)
				{
					var body = t.GetComponent<Rigidbody>();
					if (body != null)
						return body;
				}
				return null;
			}
		}
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		// Kept as set: there is no ground, so gravity is not simulated, and constraints are not applied.
		public bool useGravity = true;
		public RigidbodyConstraints constraints;
		internal Vector3? target;

		public Vector3 position => transform.position;

		// A clone does not inherit the original's pending MovePosition.
		internal override Component Clone(GameObject to)
		{
			var copy = (Rigidbody)base.Clone(to);
			copy.target = null;
			return copy;
		}

		/// <summary>Moves the body there in the next physics step.</summary>
		public void MovePosition(Vector3 position) => target = position;

		/// <summary>A force over one 1/60 s step, on a mass of 1.</summary>
		public void AddForce(Vector3 force) => velocity += force / 60;
	}

	public class Collision
	{
		public GameObject gameObject { get; }

		internal Collision(GameObject gameObject) => this.gameObject = gameObject;
	}

	public struct RaycastHit
	{
		public Vector3 point, normal;
		public float distance;
		public Collider collider;
		public Transform transform => collider.transform;
	}

	public struct Ray
	{
		public Vector3 origin, direction;

		public Ray(Vector3 origin, Vector3 direction)
		{
			this.origin = origin;
			this.direction = direction.normalized;
		}
	}

	public static class Physics
	{
		static readonly HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
		static readonly HashSet<(Collider, Collider)> ignored = new HashSet<(Collider, Collider)>();

		public static void IgnoreCollision(Collider collider1, Collider collider2, bool ignore = true)
		{
			if (ignore)
				ignored.UnionWith(new[] { (collider1, collider2), (collider2, collider1) });
		}

		public static bool Raycast(Ray ray, out RaycastHit hitInfo) => Raycast(ray.origin, ray.direction, out hitInfo);

		/// <summary>The nearest collider along the ray; colliders that contain the origin are skipped.</summary>
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo)
		{
			hitInfo = default;
			Vector3 dir = direction.normalized;
			float nearest = float.PositiveInfinity;
			foreach (var sphere in Colliders())
			{
				Vector3 fromCenter = origin - sphere.WorldCenter;
				float b = Vector3.Dot(fromCenter, dir);
				float c = Vector3.Dot(fromCenter, fromCenter) - sphere.radius * sphere.radius;
				if (c < 0 || b * b - c < 0)
					continue;
				float distance = -b - (float)Math.Sqrt(b * b - c);
				if (distance < 0 || distance >= nearest)
					continue;
				nearest = distance;
				Vector3 point = origin + dir * distance;
				hitInfo = new RaycastHit { point = point, normal = (point - sphere.WorldCenter).normalized, distance = distance, collider = sphere };
			}
			return hitInfo.collider != null;
		}

		static List<SphereCollider> Colliders() => Host.Scene.SelectMany(g => g.components.OfType<SphereCollider>()).ToList();

		internal static void Reset()
		{
			touching.Clear();
			ignored.Clear();
		}

		/// <summary>
		/// Moves the rigidbodies, then sends the enter messages for each pair of colliders of different
		/// bodies whose paths since the last step come within reach, the first step they do.
		/// </summary>
		internal static void Step(float dt)
		{
			foreach (var body in Host.Scene.SelectMany(g => g.components.OfType<Rigidbody>()).ToList())
			{
				if (body.target is Vector3 target)
					body.transform.position = target;
				body.target = null;
				body.transform.position += body.velocity * dt;
			}
			var colliders = Colliders();
			var bodies = colliders.Select(c => c.Body).ToList();
			var to = colliders.Select(c => c.WorldCenter).ToList();
			var from = colliders.Select((c, i) => c.lastCenter ?? to[i]).ToList();
			for (int i = 0; i < colliders.Count; i++)
				for (int j = i + 1; j < colliders.Count; j++)
				{
					SphereCollider a = colliders[i], b = colliders[j];
					if (bodies[i] == bodies[j] || ignored.Contains((a, b)))
						continue;
					if (Closest(from[i] - from[j], to[i] - to[j]) > a.radius + b.radius)
						touching.Remove((a, b));
					else if (touching.Add((a, b)) && a && b)
					{
						if (a.isTrigger || b.isTrigger)
						{
							Host.SendAll(a.gameObject, "OnTriggerEnter", b);
							Host.SendAll(b.gameObject, "OnTriggerEnter", a);
						}
						else
						{
							Host.SendAll(a.gameObject, "OnCollisionEnter", new Collision(b.gameObject));
							Host.SendAll(b.gameObject, "OnCollisionEnter", new Collision(a.gameObject));
						}
					}
				}
			for (int i = 0; i < colliders.Count; i++)
				colliders[i].lastCenter = to[i];
		}

		// The least length of the segment from p to q.
		static float Closest(Vector3 p, Vector3 q)
		{
			Vector3 d = q - p;
			float length2 = Vector3.Dot(d, d);
			float t = length2 > 0 ? Math.Clamp(-Vector3.Dot(p, d) / length2, 0, 1) : 0;
			return (p + d * t).magnitude;
		}
	}

	public class Camera : Behaviour
	{
		const float fieldOfView = 60;

		/// <summary>The camera of the active object tagged "MainCamera".</summary>
		public static Camera main => GameObject.FindGameObjectsWithTag("MainCamera").Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null);

		/// <summary>From the camera through the viewport point (0..1, 0..1) along its view.</summary>
		public Ray ViewportPointToRay(Vector3 position)
		{
			float half = (float)Math.Tan(fieldOfView * Math.PI / 360);
			var local = new Vector3((position.x - 0.5f) * 2 * half * Screen.width / Screen.height, (position.y - 0.5f) * 2 * half, 1);
			return new Ray(transform.position, transform.rotation * local);
		}
	}
}
