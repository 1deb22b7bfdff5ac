// Stand-in for the Unity engine's physics, kept plain: bodies turn by their angular velocity and move
// by their velocity (gravity 9.81 down), a moving body's sphere collider meets sphere and axis-aligned
// box colliders, triggers send OnTriggerEnter, solid contacts push out, bounce by the collider
// material and send OnCollisionEnter on the first frame of a contact. Colliders keep their axes and
// scale is not simulated.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
	public class PhysicMaterial : Object {
		public float bounciness;
		public float dynamicFriction;
	}

	public class Rigidbody : Component {
		public Vector3 velocity;
		public Vector3 angularVelocity;
		public bool useGravity = true;
		public float mass = 1f;

		/// <summary>
		/// Unity's default force mode: the force acts over one fixed step of 0.02 s.
		/// </summary>
		public void AddForce(Vector3 force) {
			velocity += force / mass * 0.02f;
		}

		public void AddTorque(Vector3 torque) {
			angularVelocity += torque / mass * 0.02f;
		}
	}

	public class Collider : Component {
		public bool enabled = true;
		public bool isTrigger;
		public PhysicMaterial material;
	}

	public class SphereCollider : Collider {
		public float radius = 0.5f;
	}

	public class BoxCollider : Collider {
		public Vector3 size = Vector3.one;
	}

	public class Collision {
		public GameObject gameObject;
	}

	public static class Physics {
		internal static HashSet<Tuple<Collider, Collider>> contacts = new HashSet<Tuple<Collider, Collider>>();

		static IEnumerable<Collider> Colliders() {
			return Engine.Objects.Where(g => g.activeInHierarchy).SelectMany(g => g.GetComponents<Collider>()).Where(c => c.enabled).ToArray();
		}

		public static bool Raycast(Ray ray, out RaycastHit hit) {
			return Raycast(ray.origin, ray.direction, out hit, float.MaxValue);
		}

		/// <summary>
		/// The nearest collider along the ray within maxDistance, triggers included, but not one that holds its start.
		/// </summary>
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit, float maxDistance) {
			hit = new RaycastHit { distance = maxDistance };
			Vector3 d = direction.normalized;
			foreach (Collider c in Colliders()) {
				float t = Distance(c, origin, d);
				if (t >= 0 && t <= hit.distance) {
					hit = new RaycastHit { collider = c, distance = t };
				}
			}
			return hit.collider != null;
		}

		static float Distance(Collider c, Vector3 o, Vector3 d) {
			Vector3 centre = c.transform.position;
			SphereCollider s = c as SphereCollider;
			if (s != null) {
				Vector3 m = o - centre;
				float b = Vector3.Dot(m, d), q = Vector3.Dot(m, m) - s.radius * s.radius;
				float disc = b * b - q;
				return disc < 0 || q <= 0 || b > 0 ? -1 : -b - (float)Math.Sqrt(disc);
			}
			Vector3 half = ((BoxCollider)c).size / 2;
			float near = -float.MaxValue, far = float.MaxValue;
			for (int i = 0; i < 3; i++) {
				float lo = (Get(centre, i) - Get(half, i) - Get(o, i)) / Get(d, i);
				float hi = (Get(centre, i) + Get(half, i) - Get(o, i)) / Get(d, i);
				near = Math.Max(near, Math.Min(lo, hi));
				far = Math.Min(far, Math.Max(lo, hi));
			}
			return near <= far && near >= 0 ? near : -1;
		}

		static float Get(Vector3 v, int i) {
			return i == 0 ? v.x : i == 1 ? v.y : v.z;
		}

		/// <summary>
		/// One frame of motion and contacts. A contact counts on the first frame of an overlap.
		/// </summary>
		internal static void Step() {
			HashSet<Tuple<Collider, Collider>> touching = new HashSet<Tuple<Collider, Collider>>();
			foreach (Rigidbody body in Engine.Objects.Where(g => g.activeInHierarchy).SelectMany(g => g.GetComponents<Rigidbody>()).ToArray()) {
				if (body.angularVelocity != Vector3.zero) {
					Vector3 axis = body.angularVelocity.normalized;
					body.transform.rotation = Quaternion.Axis(body.angularVelocity.magnitude * Time.deltaTime * Mathf.Rad2Deg, axis.x, axis.y, axis.z) * body.transform.rotation;
				}
				if (!body.useGravity && body.velocity == Vector3.zero) {
					continue;
				}
				if (body.useGravity) {
					body.velocity += new Vector3(0, -9.81f, 0) * Time.deltaTime;
				}
				body.transform.position += body.velocity * Time.deltaTime;
				SphereCollider me = body.GetComponent<SphereCollider>();
				if (me == null || !me.enabled) {
					continue;
				}
				foreach (Collider other in Colliders()) {
					Vector3 push;
					if (other.gameObject == body.gameObject || !other.enabled || !other.gameObject.activeInHierarchy || !me.enabled || !Overlap(me, other, out push)) {
						continue;
					}
					Tuple<Collider, Collider> pair = Tuple.Create((Collider)me, other);
					touching.Add(pair);
					bool first = !contacts.Contains(pair);
					if (me.isTrigger || other.isTrigger) {
						if (first) {
							Engine.Send(other.gameObject, "OnTriggerEnter", me);
							Engine.Send(body.gameObject, "OnTriggerEnter", other);
						}
					} else {
						body.transform.position += push;
						Vector3 n = push.normalized;
						float vn = Vector3.Dot(body.velocity, n);
						if (vn < 0) {
							PhysicMaterial pm = me.material ?? new PhysicMaterial();
							Vector3 tangent = body.velocity - n * vn;
							body.velocity = tangent * (1 - pm.dynamicFriction) - n * (vn * pm.bounciness);
						}
						if (first) {
							Engine.Send(other.gameObject, "OnCollisionEnter", new Collision { gameObject = body.gameObject });
							Engine.Send(body.gameObject, "OnCollisionEnter", new Collision { gameObject = other.gameObject });
						}
					}
				}
			}
			contacts = touching;
		}

		/// <summary>
		/// Whether the sphere overlaps the other collider, and the move that takes it out.
		/// </summary>
		static bool Overlap(SphereCollider s, Collider c, out Vector3 push) {
			Vector3 p = s.transform.position, centre = c.transform.position;
			SphereCollider other = c as SphereCollider;
			if (other != null) {
				Vector3 d = p - centre;
				float gap = s.radius + other.radius - d.magnitude;
				push = (d.magnitude > 0 ? d.normalized : new Vector3(0, 1, 0)) * gap;
				return gap > 0;
			}
			Vector3 half = ((BoxCollider)c).size / 2, lo = centre - half, hi = centre + half;
			Vector3 q = new Vector3(Mathf.Clamp(p.x, lo.x, hi.x), Mathf.Clamp(p.y, lo.y, hi.y), Mathf.Clamp(p.z, lo.z, hi.z));
			Vector3 out_ = p - q;
			if (out_.magnitude > 0) {
				push = out_.normalized * (s.radius - out_.magnitude);
				return out_.magnitude < s.radius;
			}
			float best = float.MaxValue;
			push = Vector3.zero;
			for (int i = 0; i < 3; i++) {
				Vector3 axis = new Vector3(i == 0 ? 1 : 0, i == 1 ? 1 : 0, i == 2 ? 1 : 0);
				float up = Get(hi, i) - Get(p, i), down = Get(p, i) - Get(lo, i);
				if (Math.Min(up, down) < best) {
					best = Math.Min(up, down);
					push = axis * (up <= down ? up + s.radius : -(down + s.radius));
				}
			}
			return true;
		}
	}
}
