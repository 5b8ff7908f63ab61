// Stand-in for the game engine (not the engine itself): plain physics. Colliders are axis-aligned boxes
// from their transform's position and scale; rays, capsule casts, triggers, rigidbody velocity and the
// character controller's moves follow plain rules. No physics engine.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Collider : Component
	{
		bool habilitado = true;
		public bool enabled { get { return habilitado; } set { habilitado = value; } }
		public bool isTrigger;
		public Rigidbody attachedRigidbody
		{
			get { for (Transform t = transform; t != null; t = t.parent) { Rigidbody r = t.gameObject.rigidbody; if (r != null) return r; } return null; }
		}
		internal virtual Vector3 Medida() { return Vector3.one; }
		internal virtual Vector3 Centro() { return Vector3.zero; }
		public Bounds bounds
		{
			get
			{
				Vector3 s = transform.lossyScale;
				Vector3 m = Vector3.Scale(Medida(), new Vector3(Math.Abs(s.x), Math.Abs(s.y), Math.Abs(s.z)));
				return new Bounds(transform.TransformPoint(Centro()), m);
			}
		}
		internal bool Vale() { return !destruido && habilitado && gameObject.activo && !gameObject.destruido; }
	}

	public class BoxCollider : Collider
	{
		public Vector3 center = Vector3.zero, size = Vector3.one;
		internal override Vector3 Medida() { return size; }
		internal override Vector3 Centro() { return center; }
	}

	public class CapsuleCollider : Collider
	{
		public Vector3 center = Vector3.zero;
		public float radius = 0.5f, height = 2;
		public int direction = 1;
		internal override Vector3 Medida()
		{
			Vector3 m = Vector3.one * radius * 2;
			m[direction] = Math.Max(height, radius * 2);
			return m;
		}
		internal override Vector3 Centro() { return center; }
	}

	public class CharacterController : Collider
	{
		public Vector3 center = Vector3.zero;
		public float radius = 0.5f, height = 2, stepOffset = 0.3f, slopeLimit = 45;
		internal Vector3 vel;
		bool suelo;
		public Vector3 velocity { get { return vel; } }
		public bool isGrounded { get { return suelo; } }
		internal override Vector3 Medida() { return new Vector3(radius * 2, Math.Max(height, radius * 2), radius * 2); }
		internal override Vector3 Centro() { return center; }
		// The ground stops a downward move: the controller keeps its height.
		public void Move(Vector3 motion)
		{
			if (motion.y < 0) motion.y = 0;
			transform.position += motion;
			// Any move with no upward part counts as grounded, and the move passes through other
			// colliders and returns nothing, unlike Unity's Move, which collides and returns
			// CollisionFlags.
			suelo = motion.y <= 0;
			vel = Time.deltaTime > 0 ? motion / Time.deltaTime : Vector3.zero;
		}
	}

	public class Rigidbody : Component
	{
		public float mass = 1;
		public Vector3 velocity;
		public bool useGravity = true;
		/// <summary>
		/// The force mode is ignored: every call adds the force divided by mass at once, unlike
		/// Unity, where Force and Acceleration act over the physics step and Acceleration and
		/// VelocityChange ignore mass.
		/// </summary>
		public void AddForce(Vector3 f, ForceMode m) { velocity += f / mass; }
		public void AddForce(float x, float y, float z, ForceMode m) { AddForce(new Vector3(x, y, z), m); }
	}

	public struct RaycastHit
	{
		public Vector3 point, normal;
		public float distance;
		public Collider collider;
		public Transform transform { get { return collider != null ? collider.transform : null; } }
	}

	public static class Physics
	{
		public static Vector3 gravity = new Vector3(0, -9.81f, 0);
		public const int DefaultRaycastLayers = ~(1 << 2);

		static List<Collider> Colisionadores()
		{
			List<Collider> r = new List<Collider>();
			foreach (GameObject go in World.Vivos())
				if (go.activo)
					foreach (Component c in go.componentes)
						if (c is Collider && ((Collider)c).Vale()) r.Add((Collider)c);
			return r;
		}

		// Where the ray enters the box: the distance and the face's normal; false when it misses.
		static bool Entra(Ray ray, Bounds b, out float d, out Vector3 n)
		{
			float tmin = float.NegativeInfinity, tmax = float.PositiveInfinity;
			n = Vector3.zero;
			Vector3 lo = b.min, hi = b.max;
			for (int i = 0; i < 3; i++)
			{
				float o = ray.origin[i], dir = ray.direction[i];
				if (Math.Abs(dir) < 1e-9f)
				{
					if (o < lo[i] || o > hi[i]) { d = 0; return false; }
					continue;
				}
				float t1 = (lo[i] - o) / dir, t2 = (hi[i] - o) / dir;
				Vector3 n1 = Vector3.zero;
				n1[i] = -Math.Sign(dir);
				if (t1 > t2) { float x = t1; t1 = t2; t2 = x; }
				if (t1 > tmin) { tmin = t1; n = n1; }
				if (t2 < tmax) tmax = t2;
			}
			d = tmin;
			return tmax >= tmin && tmin >= 0;
		}

		public static bool Raycast(Ray ray, out RaycastHit hit) { return Raycast(ray.origin, ray.direction, out hit, Mathf.Infinity, DefaultRaycastLayers); }
		public static bool Raycast(Ray ray, out RaycastHit hit, float distancia, int mascara) { return Raycast(ray.origin, ray.direction, out hit, distancia, mascara); }
		public static bool Raycast(Vector3 origen, Vector3 dir, out RaycastHit hit, float distancia, int mascara)
		{
			hit = new RaycastHit();
			Ray ray = new Ray(origen, dir);
			float mejor = float.PositiveInfinity;
			foreach (Collider c in Colisionadores())
			{
				if ((mascara & (1 << c.gameObject.layer)) == 0) continue;
				Bounds b = c.bounds;
				if (b.Contains(origen)) continue;
				float d;
				Vector3 n;
				if (Entra(ray, b, out d, out n) && d <= distancia && d < mejor)
				{
					mejor = d;
					hit.collider = c;
					hit.distance = d;
					hit.point = ray.GetPoint(d);
					hit.normal = n;
				}
			}
			return hit.collider != null;
		}

		public static RaycastHit[] CapsuleCastAll(Vector3 p1, Vector3 p2, float radio, Vector3 dir, float distancia) { return CapsuleCastAll(p1, p2, radio, dir, distancia, DefaultRaycastLayers); }
		public static RaycastHit[] CapsuleCastAll(Vector3 p1, Vector3 p2, float radio, Vector3 dir, float distancia, int mascara)
		{
			List<RaycastHit> r = new List<RaycastHit>();
			Ray ray = new Ray((p1 + p2) * 0.5f, dir);
			foreach (Collider c in Colisionadores())
			{
				if ((mascara & (1 << c.gameObject.layer)) == 0) continue;
				Bounds b = c.bounds;
				b.extents += Vector3.one * radio + new Vector3(Math.Abs(p1.x - p2.x), Math.Abs(p1.y - p2.y), Math.Abs(p1.z - p2.z)) * 0.5f;
				float d;
				Vector3 n;
				if (b.Contains(ray.origin)) { d = 0; n = -ray.direction; }
				else if (!Entra(ray, b, out d, out n) || d > distancia) continue;
				r.Add(new RaycastHit { collider = c, distance = d, point = ray.GetPoint(d), normal = n });
			}
			r.Sort((a, b) => a.distance.CompareTo(b.distance));
			return r.ToArray();
		}

		internal static void Mover(float dt)
		{
			foreach (GameObject go in World.Vivos())
				if (go.activo)
				{
					Rigidbody r = go.rigidbody;
					// Gravity and useGravity never change velocity here, unlike Unity, where a
					// body with useGravity speeds up by Physics.gravity.
					if (r != null && r.velocity != Vector3.zero) go.transform.position += r.velocity * dt;
				}
		}

		static bool Movil(Collider c)
		{
			return c.attachedRigidbody != null || c.gameObject.GetComponent<CharacterController>() != null;
		}

		// Trigger events: boxes that begin or stop overlapping, one a trigger and the other able to move.
		internal static void Disparadores(List<Collider[]> contactos)
		{
			List<Collider> cs = Colisionadores();
			List<Collider[]> ahora = new List<Collider[]>();
			for (int i = 0; i < cs.Count; i++)
				for (int j = i + 1; j < cs.Count; j++)
				{
					Collider a = cs[i], b = cs[j];
					if (a.gameObject == b.gameObject) continue;
					if (!((a.isTrigger && Movil(b)) || (b.isTrigger && Movil(a)))) continue;
					if (a.bounds.Intersects(b.bounds)) ahora.Add(new Collider[] { a, b });
				}
			List<Collider[]> antes = new List<Collider[]>(contactos);
			contactos.Clear();
			contactos.AddRange(ahora);
			// Only enter and exit are sent; Unity also sends OnTriggerStay each physics frame
			// while the overlap lasts.
			foreach (Collider[] p in ahora) if (!Esta(antes, p)) Avisar("OnTriggerEnter", p[0], p[1]);
			foreach (Collider[] p in antes) if (!Esta(ahora, p)) Avisar("OnTriggerExit", p[0], p[1]);
		}

		static bool Esta(List<Collider[]> pares, Collider[] p)
		{
			return pares.Exists(x => ReferenceEquals(x[0], p[0]) && ReferenceEquals(x[1], p[1]));
		}

		static void Avisar(string mensaje, Collider a, Collider b)
		{
			if (a.Vale() && b.Vale()) a.gameObject.SendMessage(mensaje, b, SendMessageOptions.DontRequireReceiver, true);
			if (a.Vale() && b.Vale()) b.gameObject.SendMessage(mensaje, a, SendMessageOptions.DontRequireReceiver, true);
		}
	}
}
