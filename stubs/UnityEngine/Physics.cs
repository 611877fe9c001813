// Stand-in for the Unity engine: 2D physics reduced to axis-aligned box colliders, bodies that move by
// their velocity, and the trigger and collision callbacks. There is no collision response.
using System.Linq;

namespace UnityEngine {
	public abstract class Collider2D : Behaviour {
		public bool isTrigger;
		internal abstract Vector2 LocalSize { get; }

		internal bool Live { get { return enabled && !destroyed && gameObject.Live; } }
		// The area is the size times the world scale, centred on the object; a zero scale hides it.
		private bool Bounds(out Vector2 min, out Vector2 max) {
			Vector3 s = transform.lossyScale, p = transform.position;
			Vector2 half = new Vector2(Mathf.Abs(LocalSize.x * s.x) / 2, Mathf.Abs(LocalSize.y * s.y) / 2);
			min = new Vector2(p.x - half.x, p.y - half.y);
			max = new Vector2(p.x + half.x, p.y + half.y);
			return half.x > 0 && half.y > 0;
		}
		public bool OverlapPoint(Vector2 point) {
			Vector2 min, max;
			return Live && Bounds(out min, out max) && point.x >= min.x && point.x <= max.x && point.y >= min.y && point.y <= max.y;
		}
		internal bool Overlaps(Collider2D other) {
			Vector2 min, max, otherMin, otherMax;
			return Bounds(out min, out max) && other.Bounds(out otherMin, out otherMax)
				&& min.x <= otherMax.x && otherMin.x <= max.x && min.y <= otherMax.y && otherMin.y <= max.y;
		}
	}

	public class BoxCollider2D : Collider2D {
		public Vector2 size = Vector2.one;
		internal override Vector2 LocalSize { get { return size; } }
	}

	public class Rigidbody2D : Component {
		public Vector2 velocity;
		public float mass = 1, gravityScale = 1, drag, angularDrag = 0.05f;
		private Vector2 force;

		public void AddForce(Vector2 force) { this.force += force; }

		internal void Step(float dt) {
			velocity += (new Vector2(0, -9.81f) * gravityScale + force * (1 / mass)) * dt;
			velocity = velocity * (1 / (1 + drag * dt));
			force = new Vector2(0, 0);
			transform.position += (Vector3)(velocity * dt);
		}
	}

	public class Collision2D {
		public GameObject gameObject { get; internal set; }
	}

	public static class Physics2D {
		public static Collider2D OverlapPoint(Vector2 point) { return OverlapPointAll(point).FirstOrDefault(); }
		public static Collider2D[] OverlapPointAll(Vector2 point) {
			return Host.Colliders().Where(c => c.OverlapPoint(point)).ToArray();
		}
	}
}
